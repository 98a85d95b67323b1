// Stand-in for the game engine's UI layout components: they keep the values the code sets; there
// is no layout pass, so a forced rebuild has nothing to do.
namespace UnityEngine.UI
{
	public interface ILayoutController
	{
		void SetLayoutHorizontal();
		void SetLayoutVertical();
	}

	public interface ILayoutSelfController : ILayoutController { }

	public interface IMaterialModifier
	{
		Material GetModifiedMaterial(Material baseMaterial);
	}

	public class LayoutElement : EventSystems.UIBehaviour
	{
		public bool ignoreLayout;
		public float minWidth = -1;
		public float minHeight = -1;
		public float preferredWidth = -1;
		public float preferredHeight = -1;
		public float flexibleWidth = -1;
		public float flexibleHeight = -1;
	}

	public class AspectRatioFitter : EventSystems.UIBehaviour
	{
		public float aspectRatio = 1f;
	}

	public static class LayoutRebuilder
	{
		public static void MarkLayoutForRebuild(RectTransform rect) { }
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}

}

namespace UnityEngine.UI
{
	public class VerticalLayoutGroup : EventSystems.UIBehaviour
	{
		public float spacing;
		public TextAnchor childAlignment;
		public bool childForceExpandWidth = true;
		public bool childForceExpandHeight = true;
	}

	public class ContentSizeFitter : EventSystems.UIBehaviour
	{
		public enum FitMode { Unconstrained, MinSize, PreferredSize }

		public FitMode horizontalFit;
		public FitMode verticalFit;
	}
}
