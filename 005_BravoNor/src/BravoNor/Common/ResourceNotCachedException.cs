/*
 * Exception whose message prefix follows the flags: loading and loaded means load failed, loading
 * alone means still loading, and neither means not yet cached.
 */
using System;

namespace BravoNor.Common
{
	public class ResourceNotCachedException : Exception
	{
		public ResourceNotCachedException(string path, bool loading, bool loaded) : 
			base( ((loading) ? 
				((loaded) ?
					"Cached resource load failed: " 
					: "Cached resource still loading: "
				) 
				: "Resource not yet cached: ")
				+ path
			)
		{
		}
	}
}
