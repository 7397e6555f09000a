namespace RenleVex
{
	public partial class frmDisplayEvent
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDisplayEvent));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtEvent = new System.Windows.Forms.TextBox();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.txtDaysTil = new System.Windows.Forms.TextBox();
			this.txtNotes = new System.Windows.Forms.TextBox();
			this.picAlert = new System.Windows.Forms.PictureBox();
			this.picInfo = new System.Windows.Forms.PictureBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(56, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Event:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(56, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Date:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(56, 94);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Time:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(56, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Days til:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(56, 146);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Notes:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 14);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(176, 20);
			this.txtName.TabIndex = 6;
			this.txtName.Text = "";
			// 
			// txtEvent
			// 
			this.txtEvent.Location = new System.Drawing.Point(112, 40);
			this.txtEvent.Name = "txtEvent";
			this.txtEvent.ReadOnly = true;
			this.txtEvent.Size = new System.Drawing.Size(176, 20);
			this.txtEvent.TabIndex = 7;
			this.txtEvent.Text = "";
			// 
			// dtpDate
			// 
			this.dtpDate.Enabled = false;
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDate.Location = new System.Drawing.Point(112, 66);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(104, 20);
			this.dtpDate.TabIndex = 8;
			// 
			// dtpTime
			// 
			this.dtpTime.Enabled = false;
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTime.Location = new System.Drawing.Point(112, 92);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.Size = new System.Drawing.Size(104, 20);
			this.dtpTime.TabIndex = 9;
			// 
			// txtDaysTil
			// 
			this.txtDaysTil.Location = new System.Drawing.Point(112, 118);
			this.txtDaysTil.Name = "txtDaysTil";
			this.txtDaysTil.ReadOnly = true;
			this.txtDaysTil.Size = new System.Drawing.Size(48, 20);
			this.txtDaysTil.TabIndex = 10;
			this.txtDaysTil.Text = "";
			// 
			// txtNotes
			// 
			this.txtNotes.Location = new System.Drawing.Point(112, 144);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.ReadOnly = true;
			this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNotes.Size = new System.Drawing.Size(176, 56);
			this.txtNotes.TabIndex = 11;
			this.txtNotes.Text = "";
			// 
			// picAlert
			// 
			this.picAlert.Image = ((System.Drawing.Bitmap)(resources.GetObject("picAlert.Image")));
			this.picAlert.Location = new System.Drawing.Point(12, 14);
			this.picAlert.Name = "picAlert";
			this.picAlert.Size = new System.Drawing.Size(32, 32);
			this.picAlert.TabIndex = 12;
			this.picAlert.TabStop = false;
			this.picAlert.Visible = false;
			// 
			// picInfo
			// 
			this.picInfo.Image = ((System.Drawing.Bitmap)(resources.GetObject("picInfo.Image")));
			this.picInfo.Location = new System.Drawing.Point(12, 56);
			this.picInfo.Name = "picInfo";
			this.picInfo.Size = new System.Drawing.Size(32, 32);
			this.picInfo.TabIndex = 13;
			this.picInfo.TabStop = false;
			this.picInfo.Visible = false;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(112, 212);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 28);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// frmDisplayEvent
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 252);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnOk,
																		  this.picInfo,
																		  this.picAlert,
																		  this.txtNotes,
																		  this.txtDaysTil,
																		  this.dtpTime,
																		  this.dtpDate,
																		  this.txtEvent,
																		  this.txtName,
																		  this.label6,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDisplayEvent";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmDisplayEvent";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDisplayEvent_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
