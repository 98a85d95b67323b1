/*
 * Immutable pair of an asset bundle name and its URI that rejects names which are not already
 * lowercase.
 */
using System;

namespace BravoNor.Common
{
	public class AssetBundleUriInfo
	{
		public string Uri { get; private set; }

		public string AssetBundleName
		{
			get { return AssetBundleNameField; }
			
			private set
			{
				// Example: "ui/menu" passes and "UI/menu" throws; a null name throws from
				// ToLowerInvariant.
				if( value != value.ToLowerInvariant() )
				{
					throw new ArgumentException( "AssetBundleName must be all lowercase." );
				}

				AssetBundleNameField = value;
			}
		}
		
		private string AssetBundleNameField;
		
		public AssetBundleUriInfo( string assetBundleName, string uri )
		{			
			AssetBundleName = assetBundleName;
			Uri = uri;
		}
	}
}
