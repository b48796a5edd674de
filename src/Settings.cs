using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	/// The user's options, registration and toolbar position, kept per user in the registry under
	/// HKEY_CURRENT_USER\Software\IxtaRen Software\VerseeZ. Every call reads or writes the registry,
	/// since each class makes its own Settings and a change must reach the next insertion.
	/// </summary>
	public class Settings
	{
		private const string keyName = "Software\\IxtaRen Software\\VerseeZ";

		public Settings()
		{
		}

		/// <summary>
		/// True only when the stored code is the one Encryption makes from the stored name.
		/// </summary>
		public bool isRegistered()
		{
			return (string)read("RegistrationCode", "") == new Encryption().CreateHash(RegisteredTo);
		}

		public string RegisteredTo
		{
			get
			{
				return (string)read("RegisteredTo", "");
			}
		}

		public void setRegistration(string name, string code)
		{
			write("RegisteredTo", name);
			write("RegistrationCode", code);
		}

		/// <summary>
		/// The folder of the add-in's assembly, where VerseeZ.dat, VerseeZ.chm and VerseeZ.log are.
		/// </summary>
		public string getPath()
		{
			return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
		}

		public bool getLogSetting()
		{
			return readFlag("Log", false);
		}

		public void toggleLogSetting()
		{
			write("Log", getLogSetting() ? 0 : 1);
		}

		public bool getCitationSetting()
		{
			return readFlag("Citation", true);
		}

		public void setCitationSetting(bool citation)
		{
			write("Citation", citation ? 1 : 0);
		}

		public bool getVerseMarkerSetting()
		{
			return readFlag("VerseMarker", true);
		}

		public void setVerseMarkerSetting(bool verseMarker)
		{
			write("VerseMarker", verseMarker ? 1 : 0);
		}

		public bool getUseFontSetting()
		{
			return readFlag("UseFont", false);
		}

		public void setUseFontSetting(bool useFont)
		{
			write("UseFont", useFont ? 1 : 0);
		}

		public System.Drawing.Font getFontSettings()
		{
			return new System.Drawing.Font((string)read("FontName", "Times New Roman"),
				float.Parse((string)read("FontSize", "12"), CultureInfo.InvariantCulture),
				(FontStyle)Convert.ToInt32(read("FontStyle", 0)));
		}

		public void setFontSettings(System.Drawing.Font font)
		{
			write("FontName", font.Name);
			write("FontSize", font.Size.ToString(CultureInfo.InvariantCulture));
			write("FontStyle", (int)font.Style);
		}

		/// <summary>
		/// The translation key chosen last, or "" when none was chosen.
		/// </summary>
		public string getDefaultTranslation()
		{
			return (string)read("DefaultTranslation", "");
		}

		public void setDefaultTranslation(string translation)
		{
			write("DefaultTranslation", translation);
		}

		/// <summary>
		/// The toolbar position saved at the last shutdown; the given value where none is saved.
		/// </summary>
		public int getCommandBarRow(int defaultRow)
		{
			return Convert.ToInt32(read("CommandBarRow", defaultRow));
		}

		public void setCommandBarRow(int row)
		{
			write("CommandBarRow", row);
		}

		public int getCommandBarTop(int defaultTop)
		{
			return Convert.ToInt32(read("CommandBarTop", defaultTop));
		}

		public void setCommandBarTop(int top)
		{
			write("CommandBarTop", top);
		}

		public int getCommandBarLeft(int defaultLeft)
		{
			return Convert.ToInt32(read("CommandBarLeft", defaultLeft));
		}

		public void setCommandBarLeft(int left)
		{
			write("CommandBarLeft", left);
		}

		private bool readFlag(string name, bool defaultValue)
		{
			return Convert.ToInt32(read(name, defaultValue ? 1 : 0)) != 0;
		}

		private object read(string name, object defaultValue)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName);
			if (key == null)
				return defaultValue;
			object value = key.GetValue(name, defaultValue);
			key.Close();
			return value;
		}

		private void write(string name, object value)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName);
			key.SetValue(name, value);
			key.Close();
		}
	}
}
