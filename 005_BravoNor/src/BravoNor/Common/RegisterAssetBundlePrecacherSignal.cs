using BravoNor.Common.ReadingData;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Carries a precacher for listeners that follow its progress.
	/// </summary>
	public class RegisterAssetBundlePrecacherSignal : Signal<AssetBundlesPrecacher>
	{
	}
}
