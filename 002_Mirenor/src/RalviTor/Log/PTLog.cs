namespace RalviTor.Log
{
	public static class PTLog
	{
		/// <summary>
		/// One log entry as a PTILogOutput receives it; nothing logs through an output, so it has
		/// no fields.
		/// </summary>
		public class LogData
		{
		}
	}
}
