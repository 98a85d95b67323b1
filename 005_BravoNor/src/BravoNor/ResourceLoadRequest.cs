namespace BravoNor
{
	/// <summary>
	/// A load under way: once cancelled, its result is not handed on.
	/// </summary>
	public class ResourceLoadRequest
	{
		public bool IsCancelled { get; private set; }

		public void Cancel()
		{
			IsCancelled = true;
		}
	}
}
