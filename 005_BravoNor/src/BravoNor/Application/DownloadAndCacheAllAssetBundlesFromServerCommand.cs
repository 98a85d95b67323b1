/*
 * Precaches asset bundles through the server URI creator, asking the user to confirm first on
 * certain cellular connections. When there is something to download, the device is not on Wi-Fi
 * and the network status is HSDPA or EDGE, a one-button message box is shown and precaching starts
 * only after its button is tapped. In every other case precaching starts at once.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
	public class DownloadAndCacheAllAssetBundlesFromServerCommand : DownloadAndCacheAllAssetBundlesCommand
	{
		[Inject]
		override public AssetBundleUriCreatorInterface UriCreator { get; set; }

		/// <summary>
		/// Always false, so download errors are signalled and any failed download fails the
		/// command.
		/// </summary>
		override public bool LoadingFromStreamingAssets 
		{
			get 
			{
				return false;
			}
		}

		[Inject]
		public ShowGenericMessageBoxSignal ShowGenericMessageBoxSignal{ private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader {	private get; set; }

		[Inject]
		public NimbleNetwork NimbleNetwork { private get; set; }
		
		[Inject]
		public Utilities.LocalizationMapper LocalizationMapper { private get; set; }
		
		protected override void CheckAndStart()
		{
			if( BundlesPrecacher.TotalDownloadCount > 0 && 
			    !NimbleNetwork.IsNetworkWifi() && 
			    ( NimbleNetwork.GetNetworkStatus() == NimbleBridge_Network.NimbleBridge_Network_Status.Network_Status_celular_HSDPA ||
				  NimbleNetwork.GetNetworkStatus() == NimbleBridge_Network.NimbleBridge_Network_Status.Network_Status_celular_EDGE ) )
			{	
				GenericMessageBoxParameters popUpParams = new GenericMessageBoxParameters(){ ButtonText = LocalizationMapper.TranslateString("ASSET_BUNDLE_DOWNLOAD_CONFIRM"),
					MessageText  = LocalizationMapper.TranslateString("ASSET_BUNDLE_DOWNLOAD_WARNING"), OnButtonTapped = HandleMessageBoxButtonTapped, ShowBackground = false}; 

				ShowGenericMessageBoxSignal.Dispatch( popUpParams );

			} 
			else 
			{
				StartPrecacher();
			}
		}

		private void HandleMessageBoxButtonTapped()
		{
			// Removes one screen from the stack before the precacher starts.
			ScreenLoader.PopScreensAndShowPrevious( 1 );
			StartPrecacher();
		}
	}
}
