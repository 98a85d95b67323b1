using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The message box screen; it configures the box from Parameters as the prefab is made.
	/// </summary>
	public class GenericMessageBoxLoadableScreen : PrefabListLoadableScreen
	{
		public GenericMessageBoxParameters Parameters;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			instantiatedObject.GetComponent<GenericMessageBoxView>().Configure(Parameters);
		}
	}
}
