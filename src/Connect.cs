using Extensibility;
using System;
using System.Drawing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Office=Microsoft.Office.Core;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	///		The object for registering an add-in.
	/// </summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("F01DA1B9-15B7-46F0-8222-03D01A7BC3AA"), ProgId("VerseeZ152.Connect")]
	public partial class Connect : Object, Extensibility.IDTExtensibility2
	{
		/// <summary>
		/// Kept so the host's add-in object stays available; nothing shown reads it.
		/// </summary>
		private object addInInstance;			
		private Microsoft.Office.Interop.Word.Application		oWord;
		private Microsoft.Office.Core.CommandBarComboBox		oCtlVerseInpCmb; 
		private Microsoft.Office.Core.CommandBarComboBox		oCtlTransInpCmb;
		private Microsoft.Office.Core.CommandBarButton		oCtlCtlPnlBtn;
		private Microsoft.Office.Core.CommandBar				oStandardBar;
		private object										omissing = System.Reflection.Missing.Value;
		private WordDoc										wDoc;


		private Verse			v = new Verse();
		private Translation		t = new Translation();
		private Settings		settings = new Settings ();
		/// <summary>
		/// Nothing is written through this log unless the logging setting is on.
		/// </summary>
		private ErrorLog		el = new ErrorLog("VerseeZ.log");
		public Connect()
		{
			el.logError (" ---> Connect() Method");
		}

		/// <summary>
		///		Implements the OnConnection method of the IDTExtensibility2 interface.
		///		Receives notification that the Add-in being loaded.
		/// </summary>
		/// <param term='application'>
		///		Root object of the host application.
		///		</param>
		/// <param term='connectMode'>
		///		Describes how the Add-in is being loaded.
		///		</param>
		/// <param term='addInInst'>
		///		Object representing this Add-in.
		///		</param>
		/// <seealso class='IDTExtensibility2' />
		
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom) 
		{
			
			el.logError(" ---> OnConnection() Method");
			oWord = (Microsoft.Office.Interop.Word.Application)application;
			addInInstance = addInInst;

			// If WordDoc construction fails, the exception is only logged and wDoc stays null.
			// Later inserts then throw inside the verse handler's catch.
			try
			{	
				el.logError("Before new WordDoc Activation Call");
				wDoc = new WordDoc(ref oWord);			//set up class for inserting Scripture
				el.logError("After new WordDoc Activation Call");
			}
			catch (Exception ex)
			{
				el.logError("OnConnection --> "+ex.Message);
			}
			// The host calls OnStartupComplete itself only when the add-in loads at startup. Any
			// later load must run it here.
			if (connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
				this.OnStartupComplete(ref custom);
		
			el.logError ("OnConnection End");
			
		}
		
		/// <summary>
		///		Implements the OnDisconnection method of the IDTExtensibility2 interface.
		///		Receives notification that the Add-in is being unloaded.
		/// </summary>
		/// <param term='disconnectMode'>
		///		Describes how the Add-in is being unloaded.
		///		</param>
		/// <param term='custom'>
		///		Array of parameters that are host application specific.
		///		</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
		}
		
		/// <summary>
		///		Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
		///		Receives notification that the collection of Add-ins has changed.
		/// </summary>
		/// <param term='custom'>
		///		Array of parameters that are host application specific.
		///		</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}
		
		/// <summary>
		///		Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
		///		Receives notification that the host application is being unloaded.
		/// </summary>
		/// <param term='custom'>
		///		Array of parameters that are host application specific.
		///		</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref System.Array custom)
		{
		   	
			try 
			{
				// The toolbar position is read before the bar is deleted below, because it cannot
				// be read afterwards. If any read fails, the remaining values are left as
				// previously stored.
				settings.setCommandBarRow (oStandardBar.RowIndex);
				settings.setCommandBarTop (oStandardBar.Top);
				settings.setCommandBarLeft (oStandardBar.Left);
			}
			catch {}

			oStandardBar.Delete();
			oStandardBar=null;

		}

		
		// User Defined Method for VerseeZ Control Panel
		private void oCtlCtlPnlBtn_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			ControlPanel cp = new ControlPanel();
						
			System.Drawing.Rectangle vS = SystemInformation.VirtualScreen;
			int x = 0;
			int y = 0;
					
			// Keeps the panel inside the virtual screen. For example, with the right edge at 1920,
			// a width of 296 and the cursor at X 1800, x becomes 1624.
			if (System.Windows.Forms.Cursor.Position.X + cp.Size.Width > vS.Right)
			{
				x = vS.Right - cp.Size.Width;
				cp.Location = new System.Drawing.Point(vS.Right-cp.Size.Width, System.Windows.Forms.Cursor.Position.Y);
			}
			else
			{
				x = System.Windows.Forms.Cursor.Position.X;
			}

			if (System.Windows.Forms.Cursor.Position.Y + cp.Size.Height > vS.Bottom)
				y = vS.Bottom - cp.Size.Height;
			else
				y = System.Windows.Forms.Cursor.Position.Y;	

			cp.Location = new System.Drawing.Point(x,y);
			cp.ShowDialog();
			cp.Dispose();
		}

		// Called when the verse combo box gets input.
		private void oCtlVerseInpCmb_Change(Microsoft.Office.Core.CommandBarComboBox Ctrl)
		{
		
			string	str = oCtlVerseInpCmb.Text;
			string	err = "";
		
			try
			{
				// The translation is taken from the combo box before parsing, so the lookup uses
				// the translation currently shown.
				v.Translation = oCtlTransInpCmb.Text;
				v.ParseVerse(str);

				// TestVerse returns true when the reference is invalid, and err then holds the
				// message to show.
				if (v.TestVerse(ref err))
				{
					MessageBox.Show(err, "VerseeZ Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
				else 
				{
					System.Data.DataRow[]  scripturep  = v.getScripture ();
					
					// add selected scrpiture (parsed to index 0) to doc
					wDoc.insertScripture (scripturep, v.Citation);
				}
			
			}
			catch (Exception ee)
			{
				// Every failure, whether in parsing, lookup or insertion, shows this same message.
				// Details reach the log only when logging is on.
				MessageBox.Show("Sorry, unable to recognize a valid scripture reference.  \nPlease check the spelling and try again.",
					"VerseeZ Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				
				ErrorLog el = new ErrorLog("VerseeZ.log");
				el.logError ("oCtlVerseInp --> "+ee.Message);
				el.logError (ee.StackTrace);
			}
		
		}
		// Called when the translation combo box is changed.
		private void oCtlTransInpCmb_Change(Microsoft.Office.Core.CommandBarComboBox Ctrl)
		{
			// The chosen translation is saved as the default and also applied to the current verse
			// object at once.
			settings.setDefaultTranslation (Ctrl.Text);
			v.Translation = Ctrl.Text;

		}
	
		
		private void oWord_DocumentChange()
		{
			try
			{
			}
			catch (Exception ex)
			{
				el.logError (ex.Message);
			}
		}
		
	}



}
