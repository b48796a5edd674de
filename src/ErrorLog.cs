/*
 * Appends timestamped lines to the named file in the settings path, only when logging is enabled.
 * Each call opens, writes and closes the file, keeping nothing open.
 */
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
		private Settings settings = new Settings();
		
		public ErrorLog(string pLogName)
		{
			this.logName = pLogName;

		}
		public void logError(string errorMessage)
		{
			if (settings.getLogSetting())
			{
				StreamWriter streamWriter = new StreamWriter (settings.getPath() + "\\" + logName, true);
				streamWriter.WriteLine (DateTime.Now.ToString() + " *** " + errorMessage);
				streamWriter.Close();
			}
		}
	}
}
