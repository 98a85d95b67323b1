/*
 * Creates a new loading strategy on each call; the strategies differ only in load mode: blocking,
 * asynchronous or none.
 */
namespace BravoNor
{
	public class ScreenLoadingStrategyFactory
	{
		public ScreenLoadingStrategy CreateBlockingLoader()
		{
			return new ScreenLoadingStrategy(ScreenLoadingStrategy.LoadMode.Blocking);
		}

		public ScreenLoadingStrategy CreateAsyncLoader()
		{
			return new ScreenLoadingStrategy(ScreenLoadingStrategy.LoadMode.Async);
		}

		public ScreenLoadingStrategy CreateNoLoader()
		{
			return new ScreenLoadingStrategy(ScreenLoadingStrategy.LoadMode.None);
		}
	}
}
