namespace BravoNor.UI
{
	/// <summary>
	/// A child of a scrolling panel that shows only the parts of itself in view. The zone is given
	/// as distances down from the child's top.
	/// </summary>
	public interface VerticalVisibilityHandler
	{
		void OnVisibilityChanged(float visibilityTop, float visibilityBottom);

		void RelinquishInvisibleObjects();

		void AcquireVisibleObjects();
	}
}
