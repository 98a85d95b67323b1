namespace BravoNor.Draper
{
	/// <summary>
	/// Records a game the local player won.
	/// </summary>
	public class RecordGameWonForDraperCommand : RecordGameResultForDraperCommand
	{
		public override void Execute()
		{
			RecordGameResult(true);
		}
	}
}
