/*
 * Edits one row of the Bdays table, whose category is a row of the Events table picked by name
 * from a drop-down list. InitForm resets the fields for a new entry, and SetData loads an existing
 * row by id into the same controls. The toolbar and menus send the user's actions to DataNew,
 * DataSave, DataDelete, the print methods and CloseForm. These methods share bDaysDateId, which
 * decides between INSERT and UPDATE, and blnDataChanged, which every change handler sets and which
 * loads and saves clear. After a successful save or delete, the cached entry in cHashTables is
 * updated and RefreshMainGrid reloads the grid given in grdX with the query in sqlStatement.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
namespace RenleVex
{
	/// <summary>
	/// Summary description for frmEvents.
	/// </summary>
	public class frmEvents : System.Windows.Forms.Form
	{
		public delegate void Message(bool refreshGrid);
		public event Message OnMessage;

		/// <summary>
		/// Status-bar texts. InitForm shows CS_ADD_NEW and SetData shows CS_EDIT, so the panel
		/// tells the user whether the next save inserts or updates.
		/// </summary>
		const string CS_ADD_NEW = "Add New Mode";
		const string CS_EDIT = "Edit Mode";
		const string CS_EMPTY = "";
		const string CS_DATA_SAVED = "Data has been successfully saved";
		const string CS_NO_SAVE = "Unable to save the data";
		const string CS_DATA_DELETED = "Data successfully deleted";
		const string CS_NO_DELETE = "Unable to delete data";
		// Jet reads a #date# literal month first, whatever the machine's culture.
		const string CS_JET_DATE = "MM/dd/yyyy HH:mm:ss";
		/// <summary>
		/// Id of the loaded Bdays record. Zero or -1 means a new, unsaved event.
		/// </summary>
		internal int bDaysDateId ;
		
		/// <summary>
		/// Filled from the printer's default page settings each time PrintPreview or PrintEvent
		/// builds a document.
		/// </summary>
		System.Drawing.Printing.PageSettings oPageSettings ;
		/// <summary>
		/// Set from outside the form. RefreshMainGrid hands both values to cDataGridStyles after a
		/// save or delete.
		/// </summary>
		internal DataGrid grdX ;
		internal string sqlStatement; 
		/// <summary>
		/// True once any input control changes. InitForm, SetData, DataSave, the No answer in
		/// CloseForm and the Cancel button clear it. The Closing handler prompts only while it is
		/// true.
		/// </summary>
		bool blnDataChanged  ;

		private System.Windows.Forms.StatusBar statBar1;
		private System.Windows.Forms.GroupBox grpBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.NumericUpDown upDown1;
		private System.Windows.Forms.StatusBarPanel statBarPanel1;
		private System.Windows.Forms.ImageList ils1;
		private System.Windows.Forms.ToolBar tlBar1;
		private System.Windows.Forms.ToolBarButton tlBarBtnNew;
		private System.Windows.Forms.ToolBarButton tlBarBtnSave;
		private System.Windows.Forms.ToolBarButton tlBarBtnDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tlBarBtnRefresh;
		private System.Windows.Forms.ToolBarButton tlBarBtnPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tlBarBtnHelp;
		private System.Windows.Forms.ToolBarButton tlBarBtnClose;
		private System.Windows.Forms.MainMenu mnu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem mnuNew;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuPrintX;
		private System.Windows.Forms.MenuItem mnuPrintPreview;
		private System.Windows.Forms.MenuItem mnuPrint;
		private System.Windows.Forms.MenuItem mnuClose;
		private System.Windows.Forms.MenuItem mnuRefresh;
		private System.Windows.Forms.MenuItem mnuCut;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuPaste;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.PrintPreviewDialog ppDialog;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.MenuItem mnuContents;
		private System.Windows.Forms.MenuItem mnuWebsite;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuIndex;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox chkReoccurring;
		private System.Windows.Forms.DateTimePicker dtpTime;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.ComboBox cboEvents;
		private System.ComponentModel.IContainer components;

		public frmEvents()
		{
			// Creates the controls, so it has to run before the help path and InitForm, which both
			// use them.
			InitializeComponent();
			// The help file is looked up in the current working directory.
			helpProvider1.HelpNamespace = System.IO.Directory.GetCurrentDirectory() +  "\\" + frmMain.CS_HELP_FILES ;
			InitForm();
		}
		/// <summary>
		/// Puts every field back to its default for a new entry. It leaves bDaysDateId alone, so
		/// callers that start a new record set it to -1 themselves.
		/// </summary>
		private void InitForm()
		{
			txtName.Clear();
			// The alert-day default comes from a stored setting read through cPS, so each reset
			// picks up the current value.
			cPS clsPS = new cPS();
			string strAlertDays = clsPS.GetRegistrySettings("AlertDays");
			// An empty setting falls back to 7 days. Text that is not a number makes ToInt32
			// throw. A value above 30, the Maximum of upDown1, is rejected when assigned to Value.
			if(strAlertDays == "")strAlertDays = "7";
			int intAlertDays= System.Convert.ToInt32( strAlertDays);
			this.upDown1.Value = intAlertDays;
			string strTime = "12:00";
			// Only the time part is used. "12:00" converts to today at noon.
			this.dtpTime.Value = System.Convert.ToDateTime(strTime);
			this.chkReoccurring.Checked = true;
			this.dtpDate.Value = System.DateTime.Now ;
			txtNotes.Clear(); 
			// Dates can be chosen up to ten years from today.
			dtpDate.MaxDate = System.DateTime.Now.AddYears(10);
			// The list is reloaded on every reset, so event categories added elsewhere appear
			// here.
			FillEventCbo();
			this.statBarPanel1.Text = CS_ADD_NEW;
			// Cleared last on purpose: setting the controls above fires their TextChanged and
			// ValueChanged handlers, which all set the flag to true.
			this.blnDataChanged = false ;
		}
		/// <summary>
		/// The combo is a DropDownList, so its text can only be one of these names. DataSave later
		/// turns the chosen name back into an Events_Id.
		/// </summary>
		private void FillEventCbo()
		{
			string strSelect = "SELECT Events_EventName FROM Events  ORDER BY Events_EventName";
			cOleDbDataAccess clsDB = new cOleDbDataAccess();
			clsDB.FillComboBox(this.cboEvents,strSelect);	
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEvents));
			this.statBar1 = new System.Windows.Forms.StatusBar();
			this.statBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.grpBox1 = new System.Windows.Forms.GroupBox();
			this.chkReoccurring = new System.Windows.Forms.CheckBox();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.txtNotes = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.upDown1 = new System.Windows.Forms.NumericUpDown();
			this.cboEvents = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ils1 = new System.Windows.Forms.ImageList(this.components);
			this.tlBar1 = new System.Windows.Forms.ToolBar();
			this.tlBarBtnNew = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnSave = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnRefresh = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnHelp = new System.Windows.Forms.ToolBarButton();
			this.tlBarBtnClose = new System.Windows.Forms.ToolBarButton();
			this.mnu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuPrintX = new System.Windows.Forms.MenuItem();
			this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuRefresh = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuCut = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuContents = new System.Windows.Forms.MenuItem();
			this.mnuIndex = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.mnuWebsite = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.ppDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.btnCancel = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.statBarPanel1)).BeginInit();
			this.grpBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// statBar1
			// 
			this.statBar1.Location = new System.Drawing.Point(0, 240);
			this.statBar1.Name = "statBar1";
			this.statBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						this.statBarPanel1});
			this.statBar1.ShowPanels = true;
			this.statBar1.Size = new System.Drawing.Size(366, 23);
			this.statBar1.TabIndex = 0;
			// 
			// statBarPanel1
			// 
			this.statBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statBarPanel1.Width = 350;
			// 
			// grpBox1
			// 
			this.grpBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.chkReoccurring,
																				  this.dtpTime,
																				  this.dtpDate,
																				  this.txtNotes,
																				  this.label7,
																				  this.upDown1,
																				  this.cboEvents,
																				  this.txtName,
																				  this.label6,
																				  this.label5,
																				  this.label4,
																				  this.label3,
																				  this.label2,
																				  this.label1});
			this.grpBox1.Location = new System.Drawing.Point(8, 53);
			this.grpBox1.Name = "grpBox1";
			this.grpBox1.Size = new System.Drawing.Size(350, 179);
			this.grpBox1.TabIndex = 1;
			this.grpBox1.TabStop = false;
			// 
			// chkReoccurring
			// 
			this.chkReoccurring.Location = new System.Drawing.Point(68, 94);
			this.chkReoccurring.Name = "chkReoccurring";
			this.chkReoccurring.Size = new System.Drawing.Size(108, 16);
			this.chkReoccurring.TabIndex = 5;
			this.chkReoccurring.Text = "Reoccurring";
			this.chkReoccurring.CheckedChanged += new System.EventHandler(this.chkReoccurring_CheckedChanged);
			this.chkReoccurring.Enter += new System.EventHandler(this.chkReoccurring_Enter);
			// 
			// dtpTime
			// 
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTime.Location = new System.Drawing.Point(227, 69);
			this.dtpTime.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.dtpTime.MinDate = new System.DateTime(1899, 1, 1, 0, 0, 0, 0);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.Size = new System.Drawing.Size(96, 20);
			this.dtpTime.TabIndex = 4;
			this.dtpTime.Value = new System.DateTime(2002, 10, 28, 22, 20, 0, 0);
			this.dtpTime.Enter += new System.EventHandler(this.dtpTime_Enter);
			this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDate.Location = new System.Drawing.Point(68, 69);
			this.dtpDate.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.dtpDate.MinDate = new System.DateTime(1899, 1, 1, 0, 0, 0, 0);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(104, 20);
			this.dtpDate.TabIndex = 3;
			this.dtpDate.Enter += new System.EventHandler(this.dtpDate_Enter);
			this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
			// 
			// txtNotes
			// 
			this.txtNotes.Location = new System.Drawing.Point(68, 112);
			this.txtNotes.MaxLength = 1250;
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(252, 56);
			this.txtNotes.TabIndex = 6;
			this.txtNotes.Text = "textBox2";
			this.txtNotes.TextChanged += new System.EventHandler(this.txtNotes_TextChanged);
			this.txtNotes.Enter += new System.EventHandler(this.txtNotes_Enter);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(277, 45);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(63, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "days before";
			// 
			// upDown1
			// 
			this.upDown1.Location = new System.Drawing.Point(227, 43);
			this.upDown1.Maximum = new System.Decimal(new int[] {
																	30,
																	0,
																	0,
																	0});
			this.upDown1.Name = "upDown1";
			this.upDown1.Size = new System.Drawing.Size(45, 20);
			this.upDown1.TabIndex = 2;
			this.upDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.upDown1.Value = new System.Decimal(new int[] {
																  7,
																  0,
																  0,
																  0});
			this.upDown1.Enter += new System.EventHandler(this.upDown1_Enter);
			this.upDown1.ValueChanged += new System.EventHandler(this.upDown1_ValueChanged);
			this.upDown1.Leave += new System.EventHandler(this.upDown1_Leave);
			// 
			// cboEvents
			// 
			this.cboEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEvents.Location = new System.Drawing.Point(68, 41);
			this.cboEvents.Name = "cboEvents";
			this.cboEvents.Size = new System.Drawing.Size(103, 21);
			this.cboEvents.TabIndex = 1;
			this.cboEvents.TextChanged += new System.EventHandler(this.cboEvents_TextChanged);
			this.cboEvents.SelectedIndexChanged += new System.EventHandler(this.cboEvents_SelectedIndexChanged);
			this.cboEvents.Enter += new System.EventHandler(this.cboEvents_Enter);
			// 
			// txtName
			// 
			this.helpProvider1.SetHelpNavigator(this.txtName, System.Windows.Forms.HelpNavigator.TableOfContents);
			this.helpProvider1.SetHelpString(this.txtName, "Enter name of event here");
			this.txtName.Location = new System.Drawing.Point(68, 16);
			this.txtName.MaxLength = 35;
			this.txtName.Name = "txtName";
			this.helpProvider1.SetShowHelp(this.txtName, true);
			this.txtName.Size = new System.Drawing.Size(204, 20);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "textBox1";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(189, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(33, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Time:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Occurs on:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(33, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Note:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(180, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Alert me ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(13, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Listed in:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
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
																					  this.tlBarBtnPrint,
																					  this.toolBarButton7,
																					  this.tlBarBtnHelp,
																					  this.tlBarBtnClose});
			this.tlBar1.DropDownArrows = true;
			this.helpProvider1.SetHelpKeyword(this.tlBar1, "");
			this.helpProvider1.SetHelpNavigator(this.tlBar1, System.Windows.Forms.HelpNavigator.Index);
			this.helpProvider1.SetHelpString(this.tlBar1, "");
			this.tlBar1.ImageList = this.ils1;
			this.tlBar1.Name = "tlBar1";
			this.helpProvider1.SetShowHelp(this.tlBar1, true);
			this.tlBar1.ShowToolTips = true;
			this.tlBar1.Size = new System.Drawing.Size(366, 41);
			this.tlBar1.TabIndex = 2;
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
			// tlBarBtnPrint
			// 
			this.tlBarBtnPrint.ImageIndex = 3;
			this.tlBarBtnPrint.ToolTipText = "Print";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlBarBtnHelp
			// 
			this.tlBarBtnHelp.ImageIndex = 4;
			this.tlBarBtnHelp.ToolTipText = "Help";
			this.tlBarBtnHelp.Visible = false;
			// 
			// tlBarBtnClose
			// 
			this.tlBarBtnClose.ImageIndex = 5;
			this.tlBarBtnClose.ToolTipText = "Close";
			this.tlBarBtnClose.Visible = false;
			// 
			// mnu1
			// 
			this.mnu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mnuFile,
																				 this.mnuEdit,
																				 this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNew,
																					this.menuItem2,
																					this.mnuSave,
																					this.menuItem4,
																					this.mnuDelete,
																					this.menuItem6,
																					this.mnuPrintX,
																					this.menuItem10,
																					this.mnuClose});
			this.mnuFile.Text = "File";
			// 
			// mnuNew
			// 
			this.mnuNew.Index = 0;
			this.mnuNew.Text = "New";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 2;
			this.mnuSave.Text = "Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 4;
			this.mnuDelete.Text = "Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			// 
			// mnuPrintX
			// 
			this.mnuPrintX.Index = 6;
			this.mnuPrintX.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuPrintPreview,
																					  this.menuItem1,
																					  this.mnuPrint});
			this.mnuPrintX.Text = "Print";
			// 
			// mnuPrintPreview
			// 
			this.mnuPrintPreview.Index = 0;
			this.mnuPrintPreview.Text = "Print Preview";
			this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// mnuPrint
			// 
			this.mnuPrint.Index = 2;
			this.mnuPrint.Text = "Print";
			this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 7;
			this.menuItem10.Text = "-";
			// 
			// mnuClose
			// 
			this.mnuClose.Index = 8;
			this.mnuClose.Text = "Close";
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuRefresh,
																					this.menuItem13,
																					this.mnuCut,
																					this.mnuCopy,
																					this.mnuPaste});
			this.mnuEdit.Text = "Edit";
			// 
			// mnuRefresh
			// 
			this.mnuRefresh.Index = 0;
			this.mnuRefresh.Text = "Refresh";
			this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.Text = "-";
			// 
			// mnuCut
			// 
			this.mnuCut.Index = 2;
			this.mnuCut.Text = "Cut";
			this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 3;
			this.mnuCopy.Text = "Copy";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuPaste
			// 
			this.mnuPaste.Index = 4;
			this.mnuPaste.Text = "Paste";
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 2;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuContents,
																					this.mnuIndex,
																					this.menuItem18,
																					this.mnuWebsite,
																					this.menuItem20,
																					this.mnuAbout});
			this.mnuHelp.Text = "Help";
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
			// menuItem18
			// 
			this.menuItem18.Index = 2;
			this.menuItem18.Text = "-";
			// 
			// mnuWebsite
			// 
			this.mnuWebsite.Index = 3;
			this.mnuWebsite.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuWebsite.Text = "ZenneNia Website";
			this.mnuWebsite.Click += new System.EventHandler(this.mnuWebsite_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 4;
			this.menuItem20.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 5;
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// ppDialog
			// 
			this.ppDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ppDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ppDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.ppDialog.Enabled = true;
			this.ppDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("ppDialog.Icon")));
			this.ppDialog.Location = new System.Drawing.Point(218, 42);
			this.ppDialog.MaximumSize = new System.Drawing.Size(0, 0);
			this.ppDialog.Name = "ppDialog";
			this.ppDialog.Opacity = 1;
			this.ppDialog.TransparencyKey = System.Drawing.Color.Empty;
			this.ppDialog.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(32, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmEvents
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(366, 263);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.tlBar1,
																		  this.grpBox1,
																		  this.statBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
			this.helpProvider1.SetHelpString(this, "Events");
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mnu1;
			this.MinimizeBox = false;
			this.Name = "frmEvents";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Events";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEvents_Closing);
			this.Load += new System.EventHandler(this.frmEvents_Load);
			((System.ComponentModel.ISupportInitialize)(this.statBarPanel1)).EndInit();
			this.grpBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.upDown1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmEvents_Load(object sender, System.EventArgs e)
		{
		}

		private void upDown1_Leave(object sender, System.EventArgs e)
		{
			// Keeps the value within 30, the control's Maximum.
			if(upDown1.Value > 30)upDown1.Value = 30;
		}

		private void tlBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by position. Positions 3 and 6 are separators, so reordering the
			// toolbar in the designer changes these cases.
			switch(tlBar1.Buttons.IndexOf(e.Button))
			{
				case 0:		//new
					DataNew();
					break;
				case 1:		//save
					// Moving focus first fires Leave on the control being edited. For example,
					// upDown1_Leave caps the alert days at 30 before the values are read.
					txtName.Focus();
					DataSave();
					break;
				case 2:		//delete
					DataDelete();
					break;
				case 4:		//refresh
					// Reloads the current record from the database. With an id of -1 no row is
					// found and the fields keep their values.
					SetData(bDaysDateId);
					break;
				case 5:		//print
					PrintEvent();
					break;
				// Position 7 is the Help button. It is hidden in the designer and has no action
				// here. Close at position 8 is hidden as well.
				case 7:
					break;
				case 8:		//close
					CloseForm();
					break;
			}
		}
		/// <summary>
		/// Asks for confirmation, then deletes the row with the current id. On success it also
		/// clears the cache entry and resets the form for a new entry.
		/// </summary>
		private void DataDelete()
		{
			cMessages clsMessage = new cMessages();
			DialogResult HitYes = clsMessage.DeleteData();
			// Any answer other than No goes on to delete.
			if(HitYes == DialogResult.No)return;
			// The id is an int, so only digits are placed into the statement.
			string strDelete = "DELETE FROM Bdays WHERE Bdays_Id = " + this.bDaysDateId;
			cOleDbDataAccess clsDB = new cOleDbDataAccess();
			clsDB.prpExecuteSQL = strDelete;
			if (clsDB.prpSqlOK)
			{
				cHashTables clsHT = new cHashTables();
				// The cached entry is dropped only after the database delete succeeded. The id is
				// then reset so that the next save inserts.
				clsHT.RemoveFromHash(bDaysDateId);
				bDaysDateId = -1;
				// Runs before the status text is set, because InitForm writes "Add New Mode" to
				// the same panel.
				InitForm();
				this.statBarPanel1.Text = CS_DATA_DELETED;
				this.RefreshMainGrid();
			}
			else
			{
				this.statBarPanel1.Text = CS_NO_DELETE;
			}
		}

		/// <summary>
		/// Starts a new entry. When there are unsaved edits, the user chooses first whether to save
		/// them, discard them or stay.
		/// </summary>
		private void DataNew()
		{
			if(blnDataChanged == true)
			{
				cMessages clsMessage = new cMessages();
				DialogResult HitYes = clsMessage.SaveDataChanges();
				// After a successful save the form is reset. If the save fails, the edits are kept
				// on screen.
				if(HitYes == DialogResult.Yes)
				{
					if(DataSave() == false)return;
					// Falls through to the InitForm call below, which clears the saved values for
					// the next entry.
					bDaysDateId = -1 ;
				}
				// No discards the edits and resets the form.
				if(HitYes == DialogResult.No)
				{
					InitForm();
					bDaysDateId = -1 ;
					return ;
				}
				if(HitYes == DialogResult.Cancel)return ;
			}
			InitForm();
			bDaysDateId = -1 ;
		}

		/// <summary>
		/// Returns false on a validation failure, an unknown category or a failed statement.
		/// Otherwise it returns true. If an insert succeeds but no positive id comes back, control
		/// reaches the final return true without touching the hash table or the grid.
		/// </summary>
		private bool DataSave()
		{
			if(ValidationCheck() == false)return false ;
	
			// Captured before the save, because the save clears blnDataChanged. The main grid is
			// refreshed only when something had been edited.
			bool blnRefreshGrid = false;
			if(blnDataChanged == true)blnRefreshGrid = true;

			// The category is matched by name. A negative id means no Events row matched, and
			// nothing is written.
			string strEvent = this.HochKomma(cboEvents.Text);
			string strCBOEventIdK = "SELECT Events_Id FROM Events WHERE Events_EventName = '" + strEvent + "'";
			cOleDbDataAccess clsDB2 = new cOleDbDataAccess();
			clsDB2.prpSQL = strCBOEventIdK;
			int intEventId = clsDB2.prpDataId;
			if(intEventId < 0)
			{
				this.statBarPanel1.Text = CS_NO_SAVE;
				return false;
			}
			// SAVE NEW RECORD
			if(bDaysDateId <= 0)
			{
				// Dates and times go between # as date literals. Bdays_DaysTil is written as 0
				// here and is worked out by the hash-table calls after the save.
				string strInsert = "INSERT INTO BDays (Events_Id, Bdays_Name,  Bdays_Date, " 
								+ "Bdays_Time, Bdays_Notes, Bdays_AlertDAys, " 
								+ " Bdays_DaysTil, Bdays_IsReOccurring) " 	
								+ "VALUES ( " 
								+ intEventId +  ",'"
								+ this.HochKomma(txtName.Text) +  "',#"
								+ dtpDate.Value.Date.ToString(CS_JET_DATE, System.Globalization.CultureInfo.InvariantCulture) +    "#,#"
								+ dtpTime.Value.ToString(CS_JET_DATE, System.Globalization.CultureInfo.InvariantCulture) +    "#,'"
								+ this.HochKomma(txtNotes.Text) + "'," 
								+ upDown1.Value + ","
								+ 0 +  ","
								+ this.chkReoccurring.Checked +  ")";
				clsDB2.prpExecuteSQL = strInsert;

				bool blnSqlOk =clsDB2.prpSqlOK;
				// Cleared right after the statement runs and before the result is checked. The
				// failure branch sets it back.
				this.blnDataChanged = false;
				if(blnSqlOk == true)
				{
					// The new row's id is taken as the highest Bdays_ID in the table.
					string strSelect = "SELECT MAX(Bdays_ID) FROM BDAYS";
					clsDB2.prpSQL = strSelect;
					bDaysDateId = clsDB2.prpDataId;
					this.statBarPanel1.Text = CS_DATA_SAVED;
					// The hash table is updated only when a positive id came back.
					if(this.bDaysDateId > 0)
					{
						// The order matters: the entry is added, its days-till is worked out, and
						// only then is that value written back to the row.
						cHashTables clsHashTables = new cHashTables() ;
						clsHashTables.AddToHashTable(bDaysDateId);	
						clsHashTables.RefreshDaysTil(bDaysDateId) ;
						clsHashTables.SaveDaysTil(this.bDaysDateId);	

						if(blnRefreshGrid == true)this.RefreshMainGrid();	
						return true;
						
					}
				}
				else
				{
					statBarPanel1.Text = CS_NO_SAVE;
					// As on a failed update, closing or starting a new entry still asks to save.
					blnDataChanged = true;
					return false;
				}
			}

				// UPDATE RECORD
			else
			{	
				// The category id is written again on update, so picking a different category
				// moves the record.
				string strUpdate = "UPDATE Bdays "
					+   " SET Bdays_Name = '"  +  this.HochKomma(txtName.Text) +  "', "
					+   " Bdays_Date = #" +  dtpDate.Value.Date.ToString(CS_JET_DATE, System.Globalization.CultureInfo.InvariantCulture) +  "#, "
					+   " Bdays_Time = #"  +  dtpTime.Value.ToString(CS_JET_DATE, System.Globalization.CultureInfo.InvariantCulture) +  "#, "
					+   " Bdays_Notes = '"  +  this.HochKomma(txtNotes.Text) +  "', "
					+   " Bdays_AlertDAys = "  +  upDown1.Value +  ", "
					+   " Bdays_DaysTil = " + 0 + " ,"
					+   " Events_Id = "  +  intEventId +  ", "
					+   " Bdays_IsReOccurring = " + this.chkReoccurring.Checked +  " "
					+   " WHERE Bdays_Id = " + bDaysDateId;
				clsDB2.prpExecuteSQL = strUpdate;
				bool blnSqlOk =clsDB2.prpSqlOK;
				blnDataChanged = false;
				if(blnSqlOk== true)
				{
					//Deletes the old key and data and adds the new key and data
					cHashTables clsHashTables = new cHashTables() ;
					clsHashTables.RemoveFromHash(this.bDaysDateId) ;
					clsHashTables.AddToHashTable(bDaysDateId);
					// Days-till is recalculated after the entry is re-added, then saved over the 0
					// that the UPDATE wrote.
					clsHashTables.RefreshDaysTil(bDaysDateId) ;	
					clsHashTables.SaveDaysTil(this.bDaysDateId);	
					this.statBarPanel1.Text = CS_DATA_SAVED;
					if(blnRefreshGrid == true)this.RefreshMainGrid();	

					return true;
				}
				else
				{
					statBarPanel1.Text = CS_NO_SAVE;
					// The flag is set again so that closing or starting a new entry still asks to
					// save the failed edits.
					blnDataChanged = true;
					return false;
				}
				
			}
			return true;
		}
		/// <summary>
		/// Checks the name first, then the category. On a failure it shows a message and moves
		/// focus to the empty field, and DataSave then writes nothing.
		/// </summary>
		private bool ValidationCheck()
		{
			cMessages clsMessages =new cMessages();
			// Trim rejects names made only of spaces.
			if(this.txtName.Text.Trim() == "")
			{
				clsMessages.InformationMessage("You have to enter a Name before continuing.");
				this.txtName.Focus();
				return false;
			}
			if(this.cboEvents.Text.Trim() == "")
			{
				clsMessages.InformationMessage("You have to enter an Event before continuing.");
				this.cboEvents.Focus();
				return false;

			}
			return true;
		}
		internal void SetData(int bdaysId)
		{
			// Set before the query runs, so even when no row is found, a later save updates this
			// id instead of inserting.
			bDaysDateId = bdaysId;
			string strSelect = "SELECT * FROM Bdays WHERE Bdays_Id = " + bdaysId;

			cOleDbDataAccess clsDB = new cOleDbDataAccess();
			// GetDataSet runs outside the try, so only errors while reading the returned rows are
			// caught below.
			DataSet dts = clsDB.GetDataSet(strSelect);

			try
			{
				// The id selects at most one row. With no rows the fields stay as they were.
				foreach(DataRow dtRow in dts.Tables[0].Rows)
				{
					this.txtName.Text = dtRow["Bdays_Name"].ToString(); 
					int intEventId = System.Convert.ToInt32(dtRow["Events_Id"]);
					// The category is shown by name, which is looked up from the stored id through
					// GetEventName.
					this.cboEvents.Text = GetEventName(intEventId);
					// A stored value outside 0..30 is rejected by the NumericUpDown. The catch
					// below then shows the message, and the remaining fields are left unloaded.
					this.upDown1.Value = System.Convert.ToInt32(dtRow["Bdays_AlertDays"]);
					this.txtNotes.Text = dtRow["Bdays_Notes"].ToString();
		
					this.dtpDate.Value = System.Convert.ToDateTime(dtRow["Bdays_Date"]); 
					this.dtpTime.Value = System.Convert.ToDateTime(dtRow["Bdays_Time"]); 
					int intIsReOccurring =  System.Convert.ToInt32(dtRow["Bdays_IsReOccurring"]);
					// Any nonzero stored value counts as recurring.
					if(intIsReOccurring == 0)this.chkReoccurring.Checked = false ;
					else this.chkReoccurring.Checked = true ;
				}

			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
			// Shown even when no row was found or loading stopped partway.
			statBarPanel1.Text = CS_EDIT;
			// Cleared after loading for the same reason as in InitForm. Filling the controls marks
			// the form as changed.
			blnDataChanged = false;
		}

		/// <summary>
		/// Static, so it can be called without a form. On an error it shows the message and returns
		/// an empty string.
		/// </summary>
		internal static string GetEventName(int eventId)
		{
			string strSelect = "SELECT Events_EventName FROM Events WHERE  Events_Id = " + eventId;
			cOleDbDataAccess clsDB = new cOleDbDataAccess();
			try
			{
				object oEventName = clsDB.ExecuteScalar(strSelect);
				// A null result becomes an empty string.
				string strEventName = System.Convert.ToString(oEventName);
				return strEventName;
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
				return "";
			}
		}
		/// <summary>
		/// Closes the form, asking first when there are unsaved edits. Yes saves and closes, No
		/// discards and closes, and Cancel leaves the form open.
		/// </summary>
		private void CloseForm()
		{
			if(blnDataChanged == true)
			{
				cMessages clsMessage = new cMessages();
				DialogResult HitYes = clsMessage.SaveDataChanges();
				if(HitYes == DialogResult.Yes)
				{
					// A successful save clears blnDataChanged, so the Closing handler does not
					// prompt again.
					if(DataSave() == false)return;
					this.Close();

				}
				if(HitYes == DialogResult.No)
				{
					// Cleared before closing so that the Closing handler does not ask a second
					// time.
					blnDataChanged = false ;
					this.Close() ;
				}
				if(HitYes == DialogResult.Cancel)
				{
					return ;
				}
			}
			else
			{
				this.Close() ;
			}
		}


		/// <summary>
		/// Each change handler below only marks the form as changed. Code that assigns values fires
		/// them too.
		/// </summary>
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}
		private void cboEvents_TextChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}
		private void upDown1_ValueChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}
		private void chkReoccurring_CheckedChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}
		private void dtpDate_ValueChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}
		private void dtpTime_ValueChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}

		private void txtNotes_TextChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}

		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			DataNew();
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// Unlike the toolbar Save, this does not move focus first, so upDown1_Leave does not
			// run before the values are read.
			DataSave();
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			DataDelete();
		}

		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void mnuRefresh_Click(object sender, System.EventArgs e)
		{
			// Same as the toolbar Refresh: reloads the current id from the database and discards
			// unsaved edits without asking.
			SetData(bDaysDateId);
		}

		/// <summary>
		/// True enables Cut, Copy and Paste. They are enabled only on entering the text boxes,
		/// since their handlers act only on a TextBox.
		/// </summary>
		private void DisableEditMenu(bool enableOn)
		{
			mnuCut.Enabled = enableOn ;
			mnuCopy.Enabled = enableOn ;
			mnuPaste.Enabled = enableOn ;
		}

		private void txtName_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(true);
		}

		/// <summary>
		/// Controls that are not TextBoxes disable Cut, Copy and Paste.
		/// </summary>
		private void cboEvents_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(false);
		}

		private void upDown1_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(false);
		}

		private void txtNotes_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(true);
		}

		private void chkReoccurring_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(false);
		}

		private void dtpDate_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(false);
		}

		private void dtpTime_Enter(object sender, System.EventArgs e)
		{
			DisableEditMenu(false);
		}

		private void mnuPrintPreview_Click(object sender, System.EventArgs e)
		{
			PrintPreview();
		}
		/// <summary>
		/// Fills a cPrintEvent with the displayed text of each control, so dates and times print as
		/// the pickers format them. The notes go into both mNotes and mStatement.
		/// </summary>
		private void PrintPreview()
		{
			cPrintEvent clsPrint = new cPrintEvent();	
			clsPrint.Title = "ZenneNia "+ frmMain.CS_APP_NAME;
			clsPrint.mEvent = this.cboEvents.Text;
			clsPrint.mDate = this.dtpDate.Text ;
			clsPrint.mName=this.txtName.Text;
			clsPrint.mTime = this.dtpTime.Text ;
			clsPrint.mNotes = this.txtNotes.Text ;
			clsPrint.mStatement = this.txtNotes.Text;

			printDialog1.Document = clsPrint;
			// The preview opens only when the print dialog returns OK.
			if(printDialog1.ShowDialog()==DialogResult.OK)
			{
				// The page settings come from the printer chosen in the dialog.
				oPageSettings = clsPrint.PrinterSettings.DefaultPageSettings ;
				clsPrint.DefaultPageSettings = oPageSettings ;
				ppDialog.Document = clsPrint;
				ppDialog.ShowDialog();
			}			
		}		
		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			PrintEvent();
		}

		/// <summary>
		/// Used by both the toolbar Print and the menu Print. It shows the same document in the
		/// preview dialog without asking for a printer first, and takes the page settings from the
		/// document's current printer defaults.
		/// </summary>
		private void PrintEvent()
		{
			cPrintEvent clsPrint = new cPrintEvent();	
			clsPrint.Title = "ZenneNia "+ frmMain.CS_APP_NAME;
			clsPrint.mEvent = this.cboEvents.Text;
			clsPrint.mDate = this.dtpDate.Text ;
			clsPrint.mName=this.txtName.Text;
			clsPrint.mTime = this.dtpTime.Text ;
			clsPrint.mNotes = this.txtNotes.Text ;
			clsPrint.mStatement = this.txtNotes.Text;

			printDialog1.Document = clsPrint;
			oPageSettings = clsPrint.PrinterSettings.DefaultPageSettings ;
			clsPrint.DefaultPageSettings = oPageSettings ;
			ppDialog.Document = clsPrint ;
			// Errors raised by the preview are shown as a message instead of propagating.
			try
			{
				ppDialog.ShowDialog();		
			}
			catch (Exception ee)
			{
				cMessages clsMessages = new cMessages();
				clsMessages.InformationError(ee.Message);
			}
		}
		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			if(this.ActiveControl is TextBox)
			{
				TextBox txt = (TextBox)this.ActiveControl ;
				// With nothing selected, nothing is copied.
				if(txt.SelectedText == "")return ;
				if(txt.SelectionLength == 0)
				{
					Clipboard.SetDataObject(txt.Text);
				}
				else
				{
					Clipboard.SetDataObject(txt.SelectedText);
				}
			}
		}

		/// <summary>
		/// Cuts from the focused TextBox only. For example, with "Hello world" and "world" selected
		/// (start 6, length 5), the clipboard gets "world", the box keeps "Hello " and the caret
		/// returns to 6.
		/// </summary>
		private void mnuCut_Click(object sender, System.EventArgs e)
		{
			if(this.ActiveControl is TextBox)
			{
				TextBox txt = (TextBox)this.ActiveControl ;
				// With no selection, Cut takes the whole text.
				if(txt.SelectionLength == 0)
				{
					Clipboard.SetDataObject(txt.Text);
					txt.Text = "";
				}
				else
				{
					// The caret position is saved because assigning Text resets the selection.
					int intLocationOfCursor = txt.SelectionStart ;
					Clipboard.SetDataObject(txt.SelectedText);
					string strText = txt.Text.Remove(txt.SelectionStart, txt.SelectionLength);
					txt.Text = strText;
					txt.SelectionStart = intLocationOfCursor ;
				}					
			}
		}

		/// <summary>
		/// Pastes plain text into the focused TextBox at the caret. For example, with "abcdef" and
		/// "cd" selected (start 2, length 2), the box first becomes "abef" with the caret at 2.
		/// Pasting "XY" then gives "abXYef".
		/// </summary>
		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			if(this.ActiveControl is TextBox)
			{
				IDataObject idata = Clipboard.GetDataObject();
				if (idata.GetDataPresent(DataFormats.Text))
				{
					TextBox  txt = (TextBox)this.ActiveControl;
					// A selection is removed first, so the pasted text replaces it at the same
					// caret position.
					if(txt.SelectionLength > 0)
					{
						int intLocationOfCursor = txt.SelectionStart ;
						string strText = txt.Text.Remove(txt.SelectionStart, txt.SelectionLength);
						txt.Text=strText;
						txt.SelectionStart = intLocationOfCursor ;
					}
					int intCursorLocX = txt.SelectionStart;
					string strToBeInserted = (string) idata.GetData(DataFormats.Text);
					string strDestText = txt.Text ;
					string strNewText = strDestText.Insert(intCursorLocX, strToBeInserted);
					txt.Text = strNewText;
				}
			}
		}

		/// <summary>
		/// As the form's CancelButton, it also runs when Escape is pressed.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cleared so that the Closing handler lets the form close without asking to save.
			blnDataChanged = false;
			this.Close();
		}

		/// <summary>
		/// Doubles every single quote so the text can sit inside a single-quoted SQL literal, e.g.
		/// it's becomes it''s. An empty string has no quote and is returned as is.
		/// </summary>
		private string HochKomma(string tmpText)
		{
			string tmpString = tmpText;
			string strHoch = "" ;
			string strChar = "";
			// With no quote, IndexOf returns -1 and the input is returned unchanged. A null
			// argument throws at this call.
			int kk = tmpString.IndexOf("'", 0, tmpString.Length);
			if(kk >= 0)
			{
				for(int j=0;j< tmpString.Length; j++)
				{
					// Copies one character at a time and doubles each quote, so "O'Neil" becomes
					// "O''Neil".
					strChar = tmpString.Substring(j,1);
					if(strChar == "'")
					{
						strChar = "''";
					}
					strHoch += strChar;
				}
			}
			else
			{
				strHoch = tmpText ;
			}
			return strHoch;
		}

		/// <summary>
		/// Assigns the grid first, then the statement. The cDataGridStyles setters do the reload,
		/// using the grdX and sqlStatement values held by this form.
		/// </summary>
		internal void RefreshMainGrid()
		{
			cDataGridStyles clsGS = new cDataGridStyles() ;
			clsGS.prpGrid = grdX;
			clsGS.prpGridEvents = sqlStatement;	
		}

		/// <summary>
		/// Picking a different list item counts as a change, as TextChanged does.
		/// </summary>
		private void cboEvents_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			blnDataChanged = true;
		}
		
		/// <summary>
		/// Unlike helpProvider1, these pass the help file name without the working-directory
		/// prefix.
		/// </summary>
		private void mnuIndex_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(this, frmMain.CS_HELP_FILES);		
		}

		private void mnuContents_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, frmMain.CS_HELP_FILES);						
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
		/// <summary>
		/// Runs for every way of closing: Close calls, the window's close box and the Cancel
		/// button. Paths that have already saved or discarded clear blnDataChanged first, so they
		/// pass through without a prompt.
		/// </summary>
		private void frmEvents_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Asks only when there are unsaved changes. A false result from CloseFormX keeps the
			// form open.
			if (blnDataChanged == true)
			{
				if(CloseFormX() == false) e.Cancel = true ;
			}
		}
		/// <summary>
		/// Unlike CloseForm, it never calls Close. It only tells the Closing handler whether to go
		/// ahead.
		/// </summary>
		private bool CloseFormX()
		{
			cMessages clsMessages = new cMessages();
			DialogResult HitYes = clsMessages.SaveDataChanges();
			// The form stays open only on Cancel or on a failed save. Every other answer lets it
			// close.
			if(HitYes == DialogResult.Yes)
				if(DataSave() == false)return false;
				else return true;
			else if (HitYes == DialogResult.No)
				return true;
			else  if (HitYes == DialogResult.Cancel)
				return false;
			else
				return true;
		}
	}
}
