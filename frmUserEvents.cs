/*
 * Manages the Events table from a dialog. User events (Events_PSDefault 0) load into lvw1 and
 * system events (1) into lvw2. Picking a user event copies its name into txtUserEvent and looks up
 * its id. Saving then runs an UPDATE when mUserEventId is positive and an INSERT otherwise. Delete
 * goes ahead only when no Bdays row refers to the name. Toolbar buttons and menu items call the
 * same DataNew, DataSave, DataDelete, DataRefresh and CloseForm methods, which share mUserEventId
 * and blnDataChanged.
 */
namespace RenleVex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// This dialog lets users add, rename and delete their own event types, and shows the system
	/// types read-only.
	/// </summary>
	public class frmUserEvents : System.Windows.Forms.Form
	{
		/// <summary>
		/// Status-bar texts; the two mode strings tell the user whether a save will insert or
		/// update.
		/// </summary>
		private const string CS_ADD_NEW	= "Add New Mode" ;		
		private const string CS_EDIT = "Edit Mode" ;
		private const string CS_EMPTY  = "" ;
		private const string CS_DATA_SAVED = "Data has been successfully saved" ;
		private const string CS_NO_SAVE = "Unable to save the data" ;
		private const string CS_DATA_DELETED = "Data successfully deleted" ;
		private const string CS_NO_DELETE = "Unable to delete data" ;
		/// <summary>
		/// These are instance fields rather than constants, but they are used the same way, as
		/// fixed status and count texts.
		/// </summary>
		private string CS_USER_EVENTS = " User Events listed " ;
		private string CS_YOU_HAVE = "You have " ;
		private string CS_NEED_EVENT = "You have to enter an event name before continuing." ;
		/// <summary>
		/// Events_Id of the user event being edited. A value of zero or below means the text box
		/// holds a new name, so DataSave inserts.
		/// </summary>
		private int mUserEventId ;
		/// <summary>
		/// Set by every text change, including ones made in code. DataNew and CloseForm check it to
		/// offer a save; save, delete, refresh, new and display clear it.
		/// </summary>
		private bool blnDataChanged ;
		private System.Windows.Forms.ImageList ils1;
		private System.Windows.Forms.ToolBar tlBar1;
		private System.Windows.Forms.ToolBarButton tlBarBtnNew;
		private System.Windows.Forms.ToolBarButton tlBarBtnSave;
		private System.Windows.Forms.ToolBarButton tlBarBtnDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tlBarBtnRefresh;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tlBarBtnHelp;
		private System.Windows.Forms.ToolBarButton tlBarBtnClose;
		private System.Windows.Forms.StatusBar statBar1;
		private System.Windows.Forms.StatusBarPanel statBarPanel1;
		private System.Windows.Forms.ListView lvw1;
		private System.Windows.Forms.Button btn1;
		private System.Windows.Forms.ColumnHeader colHeader1;
		private System.Windows.Forms.TextBox txtUserEvent;
		private System.Windows.Forms.ListView lvw2;
		private System.Windows.Forms.ColumnHeader colHeader2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuRefresh;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuNew;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuClose;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuContents;
		private System.Windows.Forms.MenuItem mnuIndex;
		private System.Windows.Forms.MenuItem mnuWebsite;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components;

		public frmUserEvents()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This replaces the caption set by InitializeComponent, so it must come after that
			// call.
			this.Text = "User Events - " + frmMain.CS_APP_NAME;
			// The lists are filled here rather than in the empty Load handler, so they are
			// populated before the form is first shown.
			FillUserEvents();
			FillSystemEvents();
			// This overwrites the count message that FillUserEvents just wrote.
			statBarPanel1.Text = CS_ADD_NEW ;
			// Starts in add-new mode, so a first save inserts.
			mUserEventId = -1;
		}

		/// <summary>
		/// Disposing the designer container also releases ils1, which was created inside it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The order of tlBar1.Buttons set here fixes the indexes that tlBar1_ButtonClick switches
		/// on. MaxLength 35 caps the length of event names typed into txtUserEvent.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUserEvents));
			this.ils1 = new System.Windows.Forms.ImageList(this.components);
			this.tlBar1 = new System.Windows.Forms.ToolBar();
			this.tlBarBtnNew = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnSave = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnRefresh = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnHelp = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnClose = new System.Windows.Forms.ToolBarButton();
			this.statBar1 = new System.Windows.Forms.StatusBar();
			this.statBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.lvw1 = new System.Windows.Forms.ListView();
			this.colHeader1 = new System.Windows.Forms.ColumnHeader();
			this.txtUserEvent = new System.Windows.Forms.TextBox();
			this.btn1 = new System.Windows.Forms.Button();
			this.lvw2 = new System.Windows.Forms.ListView();
			this.colHeader2 = new System.Windows.Forms.ColumnHeader();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuRefresh = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuContents = new System.Windows.Forms.MenuItem();
			this.mnuIndex = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnuWebsite = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.statBarPanel1)).BeginInit();
			this.SuspendLayout();
			// 
			// ils1
			// 
			this.ils1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ils1.ImageSize = new System.Drawing.Size(32, 32);
			this.ils1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ils1.ImageStream")));
			this.ils1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tlBar1
			// 
			this.tlBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					  this.tlBarBtnNew,
																					  this.tlBarBtnSave,
																					  this.tlBarBtnDelete,
																					  this.toolBarButton4,
																					  this.tlBarBtnRefresh,
																					  this.tlBarBtnHelp,
																					  this.toolBarButton7,
																					  this.tlBarBtnClose});
			this.tlBar1.DropDownArrows = true;
			this.tlBar1.ImageList = this.ils1;
			this.tlBar1.Name = "tlBar1";
			this.tlBar1.ShowToolTips = true;
			this.tlBar1.Size = new System.Drawing.Size(390, 41);
			this.tlBar1.TabIndex = 3;
			this.tlBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlBar1_ButtonClick);
			// 
			// tlBarBtnNew
			// 
			this.tlBarBtnNew.ImageIndex = 0;
			this.tlBarBtnNew.ToolTipText = "Add New";
			// 
			// tlBarBtnSave
			// 
			this.tlBarBtnSave.ImageIndex = 1;
			this.tlBarBtnSave.ToolTipText = "Save";
			// 
			// tlBarBtnDelete
			// 
			this.tlBarBtnDelete.ImageIndex = 2;
			this.tlBarBtnDelete.ToolTipText = "Delete";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlBarBtnRefresh
			// 
			this.tlBarBtnRefresh.ImageIndex = 6;
			this.tlBarBtnRefresh.ToolTipText = "Refresh";
			// 
			// tlBarBtnHelp
			// 
			this.tlBarBtnHelp.ImageIndex = 4;
			this.tlBarBtnHelp.ToolTipText = "Help";
			this.tlBarBtnHelp.Visible = false;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton7.Visible = false;
			// 
			// tlBarBtnClose
			// 
			this.tlBarBtnClose.ImageIndex = 5;
			this.tlBarBtnClose.ToolTipText = "Close";
			this.tlBarBtnClose.Visible = false;
			// 
			// statBar1
			// 
			this.statBar1.Location = new System.Drawing.Point(0, 213);
			this.statBar1.Name = "statBar1";
			this.statBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						this.statBarPanel1});
			this.statBar1.ShowPanels = true;
			this.statBar1.Size = new System.Drawing.Size(390, 23);
			this.statBar1.TabIndex = 4;
			// 
			// statBarPanel1
			// 
			this.statBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statBarPanel1.Width = 374;
			// 
			// lvw1
			// 
			this.lvw1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				   this.colHeader1});
			this.lvw1.GridLines = true;
			this.lvw1.Location = new System.Drawing.Point(8, 55);
			this.lvw1.MultiSelect = false;
			this.lvw1.Name = "lvw1";
			this.lvw1.Size = new System.Drawing.Size(112, 152);
			this.lvw1.TabIndex = 5;
			this.lvw1.View = System.Windows.Forms.View.Details;
			this.lvw1.DoubleClick += new System.EventHandler(this.lvw1_DoubleClick);
			// 
			// colHeader1
			// 
			this.colHeader1.Text = "User Events";
			this.colHeader1.Width = 103;
			// 
			// txtUserEvent
			// 
			this.txtUserEvent.Location = new System.Drawing.Point(192, 55);
			this.txtUserEvent.MaxLength = 35;
			this.txtUserEvent.Name = "txtUserEvent";
			this.txtUserEvent.Size = new System.Drawing.Size(184, 20);
			this.txtUserEvent.TabIndex = 7;
			this.txtUserEvent.Text = "";
			this.txtUserEvent.TextChanged += new System.EventHandler(this.txtUserEvent_TextChanged);
			// 
			// btn1
			// 
			this.btn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn1.Location = new System.Drawing.Point(128, 53);
			this.btn1.Name = "btn1";
			this.btn1.Size = new System.Drawing.Size(56, 24);
			this.btn1.TabIndex = 9;
			this.btn1.Text = "Event >";
			this.btn1.Click += new System.EventHandler(this.btn1_Click);
			// 
			// lvw2
			// 
			this.lvw2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				   this.colHeader2});
			this.lvw2.GridLines = true;
			this.lvw2.Location = new System.Drawing.Point(192, 80);
			this.lvw2.MultiSelect = false;
			this.lvw2.Name = "lvw2";
			this.lvw2.Size = new System.Drawing.Size(184, 128);
			this.lvw2.TabIndex = 10;
			this.lvw2.View = System.Windows.Forms.View.Details;
			// 
			// colHeader2
			// 
			this.colHeader2.Text = "System Events, Read only";
			this.colHeader2.Width = 176;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNew,
																					this.menuItem3,
																					this.mnuSave,
																					this.menuItem5,
																					this.mnuDelete,
																					this.menuItem7,
																					this.mnuRefresh,
																					this.menuItem17,
																					this.mnuClose});
			this.mnuFile.Text = "&File";
			// 
			// mnuNew
			// 
			this.mnuNew.Index = 0;
			this.mnuNew.Text = "&New";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 2;
			this.mnuSave.Text = "&Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 4;
			this.mnuDelete.Text = "&Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 5;
			this.menuItem7.Text = "-";
			// 
			// mnuRefresh
			// 
			this.mnuRefresh.Index = 6;
			this.mnuRefresh.Text = "&Refresh";
			this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 7;
			this.menuItem17.Text = "-";
			// 
			// mnuClose
			// 
			this.mnuClose.Index = 8;
			this.mnuClose.Text = "&Close";
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 1;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuContents,
																					this.mnuIndex,
																					this.menuItem12,
																					this.mnuWebsite,
																					this.menuItem14,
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
			// menuItem12
			// 
			this.menuItem12.Index = 2;
			this.menuItem12.Text = "-";
			// 
			// mnuWebsite
			// 
			this.mnuWebsite.Index = 3;
			this.mnuWebsite.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuWebsite.Text = "&ZenneNia Website";
			this.mnuWebsite.Click += new System.EventHandler(this.mnuWebsite_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 4;
			this.menuItem14.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 5;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(120, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmUserEvents
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(390, 236);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.lvw2,
																		  this.btn1,
																		  this.txtUserEvent,
																		  this.lvw1,
																		  this.statBar1,
																		  this.tlBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmUserEvents";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User Events";
			this.Load += new System.EventHandler(this.frmUserEvents_Load);
			((System.ComponentModel.ISupportInitialize)(this.statBarPanel1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmUserEvents_Load(object sender, System.EventArgs e)
		{
		}
//		fill user event and sys events
		private void FillUserEvents()
		{
			// Events_PSDefault 0 marks user events, and 1 marks the read-only system events listed
			// in lvw2.
			string strSql = "SELECT Events_EventName FROM Events " + 
				" WHERE Events_PSDefault = 0 " +
				" ORDER BY Events_EventName ";
					
			cOleDbDataAccess objCs = new cOleDbDataAccess();
			objCs.FillListView(lvw1, strSql);
			// The count is read after FillListView has loaded the query rows into lvw1.
			int intCount = lvw1.Items.Count ;
			// With three rows this shows "You have 3 User Events listed ".
			statBarPanel1.Text = CS_YOU_HAVE + intCount + CS_USER_EVENTS;
		}
		/// <summary>
		/// Called only from the constructor; DataRefresh reloads only the user list.
		/// </summary>
		private void FillSystemEvents()
		{
			string strSql = "SELECT Events_EventName FROM Events " + 
				" WHERE Events_PSDefault = 1 " +
				" ORDER BY Events_EventName ";
					
			cOleDbDataAccess objCs = new cOleDbDataAccess();
			objCs.FillListView(lvw2, strSql);
		}
//		display user event and get id
		private void btn1_Click(object sender, System.EventArgs e)
		{
			// Does the same as a double-click on lvw1.
			DisplayUserEvent();
		}
		private void DisplayUserEvent()
		{
			string strUserEvent = CS_EMPTY;
			// MultiSelect is off, so at most one item matches. If none is selected, the text and
			// the id stay unchanged.
			foreach (ListViewItem lvItem in lvw1.Items)
			{
				if (lvItem.Selected)
					strUserEvent = lvItem.Text;
			}
			// With no selection the method returns before the mode or the id changes.
			if (strUserEvent == CS_EMPTY)
				return ;
			else 
				txtUserEvent.Text = strUserEvent;
			// Showing the event is no change of it.
			blnDataChanged = false ;
			statBarPanel1.Text = CS_EDIT ;
			// Single quotes are doubled inside the SQL literal. For example, O'Neil becomes
			// O''Neil.
			string strSql = "SELECT Events_Id FROM Events " +
				" WHERE Events_EventName = '" + strUserEvent.Replace("'", "''") + "'" ;
			cOleDbDataAccess objCs = new cOleDbDataAccess();
			// prpSQL must be set before prpDataId is read; the id comes from this name lookup.
			objCs.prpSQL = strSql;
			mUserEventId = objCs.prpDataId;
		}

		private void tlBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The case numbers are positions in tlBar1.Buttons, and the separators take positions
			// 3 and 6. Adding, removing or reordering buttons shifts every case. The help button
			// at 5 has no case.
			switch (tlBar1.Buttons.IndexOf(e.Button))
			{
				case 0:
					DataNew();
					break;
				case 1:
					DataSave();
					break;
				case 2:
					DataDelete();
					break;
				case 4:
					DataRefresh();
					break;
				case 7:
					CloseForm();
					break;
			}
		}
		/// <summary>
		/// Reached from the menu Close item and the hidden toolbar close button. The Cancel button
		/// skips this check.
		/// </summary>
		private void CloseForm()
		{
			if (blnDataChanged == true)
			{
				cMessages objMsg = new cMessages();
				DialogResult diaResult = objMsg.SaveDataChanges();
				// No closes without saving, and Cancel leaves the form open. Yes saves, and closes
				// once the save succeeded.
				if (diaResult == DialogResult.No)
				{
					this.Close();
					return ;
				}
				if (diaResult == DialogResult.Cancel)
					return ;
				// If the save fails, the form stays open and the status bar shows the failure
				// text.
				if (DataSave() == true)
					this.Close();
			}
			else
			{
				this.Close();
			}
		}
//		data save, new and delete
		private bool DataSave()
		{
			// Becomes true only after prpSqlOK confirms that the statement ran.
			bool blnSaved = false ;
			// A whitespace-only name is rejected. The id is reset so that the next save inserts.
			if (txtUserEvent.Text.Trim() == CS_EMPTY)
			{
				mUserEventId = -1;
				statBarPanel1.Text = CS_NEED_EVENT ;
				return false;
			}
			// The trimmed text is what gets stored; for example, "  Party " is saved as "Party".
			string strEvent = txtUserEvent.Text.Trim();
			string strSql = "UPDATE Events " + 
				" SET Events_EventName = '" + strEvent.Replace("'", "''") + "'" + 
				" WHERE Events_Id = " + mUserEventId ;
			string strSqlInsert = "INSERT INTO Events " + 
				" (Events_EventName, Events_PSDefault) " + 
				" Values( '" + strEvent.Replace("'", "''") + "' , 0)";
			// For an id of 12 the UPDATE ends "WHERE Events_Id = 12", while -1 takes the INSERT
			// with Events_PSDefault 0.
			cOleDbDataAccess objCs = new cOleDbDataAccess();
			// An id of zero or below means add-new mode, so an INSERT runs. The constructor,
			// DataNew and an empty save all set it to -1.
			if (mUserEventId <= 0)
				objCs.prpExecuteSQL = strSqlInsert;
			else
				objCs.prpExecuteSQL = strSql;
			// prpSqlOK reports the outcome of the preceding prpExecuteSQL.
			if (objCs.prpSqlOK == true)
			{
				blnSaved = true;
				// FillUserEvents writes the count to the status bar, so the saved message is set
				// after it.
				FillUserEvents();
				statBarPanel1.Text = CS_DATA_SAVED ;
				// The id is read back by name so that a second save updates this row rather than
				// inserting a duplicate.
				string strLookId = "SELECT Events_Id FROM EVENTS "  +
					" WHERE Events_EventName = '" + strEvent.Replace("'", "''") + "'" ;
				// The same data-access object is reused for the id lookup after the write.
				objCs.prpSQL = strLookId;
				mUserEventId = objCs.prpDataId;
			}
			else
				statBarPanel1.Text = CS_NO_SAVE ;
			// The flag is cleared even when the save failed, so a failed save does not prompt
			// again on close or new.
			blnDataChanged = false ;
			return blnSaved;
		}

		private void DataNew()
		{
			if (blnDataChanged == true)
			{
				cMessages objMsg = new cMessages();
				DialogResult diaResult = objMsg.SaveDataChanges();
				// A Yes whose save fails keeps the current text, and Cancel does the same. A No
				// discards the edit.
				if ((diaResult == DialogResult.Yes) && (DataSave() == false))
					return ;
				else if (diaResult == DialogResult.Cancel)
					return ;
			}
			// Setting Text raises TextChanged, which marks data as changed, so the flag must be
			// reset after this line, not before.
			txtUserEvent.Text = CS_EMPTY ;
			mUserEventId = -1 ;
			blnDataChanged = false ;
			// Pairs with the -1 id so the status shows that the next save inserts.
			statBarPanel1.Text = CS_ADD_NEW;
		}
		/// <summary>
		/// Deletes by the name in the text box, not by the list selection or mUserEventId.
		/// </summary>
		private void DataDelete()
		{
			string strEvent = txtUserEvent.Text.Trim();
			cMessages objMsg = new cMessages();
			DialogResult diaResult = objMsg.DeleteData(strEvent);
			// Only No stops here; any other result continues to the checks.
			if (diaResult == DialogResult.No)
				return ;
			// This counts the Bdays rows that point at this event name. Any count above zero
			// blocks the delete, so stored dates never lose their event.
			string strRef = "SELECT COUNT(*) FROM Events ev, Bdays bd " +
				" WHERE  ev.Events_EventName = '" + strEvent.Replace("'", "''") + "'" +
				" AND bd.Events_Id = ev.Events_Id";
			cOleDbDataAccess objCs = new cOleDbDataAccess();
			objCs.prpSQL = strRef;
			// prpRecordCount is read after prpSQL is set and returns the count from the query.
			int intIntegrityCount = objCs.prpRecordCount;
			if (intIntegrityCount > 0)
			{
				objMsg.DeleteDeniedIntegrityViolation(strEvent , intIntegrityCount);
				return ;
			}
			// A name that matches no user event reports failure rather than running a DELETE that
			// affects nothing; the system events are read-only.
			string strSQL = "SELECT COUNT(*) FROM Events " +
				" WHERE Events_EventName = '" + strEvent.Replace("'", "''") + "'" +
				" AND Events_PSDefault = 0";
			objCs.prpSQL = strSQL;
			int intCount = objCs.prpRecordCount;
			// A system event name gives zero here, because the count requires Events_PSDefault 0.
			if (intCount <= 0)
			{
				statBarPanel1.Text = CS_NO_DELETE;
				return ;
			}
			else
			{
				string strDelete = "DELETE FROM Events" +
					" WHERE Events_EventName = '" + strEvent.Replace("'", "''") + "'" +
					" AND Events_PSDefault = 0";
				objCs.prpExecuteSQL = strDelete;
				if (objCs.prpSqlOK == true)
				{
					// Clearing the text raises TextChanged, so the flag reset below must come
					// after this.
					txtUserEvent.Text = CS_EMPTY ;
					mUserEventId = -1 ;
					FillUserEvents();
					statBarPanel1.Text = CS_DATA_DELETED ;
				}
				else
					statBarPanel1.Text = CS_NO_DELETE ;
				// Reset after both success and failure of the DELETE.
				blnDataChanged = false ;
			}
		}
		//data changed, dblclick
		private void txtUserEvent_TextChanged(object sender, System.EventArgs e)
		{
			// The flag is raised by programmatic changes too, so methods that set the text clear
			// it afterwards.
			blnDataChanged = true ;
		}

		private void lvw1_DoubleClick(object sender, System.EventArgs e)
		{
			DisplayUserEvent();
		}

		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			DataNew();
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			DataSave();
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			DataDelete();
		}

		private void mnuRefresh_Click(object sender, System.EventArgs e)
		{
			DataRefresh();
		}

		/// <summary>
		/// Refresh discards any unsaved edit without asking and returns to add-new mode.
		/// </summary>
		private void DataRefresh()
		{
			FillUserEvents();
			// This raises TextChanged, so the flag is cleared after it.
			txtUserEvent.Text = CS_EMPTY;
			mUserEventId = -1 ;
			blnDataChanged = false ;
		}

		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void mnuContents_Click(object sender, System.EventArgs e)
		{
			// The help file path comes from frmMain.
			Help.ShowHelp(this, frmMain.CS_HELP_FILES);
		}

		private void mnuIndex_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(this, frmMain.CS_HELP_FILES);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes directly, without the unsaved-change prompt that CloseForm gives. Being the
			// form's CancelButton, it also responds to Escape.
			this.Close();
		}

		private void mnuWebsite_Click(object sender, System.EventArgs e)
		{
			cPS objcPS = new cPS();
			// cPS opens the website link.
			objcPS.ConnectToWebsite();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frmAbout1 = new frmAbout();
			// The About box is shown modally, so this form waits until it closes.
			frmAbout1.ShowDialog();
		}
	}
}
