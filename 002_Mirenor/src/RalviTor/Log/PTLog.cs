using UnityEngine;

namespace RalviTor.Log
{
	public static class PTLog
	{
		/// <summary>
		/// One log entry as a PTILogOutput receives it.
		/// </summary>
		public class LogData
		{
			public LogType type;
			public string message;
		}
	}
}
