/*
 * Loads assets from asset bundles that must already be in Unity's cache, either blocking or
 * through coroutines. Opened bundles are kept in a static dictionary shared by all loaders and
 * keyed by URI, so each bundle is opened once per run. The blocking path first opens every
 * manifest dependency, recursively. The async path waits until no other loader has the same URI
 * tracked, then tracks it, opens the bundle if needed, loads the asset asynchronously, untracks
 * the URI and passes the asset to the callback.
 */
using BravoNor.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{
	public class CachedAssetBundleAssetLoader
	{
		/// <summary>
		/// Static, so a bundle opened by one loader is reused by every other loader with the same
		/// URI.
		/// </summary>
		private static readonly Dictionary<string, AssetBundle> LoadedAssetBundleCache = new Dictionary<string, AssetBundle>(); 

		private readonly string AssetBundleUri;
		private readonly AssetBundleCacheInterface AssetBundleCache;
		private readonly AssetBundleLoaderTrackerInterface AssetBundleLoaderTracker;
		private readonly LoadedAssetBundleDirectoryInterface LoadedAssetBundleDirectory;
		/// <summary>
		/// Seconds to wait before each async load; zero or less means no wait.
		/// </summary>
		private readonly float LoadDelay;
		private readonly Engine.ChannelLogger Logger;

		public CachedAssetBundleAssetLoader( string assetBundleUri, AssetBundleCacheInterface assetBundleCache, AssetBundleLoaderTrackerInterface assetBundleLoaderTracker, LoadedAssetBundleDirectoryInterface loadedAssetBundleDirectory, float loadDelay, Engine.ChannelLogger logger )
		{
			AssetBundleUri = assetBundleUri;
			AssetBundleCache = assetBundleCache;
			AssetBundleLoaderTracker = assetBundleLoaderTracker;
			LoadedAssetBundleDirectory = loadedAssetBundleDirectory;
			LoadDelay = loadDelay;
			Logger = logger;
		}
		
		public T InstantiatePrefab<T>( string prefabAssetName ) where T : class
		{
			GameObject spawnable = LoadAsset<GameObject>( prefabAssetName );
			GameObject newGameObject = UnityEngine.Object.Instantiate( spawnable ) as GameObject;
			// Returns null if the spawned prefab has no component of type T.
			return newGameObject.GetComponent<T>();
		}
		
		public T LoadAsset<T>( string assetName ) where T : UnityEngine.Object
		{
			AssetBundle bundle = LoadAssetBundleBlocking();

			// Reached only for a null bundle object; an uncached bundle throws in
			// LoadAssetBundleHelper instead.
			if( bundle == null )
			{
				Debug.LogErrorFormat( "Can't load asset from bundle: {0}, {1}", assetName, AssetBundleUri );
				return null;
			}
			
			// Null if the bundle holds no asset with that name and type.
			T asset = bundle.LoadAsset<T>( assetName );
			
			return asset;
		}

		private AssetBundle LoadAssetBundleHelper( string uri )
		{
			// This function encompasses the recursive loading strategy to preload dependencies,
			// which ensures the bundle is cached by the underlying Unity infrastructure.
			string[] uriDependents = LoadedAssetBundleDirectory.Manifest.GetAllDependencies( uri );

			// Example: if A depends on B and B depends on C, then C is opened first, then B, then
			// A, and each one lands in the static dictionary.
			foreach( string thisDep in uriDependents )
			{
				Logger.LogDebug( "RESOURCE_LOADING", () => { return string.Format( "{1}: loaded by {0}", uri, thisDep );
				} );
				LoadAssetBundleHelper( thisDep ); // Recursive - returned AssetBundle (without using it) is guaranteed to be cached.
			}

			Hash128 hash = LoadedAssetBundleDirectory.Manifest.GetAssetBundleHash( uri );
			// Bundles are never fetched here: the exact manifest hash must already be cached, or
			// loading stops with an exception.
			if( !AssetBundleCache.IsVersionCached( uri, hash ) )
			{
				throw new InvalidOperationException( string.Format( "Trying to load an AssetBundle that hasn't been cached [{0}]", uri ) );
			}

			// Checked after the dependency loop, so a bundle that is already open still walks its
			// dependencies on every call.
			if( LoadedAssetBundleCache.ContainsKey( uri ) )
			{
				return LoadedAssetBundleCache[ uri ];
			}

			float assetLoadTime = Time.realtimeSinceStartup;

			string uriEscaped = AssetBundleHelper.EscapeUrl( uri );

			// Because the bundle is cached under this hash, this call reads from Unity's cache
			// rather than the network.
			using( WWW www = WWW.LoadFromCacheOrDownload( uriEscaped, hash ) )
			{
				if( !string.IsNullOrEmpty( www.error ) )
				{
					throw new Exception( string.Format( "Failed to load an AssetBundle from cache [{0}]", uri ) );
				}

				AssetBundle assetBundle = www.assetBundle;

				float loadElapsedTime = Time.realtimeSinceStartup - assetLoadTime;
				Logger.LogDebug( "RESOURCE_LOADING", () => { return string.Format( "It took {0} seconds to load assetbundle {1}.", loadElapsedTime.ToString( "0.0000" ), uri );
				} );

				LoadedAssetBundleCache[ uri ] = assetBundle;
				return assetBundle;
			}
		}

		// This blocks Unity rendering of a single frame, while loading the asset.
		public AssetBundle LoadAssetBundleBlocking()
		{
			return LoadAssetBundleHelper( AssetBundleUri );
		}

		public void LoadAssetAsync<T>( string assetName, AsyncScheduler scheduler, Action<T> callback )
			where T : UnityEngine.Object
		{
			scheduler.ScheduleCoroutine(
				WaitForAssetBundleLoad( () =>
				{
					// Runs in the same frame the wait ends, with no yield in between, so no other
					// loader can track this URI first.
					AssetBundleLoaderTracker.TrackAssetBundleLoad(AssetBundleUri);
					scheduler.ScheduleCoroutine( LoadAssetAsyncCoroutine( assetName, callback ) );
				} ) );
		}

		private IEnumerator WaitForAssetBundleLoad( Action callbackAction )
		{
			while( AssetBundleLoaderTracker.IsAssetBundleLoadInProgress( this.AssetBundleUri ) )
			{
				yield return null;
			}

			callbackAction();
		}
		
		private IEnumerator LoadAssetAsyncCoroutine<T>( string assetName, Action<T> assetLoadedCallback )
			where T : UnityEngine.Object
		{
			// insure the system is cached before continuing
			while( !Caching.ready )
			{
				yield return null;
			}

			// Optional load delay to debug issues with loading screens
			if( LoadDelay > 0f ) 
			{
				yield return new WaitForSeconds( LoadDelay );
			}

			// Fast path: some loader already opened this bundle, so only the asset load is
			// asynchronous.
			if( LoadedAssetBundleCache.ContainsKey( AssetBundleUri ) ) 
			{
				AssetBundle bundle = LoadedAssetBundleCache[ AssetBundleUri ];

				AssetBundleRequest asyncRequest = bundle.LoadAssetAsync<T>( assetName );
		
				yield return asyncRequest;

				// Null if no asset matched the name and type; the callback still receives that
				// null.
				T gameObject = ( T )( asyncRequest.asset as T );

				AssetBundleLoaderTracker.StopTrackingLoadedAssetBundle(AssetBundleUri); 
				assetLoadedCallback( gameObject );
			}
			else 
			{
				// Entirely new load we have never seen.

				AssetBundle bundle;
				try
				{
					// Opening is synchronous here, dependencies included; only the asset load
					// below yields.
					bundle = LoadAssetBundleHelper( AssetBundleUri );

				
					// If this throws, the URI is untracked first, so later loads of the same URI
					// do not wait for it.
					if( bundle == null )
					{
						string errorMessage = "AssetBundle object for asset name is null: " + assetName;

						Debug.LogError( errorMessage );

						throw new ArgumentNullException( errorMessage );
					}
				}
				catch
				{
					AssetBundleLoaderTracker.StopTrackingLoadedAssetBundle(AssetBundleUri);
					throw;
				}

				AssetBundleRequest asyncRequest = bundle.LoadAssetAsync<T>( assetName );
		
				yield return asyncRequest;

				T gameObject = ( T )( asyncRequest.asset as T );

				LoadedAssetBundleCache[ AssetBundleUri ] = bundle;
				AssetBundleLoaderTracker.StopTrackingLoadedAssetBundle(AssetBundleUri);

				assetLoadedCallback( gameObject );
			}
		}

		private void UnloadBundle( AssetBundle bundle )
		{
			float headlessUnloadTime = Time.realtimeSinceStartup;

			// Only the bundle's own data is released, and assets already loaded from it stay
			// usable.
			bundle.Unload( false ); // Last false is an unloadAllLoadedObjects

			float unloadElapsedTime = Time.realtimeSinceStartup - headlessUnloadTime;
			Logger.LogDebug( "RESOURCE_LOADING", () => { return string.Format( "It took {0} seconds to unload assetbundle {1}.", unloadElapsedTime.ToString( "0.0000" ), AssetBundleUri );
			} );
		}
	}
}
