/*
 * Creates Unity WaitForSeconds objects through a virtual method that subclasses can override.
 */
using UnityEngine;

namespace BravoNor.Application
{
	public class WaitForSecondsFactory
	{
		public virtual WaitForSeconds Create(float seconds)
		{
			return new WaitForSeconds(seconds);
		}
	}
}
