namespace TorsaBex.Classes.Utils
{
	public class Log
	{
		private const string LogFileName = "TorsaBex.log";

		/// <summary>
		/// Appends the message to the app's log file in the app data folder.
		/// </summary>
		public static void WriteLog (string message)
		{
			FileManager.WriteLog(LogFileName, message);
		}
	}
}
