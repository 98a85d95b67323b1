// Stand-in for the engine's UI layout and scrolling used by the social framework's chat view: there
// is no layout pass here, so a forced rebuild has nothing to do; a scroll rect keeps its position.
namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public static partial class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}

	public partial class ScrollRect : UIBehaviour
	{
		[SerializeField] float m_VerticalNormalizedPosition = 1f;

		/// <summary>0 is the bottom of the scroll range, 1 the top.</summary>
		public float verticalNormalizedPosition { get { return m_VerticalNormalizedPosition; } set { m_VerticalNormalizedPosition = Mathf.Clamp01(value); } }
	}
}
