using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYMENEX.VerseeZ152;
using Microsoft.Office.Core;
using Xunit;

namespace VerseeZ.Tests
{
	/// <summary>
	/// One test for each thing the add-in does, through the add-in as Word loads it.
	/// </summary>
	public class FeatureTests : AddInTest
	{
		/// <summary>
		/// This is the KJV text of the verse that the insert tests look up. The ASV test spells out
		/// its own text inline.
		/// </summary>
		private const string John316 = "For God so loved the world, that he gave his only begotten Son, that whosoever believeth in him should not perish, but have everlasting life.";

		[Fact]
		public void LoadBuildsTheToolbarAndRestoresItsPosition()
		{
			Host first = new Host();
			Assert.True(first.Bar.Visible);
			Assert.Equal(2, first.TranslationBox.ListCount);
			Assert.Equal("KJV", first.TranslationBox.get_List(1));
			Assert.Equal("ASV", first.TranslationBox.get_List(2));
			// Nothing is stored yet, so the default translation is "". That key is not listed, so
			// ListIndex is 0 and OnStartupComplete falls back to item 1, KJV.
			Assert.Equal("KJV", first.TranslationBox.Text);
			Assert.Equal("Control Panel", first.PanelButton.Caption);

			// These values go straight to the registry, so the second Host reads them in
			// OnStartupComplete. Each Host has its own Word, so its toolbar is separate from the
			// first one.
			settings.setDefaultTranslation("ASV");
			settings.setCommandBarRow(3);
			settings.setCommandBarTop(40);
			settings.setCommandBarLeft(300);
			Host next = new Host();
			Assert.Equal("ASV", next.TranslationBox.Text);
			Assert.Equal(new[] { 3, 40, 300 }, new[] { next.Bar.RowIndex, next.Bar.Top, next.Bar.Left });
		}

		[Fact]
		public void InsertWritesThePassageAtTheCursorAndMovesThePastIt()
		{
			Host host = new Host();
			host.Word.ActiveDocument.Content.InsertAfter("Before. After.");
			// Offset 7 is just after "Before.", so the passage lands between the two sentences.
			// Start equals End, so this is a cursor and not a selection.
			host.Word.Selection.Start = host.Word.Selection.End = 7;

			Assert.Empty(host.Type("John 3:16"));

			// Citation and verse markers both default to on. That gives the verse marker " 16",
			// the text, two spaces, the citation in parentheses and a newline.
			string passage = " 16" + John316 + "  (John 3:16, KJV)\n";
			Assert.Equal("Before." + passage + " After.", host.Text);
			// Both ends move past the inserted text. For example, 7 plus the passage length puts
			// the cursor right before " After.".
			Assert.Equal(7 + passage.Length, host.Word.Selection.Start);
			Assert.Equal(7 + passage.Length, host.Word.Selection.End);
		}

		[Fact]
		public void BadReferencesShowTheirMessageAndInsertNothing()
		{
			Host host = new Host();
			// Verse 99 is past the end of John 3, and the message names the ending verse, so "Jn"
			// was recognised far enough to reach the verse check.
			Assert.Equal(new[] { "Invalid ending verse: 99" }, host.Type("Jn 3:16-99"));
			Assert.Equal(new[] { "Sorry, unable to recognize a valid scripture reference.  \nPlease check the spelling and try again." }, host.Type("Gospel of John"));
			// Neither failure writes anything to the document.
			Assert.Equal("", host.Text);
		}

		[Fact]
		public void ChosenTranslationIsSavedAndUsedForTheNextLookup()
		{
			Host host = new Host();
			// The ListIndex setter shows item 2, ASV. Execute raises Change, which stores the key
			// and switches the lookup.
			host.TranslationBox.ListIndex = 2;
			host.TranslationBox.Execute();
			Assert.Equal("ASV", settings.getDefaultTranslation());

			host.Type("John 3:16");
			Assert.Equal(" 16For God so loved the world, that he gave his only begotten Son, that whosoever believeth on him should not perish, but have eternal life.  (John 3:16, ASV)\n", host.Text);
		}

		[Fact]
		public void ControlPanelShowsAndSavesTheOptions()
		{
			// UseFont is stored before the Host loads, so the panel opens with it checked.
			settings.setUseFontSetting(true);
			Host host = new Host();
			Rectangle screen = SystemInformation.VirtualScreen;
			// The cursor is put 5 pixels inside the bottom-right corner. The location check below
			// expects the panel to be pushed back so it fits inside the virtual screen.
			Cursor.Position = new Point(screen.Right - 5, screen.Bottom - 5);
			// This panel is made only to read its size, which the expected location is worked out
			// from.
			Size size = new ControlPanel().Size;
			string title = null;
			bool[] shown = null;
			Point location = Point.Empty;
			int fontDialogs = 0;
			// The same callback gets the panel and then each font dialog opened from inside it,
			// because Modal hands every new modal form to answer.
			Modal.Run(host.PanelButton.Execute, delegate(Form form)
			{
				if (!(form is ControlPanel))
				{
					// The font dialog: Underlined with OK is stored, Strikethrough with Cancel is not.
					fontDialogs++;
					Find<CheckBox>(form, fontDialogs == 1 ? "Underlined" : "Strikethrough").Checked = true;
					Find<Button>(form, fontDialogs == 1 ? "OK" : "Cancel").PerformClick();
					return true;
				}
				title = form.Text;
				location = form.Location;
				Assert.True(Find<Button>(form, "btnRegister").Visible);
				CheckBox citation = Find<CheckBox>(form, "ckbCitation");
				CheckBox useFont = Find<CheckBox>(form, "ckbUseFontSettings");
				shown = new[] { citation.Checked, Find<CheckBox>(form, "ckbVerseMarkers").Checked, useFont.Checked };
				// The second click lets the second dialog's Cancel be shown not to overwrite what
				// the first dialog's OK stored.
				Find<Button>(form, "btnFont").PerformClick();
				Find<Button>(form, "btnFont").PerformClick();
				citation.Checked = false;
				useFont.Checked = false;
				Find<Button>(form, "btnOK").PerformClick();
				return true;
			});
			// Nothing is registered, so the title carries "[Unregistered]".
			Assert.Equal("VerseeZ ControlPanel [Unregistered]", title);
			Assert.Equal(new[] { true, true, true }, shown);
			Assert.Equal(new Point(screen.Right - size.Width, screen.Bottom - size.Height), location);
			Assert.False(settings.getCitationSetting());
			Assert.True(settings.getVerseMarkerSetting());
			Assert.False(settings.getUseFontSetting());
			Assert.Equal(2, fontDialogs);
			// getFontSettings rebuilds the font from the stored style, so Underline is set only if
			// the first OK was written.
			Assert.True(settings.getFontSettings().Underline);
			Assert.False(settings.getFontSettings().Strikeout);
		}

		[Fact]
		public void HelpMenuOpensTheHelpFileAndTheAboutBox()
		{
			Assert.True(File.Exists(Path.Combine(settings.getPath(), "VerseeZ.chm")));
			ControlPanel panel = new ControlPanel();
			Menu.MenuItemCollection menu = Find<Button>(panel, "btnHelp").ContextMenu.MenuItems;

			// Where the system has no opener for the file, the panel's own message shows.
			foreach (string message in Modal.Run(menu[0].PerformClick, null))
				Assert.Equal("Unable to launch VerseeZ help file.", message);

			string titleLine = null;
			string versionLine = null;
			// Opacity starts at 1, so the later check passes only if the box was read while
			// fading.
			double opacity = 1;
			Modal.Run(menu[3].PerformClick, delegate(Form about)
			{
				titleLine = Find<Label>(about, "lblTitle").Text;
				versionLine = Find<Label>(about, "lblVersion").Text;
				Assert.Equal("", Find<Label>(about, "lblRegisteredTo").Text);
				opacity = about.Opacity;
				// OK fades the box out before it closes, also while it is still fading in.
				Find<Button>(about, "butOK").PerformClick();
				// The box is still visible right after OK because it fades out first.
				Assert.True(about.Visible);
				return true;
			});
			Assert.Equal("VerseeZ [Unregistered Copy]", titleLine);
			Assert.StartsWith("Version ", versionLine);
			Assert.True(opacity < 1);
		}

		[Fact]
		public void RegisterRefusesWrongAndEmptyCodes()
		{
			Host host = new Host();
			// There are three tries: a code that is not the hash of the name, an empty code, and
			// both empty.
			Queue<string[]> entries = new Queue<string[]>(new[] { new[] { "A Reader", "ABCDE-12345-FGHIJ-67890" }, new[] { "A Reader", "" }, new[] { "", "" } });
			bool registerShown = false;
			List<string> shown = Modal.Run(host.PanelButton.Execute, delegate(Form form)
			{
				if (form is ControlPanel)
				{
					// Each click opens a fresh Register, answered by the branch below. Returning
					// false lets Modal close the panel afterwards.
					for (int tries = entries.Count; tries > 0; tries--)
						Find<Button>(form, "btnRegister").PerformClick();
					registerShown = Find<Button>(form, "btnRegister").Visible;
					return false;
				}
				// The other forms here are the warning boxes, which are left for Modal to close.
				if (!(form is Register))
					return false;
				string[] next = entries.Dequeue();
				Find<TextBox>(form, "txtName").Text = next[0];
				Find<TextBox>(form, "txtCode").Text = next[1];
				Find<Button>(form, "btnOK").PerformClick();
				// A refused OK keeps the dialog open, so Cancel is what closes it.
				Assert.True(form.Visible);
				Find<Button>(form, "btnCancel").PerformClick();
				return true;
			});
			Assert.Empty(entries);
			Assert.Equal(3, shown.FindAll(message => message.StartsWith("The registration code does not match the name.")).Count);
			Assert.True(registerShown);
			Assert.False(settings.isRegistered());
			Assert.Equal("", settings.RegisteredTo);

			// A wrong code that is stored all the same does not register the copy.
			settings.setRegistration("A Reader", "ABCDE-12345-FGHIJ-67890");
			// isRegistered compares the stored code with the hash of the stored name, so a stored
			// wrong pair still reads as unregistered.
			Assert.EndsWith("[Unregistered]", new ControlPanel().Text);
		}

		[Fact]
		public void ErrorLogWritesOnlyWhileLoggingIsOn()
		{
			string log = Path.Combine(settings.getPath(), "VerseeZ.log");
			// Log defaults to off, so no file is created.
			new ErrorLog("VerseeZ.log").logError("while off");
			Assert.False(File.Exists(log));

			ControlPanel panel = new ControlPanel();
			// OnKeyUp is protected, so reflection raises it. F12 toggles the Log setting, and a
			// new panel then shows "* " in its title.
			typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { new KeyEventArgs(Keys.F12) });
			Assert.True(settings.getLogSetting());
			Assert.StartsWith("* ", new ControlPanel().Text);

			new ErrorLog("VerseeZ.log").logError("while on");
			Assert.EndsWith(" *** while on", File.ReadAllText(log).TrimEnd());
		}

		[Fact]
		public void ShutdownSavesThePositionAndDeletesTheToolbar()
		{
			Host host = new Host();
			host.Bar.RowIndex = 2;
			host.Bar.Top = 30;
			host.Bar.Left = 120;
			Array custom = new object[0];
			// OnBeginShutdown saves the row, top and left, then deletes the bar, so the lookup by
			// name returns null. The getters are given 0 to show that stored values come back, not
			// the defaults.
			host.AddIn.OnBeginShutdown(ref custom);
			Assert.Null(host.Word.CommandBars["VerseeZ"]);
			Assert.Equal(new[] { 2, 30, 120 }, new[] { settings.getCommandBarRow(0), settings.getCommandBarTop(0), settings.getCommandBarLeft(0) });
		}
	}
}
