/*
 * Loads XML datasets from entries inside the VerseeZ.dat zip archive in the settings path. The
 * archive is opened once in the constructor and shared by both readers. Any failure is logged with
 * its message and stack trace, and an empty dataset is returned.
 */
using System;
using System.Data.OleDb;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using CYMENEX.Common.DataSets;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// Summary description for ClientDataAccess.
	/// </summary>
	public class ClientDataAccess
	{
		private ZipFile zipFile;

		private Settings settings = new Settings();

		public ClientDataAccess()
		{
			// Both readers depend on this archive being opened here.
			zipFile = new ZipFile(settings.getPath() + "\\VerseeZ.dat");
		}

		public TransDataSet getTransDataSet ()
		{
			try
			{
				ZipEntry ze =  zipFile.GetEntry ("Trans.dat");
				Stream s =  zipFile.GetInputStream(ze);
				TransDataSet transDataSet = new TransDataSet();
				transDataSet.ReadXml (s);
				s.Close();
				return transDataSet;
			}
			catch (Exception e)
			{
				ErrorLog el = new ErrorLog("VerseeZ.log");
				el.logError (e.Message);
				el.logError ("      --->Trans.xml error");
				el.logError (e.StackTrace.ToString());
				el.logError ("      --->Stack Trace");
		
				// An empty dataset rather than null lets callers treat a failed read as having no
				// rows.
				return new TransDataSet();
			}
		}

		public ScriptureDataSet getScriptureDataSet(string trans, string book)
		{
			try
			{
				// The entry path is translation folder plus book, e.g. trans "KJV" and book "Gen"
				// give "KJV/Gen.dat".
				ZipEntry ze = zipFile.GetEntry(trans + "/" + book + ".dat");
				Stream s = zipFile.GetInputStream(ze);
				ScriptureDataSet scriptureText = new ScriptureDataSet();
				scriptureText.ReadXml(s);
				s.Close();
				return scriptureText;
			}
			catch (Exception e)
			{
				ErrorLog el = new ErrorLog("VerseeZ.log");
				el.logError (e.Message);
				el.logError ("      --->"+trans+":"+book);
				el.logError (e.StackTrace.ToString());
				el.logError ("      --->Stack Trace");
				
				return new ScriptureDataSet();
			}
		}
	}
}
