/*
 * Exception whose message is a fixed prefix followed by the already cached path.
 */
using System;

namespace BravoNor.Common
{
	public class ResourceAlreadyCachedException : Exception
	{
		public ResourceAlreadyCachedException(string path) : 
			base("Resource has already been cached: " + path)
		{
		}
	}
}
