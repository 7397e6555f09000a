/*
 * Shows one event record in a read-only dialog. The caller assigns mRow and then sets prpSetData
 * to fill the controls from that row. The dialog picks an alert or info icon, titles itself with
 * the singular event name, and reports itself as displayed (1) through cHashTables. It reports
 * itself as no longer displayed (0) when it closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace RenleVex
{	
	public partial class frmDisplayEvent : System.Windows.Forms.Form
	{
		private int mRecordId;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtEvent;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.TextBox txtDaysTil;
		private System.Windows.Forms.DateTimePicker dtpTime;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.PictureBox picAlert;
		private System.Windows.Forms.PictureBox picInfo;
		internal System.Data.DataRow mRow;
		private System.ComponentModel.Container components = null;

		public frmDisplayEvent()
		{
			InitializeComponent();
			// Both icons share one spot, so whichever SetData makes visible appears in the same
			// place.
			picInfo.Left = picAlert.Left;
			picInfo.Top = picAlert.Top;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}		

		public bool prpSetData
		{
			// The assigned value is ignored, and any assignment runs SetData, so mRow must be set
			// first.
			set {SetData();}
		}

		internal void SetWindowPlacement(int placeMent)
		{
			// Cascades stacked dialogs: for example, placeMent 3 shifts the form 30 pixels down
			// and right.
			this.Top += (placeMent * 10);
			this.Left += (placeMent * 10);
		}

		private void SetData()
		{
			try
			{
				// If any conversion here throws, the rest of the controls stay unset and
				// SetHashTableDisplay(1) is skipped. The exception is only written to the console.
				mRecordId = Convert.ToInt32(mRow["Bdays_Id"].ToString());
				txtName.Text = mRow["Bdays_Name"].ToString();
				dtpDate.Value = Convert.ToDateTime(mRow["Bdays_Date"]);
				dtpTime.Value = Convert.ToDateTime(mRow["Bdays_Time"]);
				txtDaysTil.Text = mRow["Bdays_DaysTil"].ToString();
				txtNotes.Text = mRow["Bdays_Notes"].ToString();
				int theDaysTil = Convert.ToInt32(mRow["Bdays_DaysTil"]);

				// Zero days left shows the alert icon, and any other count shows the info icon.
				if (theDaysTil == 0)
					picAlert.Visible = true;
				else
					picInfo.Visible = true;

				int EventId = Convert.ToInt32(mRow["Events_Id"]);
				string eventName = frmEvents.GetEventName(EventId);				
				txtEvent.Text = eventName;
				this.Text = GetSingularEventName(eventName) + " - " + frmMain.CS_APP_NAME;
				
				SetHashTableDisplay(1);				
			}
			catch(Exception exc)
			{
				Console.WriteLine(exc.Message);
			}
		}

		private string GetSingularEventName(string eventName)
		{
			// Matches case-insensitively, so "Holidays" gives the title "Holiday - " plus the
			// application name. Unknown names are returned unchanged.
			if (eventName.ToLower() == "birthdays")
				return "Birthday";
			else if (eventName.ToLower() == "anniversaries")
				return "Anniversary";
			else if (eventName.ToLower() == "holidays")
				return "Holiday";
			else if (eventName.ToLower() == "reminders")
				return "Reminder";
			else if (eventName.ToLower() == "events")
				return "Event";
			else
				return eventName;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmDisplayEvent_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clears the displayed flag that SetData set to 1.
			SetHashTableDisplay(0);
		}

		private void SetHashTableDisplay(int isDisplayed)
		{
			// A non-positive id only shows a message, and the setting call below still runs with
			// it.
			if(mRecordId <= 0) 
				System.Windows.Forms.MessageBox.Show("Record Id = 0");
			
			cHashTables clsHs = new cHashTables();
			clsHs.IsDisplayedSetting(mRecordId, isDisplayed);
		}
	}
}
