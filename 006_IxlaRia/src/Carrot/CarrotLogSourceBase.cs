/*
 * Base for anything the multi-log system can list. Subclasses supply the text through
 * GetAsMultiLineString and provide Clear. This class handles registration with the
 * CarrotMultiLogSystem singleton, a focus flag, and export to the clipboard or a mail client.
 */
using UnityEngine;
using System;

namespace Carrot
{
	public abstract class CarrotLogSourceBase
	{
		private bool InFocus;
		[HideInInspector]
		public string Name;

		public abstract string GetAsMultiLineString(bool richText);
		public abstract void Clear();
		
		public void Attach()
		{
			// The log is registered only if the system exists at this moment; a log attached
			// before the system exists is not picked up later.
			if(SingletonMonoBehaviour<CarrotMultiLogSystem>.Exists)
			{
				SingletonMonoBehaviour<CarrotMultiLogSystem>.Instance.AddLog(this);
			}
		}
		
		public void Detach()
		{
			if(!Application.isPlaying)
			{
				return;
			}
			
			if(SingletonMonoBehaviour<CarrotMultiLogSystem>.Exists)
			{
				SingletonMonoBehaviour<CarrotMultiLogSystem>.Instance.RemoveLog(this);
			}
		}
		
		public void SetInFocus(bool focus)
		{
			InFocus = focus;
		}
		
		public bool IsInFocus()
		{
			return InFocus;
		}
		
		public void CopyToClipboard()
		{
			TextEditor te = new TextEditor();
			// Both exports request plain text, so no rich-text color tags end up in the copy.
			te.text = GetAsMultiLineString(false);
		    te.SelectAll();
			te.Copy();
		}
		
		public void CopyToEmail()
		{
			string toEmail = string.Empty;
			string subject = CreateEscapeURL("Debuglog: " + Name);
			string body = CreateEscapeURL(GetAsMultiLineString(false));
			
			Application.OpenURL("mailto:" + toEmail + "?subject=" + subject + "&body=" + body);
		}
		
		//Does the same thing as WWW.EscapeURL(), except spaces don't get mangled
		private string CreateEscapeURL(string url)
		{
			return WWW.EscapeURL(url).Replace("+", "%20");
		}
	}
}
