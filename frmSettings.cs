/*
 * A settings dialog that loads alarm and startup options from the registry through cLocalXP when
 * it is built, and writes them back when the user saves from the toolbar or the File menu. Ticking
 * or clearing the timer box while the form is shown raises OnMessage so the owner can react at
 * once. The File menu also opens the user events editor, copies the database file to a backup name
 * in the working directory, and restores the database from a chosen backup. After a restore, the
 * owner's grid (grdX with mSqlStatement) is handed back to cDataGridStyles and the hash tables are
 * refilled. The Help menu opens the help file, its index, the website and the about box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
 

namespace RenleVex
{
	//==============
	/// <summary>
	/// frmSettings.
	/// </summary>
	public class frmSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Listeners receive 1 when the timer box becomes checked and 0 when it is cleared.
		/// </summary>
		public delegate void Message( int TimerOn );
        /// <summary>
        /// Raised only from chkTimer_CheckedChanged, and only while the form is visible.
        /// </summary>
        public event Message     OnMessage;

		/// <summary>
		/// The owner must assign grdX and mSqlStatement before a database recovery, because
		/// recovery rebuilds that grid from them.
		/// </summary>
		internal System.Windows.Forms.DataGrid grdX;
		internal string mSqlStatement;

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkEventsAtStart;
		private System.Windows.Forms.NumericUpDown upDownAlertDays;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkTimer;
		private System.Windows.Forms.CheckBox chkAlarmSound;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpTimer;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private System.Windows.Forms.ToolBar tlBar1;
		private System.Windows.Forms.ImageList ils1;
		private System.Windows.Forms.ToolBarButton tlBarBtnSave;
		private System.Windows.Forms.ToolBarButton tlbBarX;
		private System.Windows.Forms.ToolBarButton tlbBar2;
		private System.Windows.Forms.ToolBarButton tlBarBtnClose;
		/// <summary>
		/// Placed at y 440 while the client area is 236 pixels high, so it is never seen but can
		/// still take focus.
		/// </summary>
		private System.Windows.Forms.CheckBox chkDummy;
		private System.Windows.Forms.Button btnEvent;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuClose;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuHelpContents;
		private System.Windows.Forms.MenuItem mnuHelpIndex;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuUserEvents;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnuWebsite;
		private System.Windows.Forms.MenuItem mnuBackupDB;
		private System.Windows.Forms.MenuItem mnuRecoverDB;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent has to run before GetRegSettings, because loading writes straight
		/// into the controls it creates.
		/// </summary>
		public frmSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Marks the current day on the calendar.
			this.monthCalendar1.TodayDate = System.DateTime.Now;
			this.Text = "Settings - " + frmMain.CS_APP_NAME;

			//Set/fill tblUserAlarmSettings with current settings
			GetRegSettings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the image list ils1, which was built with this.components, so
				// disposing it also frees the toolbar images.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettings));
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnEvent = new System.Windows.Forms.Button();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.dtpTimer = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.chkAlarmSound = new System.Windows.Forms.CheckBox();
			this.chkTimer = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.upDownAlertDays = new System.Windows.Forms.NumericUpDown();
			this.chkEventsAtStart = new System.Windows.Forms.CheckBox();
			this.tlBar1 = new System.Windows.Forms.ToolBar();
			this.tlBarBtnSave = new System.Windows.Forms.ToolBarButton();
			this.tlbBarX = new System.Windows.Forms.ToolBarButton();
			this.tlbBar2 = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnClose = new System.Windows.Forms.ToolBarButton();
			this.ils1 = new System.Windows.Forms.ImageList(this.components);
			this.chkDummy = new System.Windows.Forms.CheckBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuUserEvents = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuBackupDB = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuRecoverDB = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuHelpContents = new System.Windows.Forms.MenuItem();
			this.mnuHelpIndex = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuWebsite = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upDownAlertDays)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(8, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnEvent,
																					this.monthCalendar1,
																					this.dtpTimer,
																					this.label2,
																					this.chkAlarmSound,
																					this.chkTimer,
																					this.label1,
																					this.upDownAlertDays,
																					this.chkEventsAtStart});
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 184);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// btnEvent
			// 
			this.btnEvent.Location = new System.Drawing.Point(8, 139);
			this.btnEvent.Name = "btnEvent";
			this.btnEvent.Size = new System.Drawing.Size(128, 32);
			this.btnEvent.TabIndex = 13;
			this.btnEvent.Text = "Edit Events";
			this.btnEvent.Click += new System.EventHandler(this.btnEvent_Click);
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = new System.Drawing.Point(216, 14);
			this.monthCalendar1.MaxDate = new System.DateTime(2200, 12, 31, 0, 0, 0, 0);
			this.monthCalendar1.MinDate = new System.DateTime(1899, 1, 1, 0, 0, 0, 0);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 12;
			// 
			// dtpTimer
			// 
			this.dtpTimer.CustomFormat = "";
			this.dtpTimer.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTimer.Location = new System.Drawing.Point(104, 16);
			this.dtpTimer.Name = "dtpTimer";
			this.dtpTimer.Size = new System.Drawing.Size(104, 20);
			this.dtpTimer.TabIndex = 10;
			this.dtpTimer.Value = new System.DateTime(2002, 11, 27, 6, 0, 0, 0);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Default alarm time:";
			// 
			// chkAlarmSound
			// 
			this.chkAlarmSound.Location = new System.Drawing.Point(8, 120);
			this.chkAlarmSound.Name = "chkAlarmSound";
			this.chkAlarmSound.Size = new System.Drawing.Size(136, 16);
			this.chkAlarmSound.TabIndex = 8;
			this.chkAlarmSound.Text = "Use Alarm sound";
			this.chkAlarmSound.Visible = false;
			// 
			// chkTimer
			// 
			this.chkTimer.Location = new System.Drawing.Point(8, 72);
			this.chkTimer.Name = "chkTimer";
			this.chkTimer.Size = new System.Drawing.Size(72, 16);
			this.chkTimer.TabIndex = 7;
			this.chkTimer.Text = "Timer ON";
			this.chkTimer.CheckedChanged += new System.EventHandler(this.chkTimer_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Default alert days:";
			// 
			// upDownAlertDays
			// 
			this.upDownAlertDays.Location = new System.Drawing.Point(104, 47);
			this.upDownAlertDays.Maximum = new System.Decimal(new int[] {
																			30,
																			0,
																			0,
																			0});
			this.upDownAlertDays.Name = "upDownAlertDays";
			this.upDownAlertDays.Size = new System.Drawing.Size(48, 20);
			this.upDownAlertDays.TabIndex = 5;
			this.upDownAlertDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.upDownAlertDays.Value = new System.Decimal(new int[] {
																		  7,
																		  0,
																		  0,
																		  0});
			// 
			// chkEventsAtStart
			// 
			this.chkEventsAtStart.Location = new System.Drawing.Point(8, 96);
			this.chkEventsAtStart.Name = "chkEventsAtStart";
			this.chkEventsAtStart.Size = new System.Drawing.Size(128, 16);
			this.chkEventsAtStart.TabIndex = 3;
			this.chkEventsAtStart.Text = "Show events at start";
			// 
			// tlBar1
			// 
			this.tlBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					  this.tlBarBtnSave,
																					  this.tlbBarX,
																					  this.tlbBar2,
																					  this.tlBarBtnClose});
			this.tlBar1.ButtonSize = new System.Drawing.Size(32, 32);
			this.tlBar1.DropDownArrows = true;
			this.tlBar1.ImageList = this.ils1;
			this.tlBar1.Name = "tlBar1";
			this.tlBar1.ShowToolTips = true;
			this.tlBar1.Size = new System.Drawing.Size(438, 41);
			this.tlBar1.TabIndex = 6;
			this.tlBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlBar1_ButtonClick);
			// 
			// tlBarBtnSave
			// 
			this.tlBarBtnSave.ImageIndex = 0;
			// 
			// tlbBarX
			// 
			this.tlbBarX.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbBar2
			// 
			this.tlbBar2.ImageIndex = 1;
			this.tlbBar2.Visible = false;
			// 
			// tlBarBtnClose
			// 
			this.tlBarBtnClose.ImageIndex = 2;
			this.tlBarBtnClose.Visible = false;
			// 
			// ils1
			// 
			this.ils1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ils1.ImageSize = new System.Drawing.Size(32, 32);
			this.ils1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ils1.ImageStream")));
			this.ils1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// chkDummy
			// 
			this.chkDummy.Location = new System.Drawing.Point(88, 440);
			this.chkDummy.Name = "chkDummy";
			this.chkDummy.Size = new System.Drawing.Size(88, 16);
			this.chkDummy.TabIndex = 7;
			this.chkDummy.Text = "checkBox2";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.menuItem1});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuSave,
																					this.menuItem3,
																					this.mnuUserEvents,
																					this.menuItem4,
																					this.mnuBackupDB,
																					this.menuItem9,
																					this.mnuRecoverDB,
																					this.menuItem11,
																					this.mnuClose});
			this.mnuFile.Text = "File";
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 0;
			this.mnuSave.Text = "&Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// mnuUserEvents
			// 
			this.mnuUserEvents.Index = 2;
			this.mnuUserEvents.Text = "Edit &User Events";
			this.mnuUserEvents.Click += new System.EventHandler(this.mnuUserEvents_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// mnuBackupDB
			// 
			this.mnuBackupDB.Index = 4;
			this.mnuBackupDB.Text = "Backup database";
			this.mnuBackupDB.Click += new System.EventHandler(this.mnuBackupDB_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 5;
			this.menuItem9.Text = "-";
			// 
			// mnuRecoverDB
			// 
			this.mnuRecoverDB.Index = 6;
			this.mnuRecoverDB.Text = "Recover Database";
			this.mnuRecoverDB.Click += new System.EventHandler(this.mnuRecoverDB_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 7;
			this.menuItem11.Text = "-";
			// 
			// mnuClose
			// 
			this.mnuClose.Index = 8;
			this.mnuClose.Text = "&Close";
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuHelpContents,
																					  this.mnuHelpIndex,
																					  this.menuItem5,
																					  this.mnuWebsite,
																					  this.menuItem7,
																					  this.mnuAbout});
			this.menuItem1.Text = "&Help";
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.Index = 0;
			this.mnuHelpContents.Text = "&Contents";
			this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
			// 
			// mnuHelpIndex
			// 
			this.mnuHelpIndex.Index = 1;
			this.mnuHelpIndex.Text = "&Index";
			this.mnuHelpIndex.Click += new System.EventHandler(this.mnuHelpIndex_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// mnuWebsite
			// 
			this.mnuWebsite.Index = 3;
			this.mnuWebsite.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuWebsite.Text = "ZenneNia Website";
			this.mnuWebsite.Click += new System.EventHandler(this.mnuWebsite_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 5;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// frmSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(438, 236);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.chkDummy,
																		  this.tlBar1,
																		  this.groupBox1,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.upDownAlertDays)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		//==================================
		private void btnCancel_Click( object sender, System.EventArgs e)
		{
			// btnCancel is also the form's CancelButton, so Escape ends up here too, and nothing
			// is saved.
			Close();
		}

		//===================================
		/// <summary>
		/// tlBar1_ButtonClick.
		/// </summary>
		private void tlBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Button positions are 0 save, 1 separator, 2 and 3 hidden buttons. Reordering the
			// buttons changes which case runs.
			switch(this.tlBar1.Buttons.IndexOf(e.Button))
			{
				case 0:
					// Moving focus to the check box off the client area commits any number or time
					// still being typed, before the values are read.
					this.chkDummy.Focus();
					SaveRegSettings();

					break;
				
				case 2:

					break;

				case 3:
					// Closes without saving.
					this.Close();
					break;

			}

		}

		//==============================
		/// <summary>
		/// SaveRegSeeings.
		/// </summary>
		private void SaveRegSettings()
		{
			
			// Values stay as strings; the flags are stored as "1" or "0".
			if(this.upDownAlertDays.Value > 30) this.upDownAlertDays.Value = 7;

			string CHECK_TIMER = "";
			if(this.chkTimer.Checked) CHECK_TIMER = "1"; else CHECK_TIMER = "0";

			string CHECK_ALARM = "";
			// chkAlarmSound is hidden, but its state is still written here and read back on load.
			if(this.chkAlarmSound.Checked) CHECK_ALARM = "1"; else CHECK_ALARM = "0";

			string EVENTSATSTART = "";
			if(this.chkEventsAtStart.Checked) EVENTSATSTART = "1"; else EVENTSATSTART = "0";

			// The value is a whole decimal, so 7 becomes "7", which Convert.ToInt32 turns back
			// into 7 on load.
			string ALERTDAYS = this.upDownAlertDays.Value.ToString();
			// This is the culture's short time format. GetRegSettings reads it back with
			// Convert.ToDateTime in the same culture, which dates it today.
			string ALARM_TIME = this.dtpTimer.Value.ToShortTimeString(); 

			cLocalXP myXP = new cLocalXP();

			// The five names written here are the same five that GetRegSettings reads, so a rename
			// must be made in both places.
			myXP.WriteRegistryInfo(frmMain.CS_APP_NAME, "AlertDays", ALERTDAYS);
			myXP.WriteRegistryInfo(frmMain.CS_APP_NAME, "AlarmTime", ALARM_TIME);
			// Keeps the main form's copy of the alarm time in step with the registry.
			frmMain.mAlarmTime = ALARM_TIME;
			// Saving the timer flag raises no message of its own; OnMessage was already raised
			// when the box changed.
			myXP.WriteRegistryInfo(frmMain.CS_APP_NAME, "TimerOn", CHECK_TIMER);
			myXP.WriteRegistryInfo(frmMain.CS_APP_NAME, "AlarmSound", CHECK_ALARM);
			myXP.WriteRegistryInfo(frmMain.CS_APP_NAME, "EventsAtStart", EVENTSATSTART);

		}

		//===============================
		/// <summary>
		/// GetRegSettings.
		/// </summary>
		private void GetRegSettings()
		{
			// Each value comes back as a string, and the flags are compared with "1" below.
			cLocalXP myXP = new cLocalXP();
			string TIMER_ON = myXP.GetRegistryInfo(frmMain.CS_APP_NAME, "TimerOn");
			string ALARM_SOUND = myXP.GetRegistryInfo(frmMain.CS_APP_NAME, "AlarmSound");
			string EVENTSATSTART = myXP.GetRegistryInfo(frmMain.CS_APP_NAME, "EventsAtStart");
			string ALERTDAYS = myXP.GetRegistryInfo(frmMain.CS_APP_NAME, "AlertDays");
			string ALARM_TIME = myXP.GetRegistryInfo(frmMain.CS_APP_NAME, "AlarmTime");

			// Setting a control outside its range (alert days outside 0 to 30) or failing a
			// conversion throws here. The remaining steps are then skipped and keep their designer
			// defaults of 7 days and 06:00.
			try
			{
				// Check boxes are only ever set, never cleared, so a missing value leaves them
				// unchecked. Setting chkTimer raises chkTimer_CheckedChanged.
				if(TIMER_ON == "1") this.chkTimer.Checked = true;

				if(ALARM_SOUND == "1") this.chkAlarmSound.Checked = true;

				if(EVENTSATSTART == "1") this.chkEventsAtStart.Checked = true;

				// For example, "12" sets 12 days, but a stored "45" is above the maximum of 30 and
				// throws, so the alarm time below is never loaded.
				this.upDownAlertDays.Value = Convert.ToInt32(ALERTDAYS);
						
				this.dtpTimer.Value = Convert.ToDateTime(ALARM_TIME);

			}
			catch(Exception ex) //just can't find data in registry
			{
				 // The error text goes only to the console, and the user is not told.
				 Console.WriteLine(ex.Message );
			}
							
		}

		//===============================
		/// <summary>
		/// chkTimer_CheckedChanged.
		/// </summary>
        private void chkTimer_CheckedChanged( object sender, System.EventArgs e )
        {
            int val;
            if ( chkTimer.Checked )
            {
                val = 1;		// Say it's checked
            }
            else
            {
                val = 0;		// Say it's unchecked
            }
			// The form is not visible while the constructor loads settings, so loading raises no
			// message. Once shown, a subscriber must be attached, or Invoke throws.
			if(this.Visible)
				OnMessage.Invoke( val );
        }

		//================================
		/// <summary>
		/// btnEvent_Click. QuickEditor
		/// </summary>
		private void btnEvent_Click(object sender, System.EventArgs e)
		{
			// The editor is shown modally and disposed once it closes, because a form shown with
			// ShowDialog is not disposed when it closes.
			frmUserEvents f = new frmUserEvents();
			f.ShowDialog();
			f.Dispose();
		}

		//=================================
		/// <summary>
		/// mnuSave_Click.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// Focus change commits pending edits, as on the toolbar save.
			this.chkDummy.Focus();
			// Saves exactly as toolbar button 0 does.
			SaveRegSettings();
		}

		//=========================
		/// <summary>
		/// mnuClose_Click.
		/// </summary>
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//====================================
		/// <summary>
		/// mnuBackupDB_Click.
		/// </summary>
		private void mnuBackupDB_Click(object sender, System.EventArgs e)
		{
			//copy the database
			BackUpDB();
		}

		//========================
		/// <summary>
		/// BackupDb.
		/// </summary>
		private void BackUpDB()
		{

			// Both paths depend on the current working directory, so it must point at the database
			// folder.
			string myCurrDir = Directory.GetCurrentDirectory();
			// The live file is working directory + "\" + CS_DATABASE, and the backup sits next to
			// it under CS_DATABASE_BACKUP.
			string myDataSrc = myCurrDir + "\\" + frmMain.CS_DATABASE;
			string myDestBak = myCurrDir + "\\" + frmMain.CS_DATABASE_BACKUP;

			cMessages myMess = new cMessages();
			FileInfo theFile = new FileInfo(myDataSrc);
			// A missing database shows the same NoDatabaseBackup message as a failed copy.
			if(theFile.Exists)
			{
				try
				{
					// Overwrites any earlier backup.
					theFile.CopyTo(myDestBak, true);
				}
				catch(Exception)
				{
					// Any copy error, such as the file being locked, ends here with the failure
					// message.
					myMess.NoDatabaseBackup();
					return;
				}

				
			}
			else
			{
				myMess.NoDatabaseBackup();
				return;
			}

			// The success message needs the backup file to exist after the copy; if it doesn't,
			// nothing is shown.
			FileInfo theFile2 = new FileInfo(myDestBak);
			if(theFile2.Exists)
			{
				myMess.DbBackupSuccessful(myDestBak);
			}

		}

		//==========================
		/// <summary>
		/// mnuRecoverDB_Click.
		/// </summary>
		private void mnuRecoverDB_Click(object sender, System.EventArgs e)
		{
			// All three steps run even when the user declines or cancels the recovery.
			RecoverDatabase();
			// Passes the owner's grdX and mSqlStatement on, so both must be set before this menu
			// is used.
			RefreshHauptGrid();
			cHashTables myHT = new cHashTables();
			// Refills the hash tables from the database as it now stands.
			myHT.FillHashTable();
		}

		//==========================
		/// <summary>
		/// RecoverDataBase.
		/// </summary>
		private void RecoverDatabase()
		{

			cMessages myMess = new cMessages();

			//Let user know what's going on [Are you sure?]
			DialogResult myRes;
			// Asks for confirmation before anything is touched.
			myRes = myMess.RecoverDatabase();
			// Only No stops here; any other answer carries on.
			if(myRes == DialogResult.No ) return;

			//Get the file to be copied and it's target
			//1. Set up target
			string myCurrDir = Directory.GetCurrentDirectory();
			// The target is the live database in the working directory, the same path BackUpDB
			// copies from.
			string myDataSrc = myCurrDir + "\\" + frmMain.CS_DATABASE;


			// The dialog lists only files with exactly this name.
			this.openFileDialog1.Filter = "(" + frmMain.CS_DATABASE_BACKUP + ")|" + frmMain.CS_DATABASE_BACKUP;
			// A cancelled file dialog returns quietly, with no message.
			if(this.openFileDialog1.ShowDialog() != DialogResult.OK) return;
			
			// The chosen file may lie in any folder; only its name is fixed by the filter.
			string myFileToCopy = this.openFileDialog1.FileName;

			//Do the copy operation
			FileInfo theFile = new FileInfo(myFileToCopy);
			// A file chosen but missing gets the same NoDatabaseRecovery message as a failed copy.
			if(theFile.Exists)
			{
				try
				{
					// Replaces the live database file in place.
					theFile.CopyTo(myDataSrc, true);
				}
				catch(Exception)
				{
					myMess.NoDatabaseRecovery();
					return;
				}

				
			}
			else
			{
				myMess.NoDatabaseRecovery();
				return;
			}

			//Do we need to inform that it was successful?
			FileInfo theFile2 = new FileInfo(myDataSrc);
			// Success is reported only if the database path exists after the copy.
			if(theFile2.Exists)
			{
				myMess.DbRecoverySuccessful();
			}


		}

		//==================================
		private void RefreshHauptGrid()
		{
			// Rebuilds the grid from the owner's query.
			cDataGridStyles myGS = new cDataGridStyles();
			// Hands the grid and query to cDataGridStyles through its two properties; no other
			// call is made here.
			myGS.prpGrid = this.grdX;
			myGS.prpGridEvents = mSqlStatement;
			
		}

		//=====================================
		/// <summary>
		/// mnuHelpContents_Click.
		/// </summary>
		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			// Opens the help file named by CS_HELP_FILES with this form as its parent.
			Help.ShowHelp(this, frmMain.CS_HELP_FILES);
		}

		//===================================
		/// <summary>
		/// mnuHelpIndex_Click.
		/// </summary>
		private void mnuHelpIndex_Click(object sender, System.EventArgs e)
		{
			// Opens the index of the same help file.
			Help.ShowHelpIndex(this, frmMain.CS_HELP_FILES);
		}

		//===========================
		private void mnuUserEvents_Click(object sender, System.EventArgs e)
		{
			// Does the same as btnEvent_Click.
			frmUserEvents f = new frmUserEvents();
			f.ShowDialog();
			f.Dispose();
		}

		//================================
		/// <summary>
		/// mnuWebsite_Click.
		/// </summary>
		private void mnuWebsite_Click(object sender, System.EventArgs e)
		{
			cPS myPs = new cPS();
			// cPS does the work of opening the website.
			myPs.ConnectToWebsite();
		}

		//================================
		/// <summary>
		/// mnuAbout_Click.
		/// </summary>
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout f = new frmAbout();
			// Shows the about box modally over this form.
			f.ShowDialog();
		}

	}//END CLASS DEFINITION frmSettings
}//END NAMESPACE RenleVex
