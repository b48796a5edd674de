using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using CYMENEX.VerseeZ152;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Xunit;

// The tests share the registry and the add-in's folder, and Windows Forms wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VerseeZ.Tests
{
	/// <summary>
	/// Word's part, as the example host does it: the stand-in Word with the add-in loaded into it.
	/// </summary>
	public class Host
	{
		public Microsoft.Office.Interop.Word.Application Word = new Microsoft.Office.Interop.Word.Application();
		public Connect AddIn = new Connect();

		public Host()
		{
			Array custom = new object[0];
			AddIn.OnConnection(Word, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
		}

		public CommandBar Bar { get { return Word.CommandBars["VerseeZ"]; } }
		public CommandBarComboBox VerseBox { get { return (CommandBarComboBox)Bar.Controls[1]; } }
		public CommandBarComboBox TranslationBox { get { return (CommandBarComboBox)Bar.Controls[2]; } }
		public CommandBarButton PanelButton { get { return (CommandBarButton)Bar.Controls[3]; } }
		public string Text { get { return Word.ActiveDocument.Content.Text; } }

		/// <summary>
		/// Types the reference into the verse box and returns the messages it showed.
		/// </summary>
		public List<string> Type(string reference)
		{
			VerseBox.Text = reference;
			return Modal.Run(VerseBox.Execute, null);
		}
	}

	/// <summary>
	/// Answers the modal dialogs and message boxes that an action opens, so that no test waits.
	/// </summary>
	public static class Modal
	{
		/// <summary>
		/// Runs the action. Each modal form it opens is handed to answer, from the form's own
		/// message loop, so that a dialog the answer opens is answered too; one that answer leaves
		/// (returns false), such as a message box, is closed. Returns the message box texts, and
		/// the titles of the other forms, in the order they opened. A failed assertion in answer
		/// closes the form and fails the run.
		/// </summary>
		public static List<string> Run(Action action, Func<Form, bool> answer)
		{
			List<string> shown = new List<string>();
			ArrayList handled = new ArrayList();
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (!form.Modal || handled.Contains(form))
						continue;
					handled.Add(form);
					FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					shown.Add(message != null ? (string)message.GetValue(form) : form.Text);
					Form open = form;
					// A common dialog shows the same form each time, so it counts as new once closed.
					open.FormClosed += delegate { handled.Remove(open); };
					open.BeginInvoke((MethodInvoker)delegate
					{
						bool keep = false;
						try
						{
							keep = answer != null && answer(open);
						}
						catch (Exception e)
						{
							if (failure == null)
								failure = e;
						}
						if (!keep)
							open.Close();
					});
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
			return shown;
		}
	}

	/// <summary>
	/// Each test starts from a user with nothing stored and no log. The registry is the tests'
	/// own: tests.runsettings gives them a home folder of their own.
	/// </summary>
	public abstract class AddInTest
	{
		protected Settings settings = new Settings();

		protected AddInTest()
		{
			if (Environment.GetEnvironmentVariable("HOME") != "/tmp/verseez-tests-home")
				throw new InvalidOperationException("Run the tests with tests.runsettings, which gives them a home folder of their own.");
			Registry.CurrentUser.DeleteSubKeyTree("Software\\IxtaRen Software\\VerseeZ", false);
			File.Delete(Path.Combine(settings.getPath(), "VerseeZ.log"));
		}

		/// <summary>
		/// The control below parent with that name or, for the dialogs of Windows Forms itself,
		/// that text.
		/// </summary>
		protected static T Find<T>(System.Windows.Forms.Control parent, string nameOrText) where T : System.Windows.Forms.Control
		{
			foreach (System.Windows.Forms.Control control in parent.Controls)
			{
				if (control is T && (control.Name == nameOrText || control.Text == nameOrText))
					return (T)control;
				T inner = Find<T>(control, nameOrText);
				if (inner != null)
					return inner;
			}
			return null;
		}
	}
}
