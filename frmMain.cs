using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenleVex
{
	/// <summary>
	/// The main window: the events grid, the tree of event types, and the timer that refreshes the
	/// days-til and raises the alarm.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		public const string CS_APP_NAME = "RenleVex";
		public const string CS_DATABASE = "Organizer.mdb";
		public const string CS_DATABASE_BACKUP = "OrganizerBackup.mdb";
		public const string CS_HELP_FILES = "PSDates.chm";
		/// <summary>
		/// The program folder, set before any data class is made; the connection string is built
		/// from it.
		/// </summary>
		public static string gAccessConnect = "";
		/// <summary>
		/// The alarm time as a short time string, read from the registry at start and kept in step
		/// by frmSettings.
		/// </summary>
		public static string mAlarmTime = "";

		private string mSqlStatement = "SELECT Bdays.Bdays_Id, Bdays.Bdays_Name, Events.Events_EventName, "
			+ "Bdays.Bdays_DaysTil, Bdays.Bdays_Date, Bdays.Bdays_Time "
			+ "FROM Bdays INNER JOIN Events ON Bdays.Events_Id = Events.Events_Id "
			+ "ORDER BY Bdays.Bdays_DaysTil";
		private bool mTimerOn;
		// Date and time of the last alarm, so it goes off once at the alarm time.
		private string mLastAlarm = "";

		private System.Windows.Forms.DataGrid grdX;
		private System.Windows.Forms.TreeView tvwX;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Timer tmrX;
		private System.Windows.Forms.MainMenu mnu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuNew;
		private System.Windows.Forms.MenuItem mnuEditEvent;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuComingEvents;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuContents;
		private System.Windows.Forms.MenuItem mnuIndex;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuWebsite;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.ComponentModel.IContainer components;

		public frmMain()
		{
			InitializeComponent();
			this.Text = CS_APP_NAME;
			InitForm();
		}
		private void InitForm()
		{
			RefreshMainGrid();
			cHashTables clsHashTables = new cHashTables();
			clsHashTables.FillTreeView(tvwX);
			cPS clsPS = new cPS();
			mTimerOn = clsPS.GetRegistrySettings("TimerOn") == "1";
			tmrX.Enabled = true;
		}

		/// <summary>
		/// The application's entry point.
		/// </summary>
		[STAThread]
		static void Main()
		{
			if(StartUp() == false)return;
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Shows the splash while the database is checked and the cache is built. False when there
		/// is no database; the user has then been told and the program closes.
		/// </summary>
		internal static bool StartUp()
		{
			cPS clsPS = new cPS();
			gAccessConnect = clsPS.GetAppPath();
			frmSplash frmSplashX = new frmSplash();
			frmSplashX.Show();
			Application.DoEvents();
			cOleDbDataAccess clsDB = new cOleDbDataAccess();
			if(clsDB.ConnectionTestAccess() == false)
			{
				frmSplashX.Close();
				return false;
			}
			clsDB.NonReoccurringDates();
			cHashTables clsHashTables = new cHashTables();
			clsHashTables.FillHashTable();
			clsHashTables.RefreshDaysTil();
			clsHashTables.SaveDaysTil();
			mAlarmTime = clsPS.GetRegistrySettings("AlarmTime");
			frmSplashX.Close();
			return true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grdX = new System.Windows.Forms.DataGrid();
			this.tvwX = new System.Windows.Forms.TreeView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tmrX = new System.Windows.Forms.Timer(this.components);
			this.mnu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.mnuEditEvent = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuComingEvents = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuContents = new System.Windows.Forms.MenuItem();
			this.mnuIndex = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuWebsite = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.grdX)).BeginInit();
			this.SuspendLayout();
			// 
			// grdX
			// 
			this.grdX.CaptionText = "Events";
			this.grdX.DataMember = "";
			this.grdX.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdX.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdX.Location = new System.Drawing.Point(203, 0);
			this.grdX.Name = "grdX";
			this.grdX.Size = new System.Drawing.Size(453, 353);
			this.grdX.TabIndex = 0;
			this.grdX.DoubleClick += new System.EventHandler(this.grdX_DoubleClick);
			// 
			// tvwX
			// 
			this.tvwX.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvwX.ImageIndex = -1;
			this.tvwX.Location = new System.Drawing.Point(0, 0);
			this.tvwX.Name = "tvwX";
			this.tvwX.SelectedImageIndex = -1;
			this.tvwX.Size = new System.Drawing.Size(200, 353);
			this.tvwX.TabIndex = 1;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 353);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// tmrX
			// 
			this.tmrX.Interval = 30000;
			this.tmrX.Tick += new System.EventHandler(this.tmrX_Tick);
			// 
			// mnu1
			// 
			this.mnu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mnuFile,
																				 this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNew,
																					this.mnuEditEvent,
																					this.menuItem3,
																					this.mnuComingEvents,
																					this.mnuSettings,
																					this.menuItem6,
																					this.mnuExit});
			this.mnuFile.Text = "&File";
			// 
			// mnuNew
			// 
			this.mnuNew.Index = 0;
			this.mnuNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnuNew.Text = "&New Event";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// mnuEditEvent
			// 
			this.mnuEditEvent.Index = 1;
			this.mnuEditEvent.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.mnuEditEvent.Text = "&Edit Event";
			this.mnuEditEvent.Click += new System.EventHandler(this.mnuEditEvent_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// mnuComingEvents
			// 
			this.mnuComingEvents.Index = 3;
			this.mnuComingEvents.Text = "&Coming Events";
			this.mnuComingEvents.Click += new System.EventHandler(this.mnuComingEvents_Click);
			// 
			// mnuSettings
			// 
			this.mnuSettings.Index = 4;
			this.mnuSettings.Text = "&Settings";
			this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 6;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 1;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuContents,
																					this.mnuIndex,
																					this.menuItem11,
																					this.mnuWebsite,
																					this.menuItem13,
																					this.mnuAbout});
			this.mnuHelp.Text = "&Help";
			// 
			// mnuContents
			// 
			this.mnuContents.Index = 0;
			this.mnuContents.Text = "&Contents";
			this.mnuContents.Click += new System.EventHandler(this.mnuContents_Click);
			// 
			// mnuIndex
			// 
			this.mnuIndex.Index = 1;
			this.mnuIndex.Text = "&Index";
			this.mnuIndex.Click += new System.EventHandler(this.mnuIndex_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 2;
			this.menuItem11.Text = "-";
			// 
			// mnuWebsite
			// 
			this.mnuWebsite.Index = 3;
			this.mnuWebsite.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuWebsite.Text = "ZenneNia Website";
			this.mnuWebsite.Click += new System.EventHandler(this.mnuWebsite_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 4;
			this.menuItem13.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 5;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(656, 353);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grdX,
																		  this.splitter1,
																		  this.tvwX});
			this.Menu = this.mnu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RenleVex";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdX)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			cPS clsPS = new cPS();
			if(clsPS.GetRegistrySettings("EventsAtStart") == "1")
			{
				cEvents clsEvents = new cEvents();
				clsEvents.ShowComingEvents();
			}
		}

		internal void RefreshMainGrid()
		{
			cDataGridStyles clsGS = new cDataGridStyles();
			clsGS.prpGrid = grdX;
			clsGS.prpGridEvents = mSqlStatement;
		}

		/// <summary>
		/// Opens frmEvents with this window's grid and query, so its Save and Delete refresh the
		/// grid; an id above 0 loads that event. The tree follows when it closes.
		/// </summary>
		private void ShowEvents(int bdaysId)
		{
			frmEvents frmEventsX = new frmEvents();
			frmEventsX.grdX = this.grdX;
			frmEventsX.sqlStatement = mSqlStatement;
			if(bdaysId > 0)frmEventsX.SetData(bdaysId);
			frmEventsX.ShowDialog();
			cHashTables clsHashTables = new cHashTables();
			clsHashTables.FillTreeView(tvwX);
		}

		/// <summary>
		/// Opens the event in the grid's current row, read from the hidden Id column; nothing
		/// when the grid has no rows.
		/// </summary>
		private void ShowCurrentEvent()
		{
			if(this.BindingContext[grdX.DataSource, grdX.DataMember].Count == 0)return;
			int bdaysId = System.Convert.ToInt32(grdX[grdX.CurrentRowIndex, 0]);
			if(bdaysId > 0)ShowEvents(bdaysId);
		}

		private void grdX_DoubleClick(object sender, System.EventArgs e)
		{
			ShowCurrentEvent();
		}

		private void mnuEditEvent_Click(object sender, System.EventArgs e)
		{
			ShowCurrentEvent();
		}

		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			ShowEvents(-1);
		}

		private void mnuComingEvents_Click(object sender, System.EventArgs e)
		{
			cEvents clsEvents = new cEvents();
			clsEvents.ShowComingEvents();
		}

		private void mnuSettings_Click(object sender, System.EventArgs e)
		{
			frmSettings frmSettingsX = new frmSettings();
			frmSettingsX.grdX = this.grdX;
			frmSettingsX.mSqlStatement = mSqlStatement;
			frmSettingsX.OnMessage += new frmSettings.Message(this.frmSettingsX_OnMessage);
			frmSettingsX.ShowDialog();
			// A recovered database brings other events.
			cHashTables clsHashTables = new cHashTables();
			clsHashTables.FillTreeView(tvwX);
		}

		/// <summary>
		/// Timer ON (1) or OFF (0) in frmSettings starts or stops the alarm.
		/// </summary>
		private void frmSettingsX_OnMessage(int TimerOn)
		{
			mTimerOn = TimerOn == 1;
		}

		/// <summary>
		/// Recalculates and saves the days-til of the entries that are not on display, then shows
		/// the coming events once when the alarm time comes and the alarm is on.
		/// </summary>
		private void tmrX_Tick(object sender, System.EventArgs e)
		{
			cHashTables clsHashTables = new cHashTables();
			foreach(object oKey in clsHashTables.prpTable.Keys)
			{
				int keyId = System.Convert.ToInt32(oKey);
				if(clsHashTables.IsEventDisplayed(keyId) == false)
				{
					clsHashTables.RefreshDaysTil(keyId);
					clsHashTables.SaveDaysTil(keyId);
				}
			}
			System.DateTime now = System.DateTime.Now;
			string strNow = now.ToShortDateString() + " " + now.ToShortTimeString();
			if(mTimerOn == true && now.ToShortTimeString() == mAlarmTime && strNow != mLastAlarm)
			{
				mLastAlarm = strNow;
				cEvents clsEvents = new cEvents();
				clsEvents.ShowComingEvents();
			}
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			cMessages clsMessages = new cMessages();
			if(clsMessages.prpCloseApp == DialogResult.No)e.Cancel = true;
		}

		private void mnuContents_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, CS_HELP_FILES);
		}

		private void mnuIndex_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(this, CS_HELP_FILES);
		}

		private void mnuWebsite_Click(object sender, System.EventArgs e)
		{
			cPS clsPS = new cPS();
			clsPS.ConnectToWebsite();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frmAboutX = new frmAbout();
			frmAboutX.ShowDialog();
		}
	}
}
