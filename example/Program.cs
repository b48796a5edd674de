// The example host: a short console program that does Word's part and no more. It loads the
// VerseeZ add-in into the stand-in for Word (stubs/) as Word loads an add-in after its start, and
// types each line of standard input into the add-in's toolbar:
//   translation KEY   picks that translation in the translation box
//   panel             clicks the Control Panel button
//   anything else     is typed into the verse box
// After each line it prints the document's text.
using System;
using CYMENEX.VerseeZ152;
using Extensibility;
using Microsoft.Office.Core;

namespace VerseeZExample
{
	class Program
	{
		static void Main()
		{
			Microsoft.Office.Interop.Word.Application word = new Microsoft.Office.Interop.Word.Application();
			Connect addIn = new Connect();
			Array custom = new object[0];
			addIn.OnConnection(word, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);

			CommandBar bar = word.CommandBars["VerseeZ"];
			CommandBarComboBox verseBox = (CommandBarComboBox)bar.Controls[1];
			CommandBarComboBox translationBox = (CommandBarComboBox)bar.Controls[2];
			CommandBarButton panelButton = (CommandBarButton)bar.Controls[3];

			Console.Write("Translations:");
			for (int i = 1; i <= translationBox.ListCount; i++)
				Console.Write(" " + translationBox.get_List(i));
			Console.WriteLine(" (shown: " + translationBox.Text + ")");

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.StartsWith("translation "))
				{
					translationBox.Text = line.Substring("translation ".Length).Trim();
					translationBox.Execute();
				}
				else if (line.Trim() == "panel")
					panelButton.Execute();
				else
				{
					verseBox.Text = line;
					verseBox.Execute();
				}
				Console.WriteLine("> " + line);
				Console.WriteLine(word.ActiveDocument.Content.Text);
			}

			addIn.OnBeginShutdown(ref custom);
			addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		}
	}
}
