using System;
using System.IO;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// Summary description for ErrorLog.
	/// </summary>
	public class ErrorLog
	{
		private string logName;
		private Settings s = new Settings();
		
		public ErrorLog(string pLogName)
		{
			this.logName = pLogName;

		}
		public void logError(string errorMessage)
		{
			// When logging is on, the file in the settings path is opened for append and closed
			// after each message.
			if (s.getLogSetting())
			{
				StreamWriter streamWriter = new StreamWriter (s.getPath() + "\\" + logName, true);
				streamWriter.WriteLine (DateTime.Now.ToString() + " *** " + errorMessage);
				streamWriter.Close();
			}
		}
	}
}
