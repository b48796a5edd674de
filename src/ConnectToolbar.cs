using System;
using Microsoft.Office.Core;

namespace CYMENEX.VerseeZ152
{
	/// <summary>
	///		The part of Connect that builds the VerseeZ toolbar in Word's command bars.
	/// </summary>
	public partial class Connect
	{
		/// <summary>
		///		Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		///		Receives notification that the host application has completed loading.
		/// </summary>
		/// <param term='custom'>
		///		Array of parameters that are host application specific.
		///		</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
			el.logError(" ---> OnStartupComplete() Method");
			oStandardBar = oWord.CommandBars.Add("VerseeZ", omissing, omissing, omissing);

			// The verse box: entering a reference inserts the passage.
			oCtlVerseInpCmb = (CommandBarComboBox)oStandardBar.Controls.Add(MsoControlType.msoControlComboBox, omissing, omissing, omissing, omissing);
			oCtlVerseInpCmb.Change += new _CommandBarComboBoxEvents_ChangeEventHandler(oCtlVerseInpCmb_Change);

			// The translation box lists the translations in VerseeZ.dat and shows the saved
			// default, or the first translation when the default is not listed.
			oCtlTransInpCmb = (CommandBarComboBox)oStandardBar.Controls.Add(MsoControlType.msoControlComboBox, omissing, omissing, omissing, omissing);
			foreach (Translation translation in v.getTranslations())
				oCtlTransInpCmb.AddItem(translation.Key, omissing);
			oCtlTransInpCmb.Text = settings.getDefaultTranslation();
			if (oCtlTransInpCmb.ListIndex == 0 && oCtlTransInpCmb.ListCount > 0)
				oCtlTransInpCmb.ListIndex = 1;
			v.Translation = oCtlTransInpCmb.Text;
			oCtlTransInpCmb.Change += new _CommandBarComboBoxEvents_ChangeEventHandler(oCtlTransInpCmb_Change);

			oCtlCtlPnlBtn = (CommandBarButton)oStandardBar.Controls.Add(MsoControlType.msoControlButton, omissing, omissing, omissing, omissing);
			oCtlCtlPnlBtn.Caption = "Control Panel";
			oCtlCtlPnlBtn.Click += new _CommandBarButtonEvents_ClickEventHandler(oCtlCtlPnlBtn_Click);

			// The position saved by OnBeginShutdown is put back; without one, Word's stays.
			oStandardBar.RowIndex = settings.getCommandBarRow(oStandardBar.RowIndex);
			oStandardBar.Top = settings.getCommandBarTop(oStandardBar.Top);
			oStandardBar.Left = settings.getCommandBarLeft(oStandardBar.Left);
			oStandardBar.Visible = true;
		}
	}
}
