namespace BravoNor.Draper
{
	/// <summary>
	/// Records a game the local player lost.
	/// </summary>
	public class RecordGameLostForDraperCommand : RecordGameResultForDraperCommand
	{
		public override void Execute()
		{
			RecordGameResult(false);
		}
	}
}
