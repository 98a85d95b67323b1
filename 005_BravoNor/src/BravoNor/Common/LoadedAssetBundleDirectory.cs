/*
 * Keeps opened asset bundles by URL, with lowercased keys so lookups ignore case, alongside the
 * current asset bundle manifest.
 */
using BravoNor.Engine;
using BravoNor.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{
	public class LoadedAssetBundleDirectory : LoadedAssetBundleDirectoryInterface
	{
		private readonly Dictionary<string, AssetBundle> AssetBundleDictionary;

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public LoadedAssetBundleDirectory()
		{
			AssetBundleDictionary = new Dictionary<string, AssetBundle>();
		}

		public void StoreItem( string url, AssetBundle assetBundle )
		{
			string key = CreateStandardizedKey( url );

			if( AssetBundleDictionary.ContainsKey( key ) )
			{
				// Example: storing "UI/Menu" after "ui/menu" reaches this branch, because both
				// URLs become the key "ui/menu".
				string errorMessage = string.Format( "An item already exists in the asset bundle cache with URL {0}. Replacing this item without unloading its memory.", url );
				Debug.LogWarning( errorMessage );
			}

			AssetBundleDictionary[ key ] = assetBundle;
		}

		public AssetBundleManifest Manifest { get; set; }

		public bool ContainsItem( string url )
		{
			string key = CreateStandardizedKey( url );

			return AssetBundleDictionary.ContainsKey( key );
		}
		
		public AssetBundle GetItem( string url ) 
		{
			string key = CreateStandardizedKey( url );

			// A URL that was never stored throws KeyNotFoundException, so check ContainsItem
			// first.
			return AssetBundleDictionary[ key ];
		}
		
		public bool RemoveItem( string url )
		{	
			string key = CreateStandardizedKey( url );

			// A missing URL throws here as well, before anything is unloaded; a present one is
			// unloaded and then removed.
			AssetBundle bundle = AssetBundleDictionary[ key ];
			
			float headlessUnloadTime = Time.realtimeSinceStartup;
			bundle.Unload( false ); // Last false is an unloadAllLoadedObjects
			float unloadElapsedTime = Time.realtimeSinceStartup - headlessUnloadTime;
			Logger.LogDebug( "RESOURCE_LOADING", () => { return string.Format( "It took {0} seconds to unload assetbundle {1}.", unloadElapsedTime.ToString( "0.0000" ), url );
			} );

			return AssetBundleDictionary.Remove( key );
		}
		
		public void Clear()
		{
			// Drops references only; the bundles themselves are not unloaded.
			AssetBundleDictionary.Clear();
		}

		private string CreateStandardizedKey( string key )
		{
			// A null URL throws NullReferenceException here.
			return key.ToLowerInvariant();
		}
	}
}
