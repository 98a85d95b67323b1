/*
 * Log source holding a single block of text, returned as is. The rich-text flag is ignored, and
 * Clear empties the text.
 */
using UnityEngine;
using System;


namespace Carrot
{	
	[Serializable]
	public class CarrotSimpleTextLog : CarrotLogSourceBase
	{
		public string Text;
		
		public CarrotSimpleTextLog(string Name)
		{
			this.Name = Name;
		}

		public override string GetAsMultiLineString(bool richText)
		{
			return Text;
		}
		
		public override void Clear()
		{
			Text = string.Empty;
		}
	}
}
