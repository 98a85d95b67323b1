using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Game
{
	/// <summary>
	/// The debug list of a progression's battles: a button per node, made from NodeButtonTemplate
	/// under NodeList and named after its node's name key; a tap dispatches the button's index.
	/// </summary>
	public class ProgressionMapView : View
	{
		public GameObject NodeButtonTemplate;
		public Transform NodeList;

		public readonly Signal<int> ButtonPressedSignal = new Signal<int>();

		public void AddNodeButton(string nodeName, int nodeIndex, string nodeNameKey)
		{
			GameObject button = Instantiate(NodeButtonTemplate);
			button.name = nodeNameKey;
			button.transform.SetParent(NodeList, false);
			button.SetActive(true);
			button.GetComponentInChildren<TextMeshProUGUI>().text = nodeName;
			button.GetComponent<Button>().onClick.AddListener(() => ButtonPressedSignal.Dispatch(nodeIndex));
		}
	}
}
