/*
 * Signal that announces a precaching run, carrying the precacher and whether it loads from
 * streaming assets.
 */
using strange.extensions.signal.impl;
using BravoNor.Common.ReadingData;
using BravoNor.Common;
using BravoNor.CopernicusEvents;

namespace BravoNor.Application
{
	public class AssetBundleDownloadBeginSignal : Signal<AssetBundleDownloadBeginArgs>{}
}
