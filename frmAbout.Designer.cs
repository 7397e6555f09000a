namespace RenleVex
{
	public partial class frmAbout
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAbout));
			this.pic1 = new System.Windows.Forms.PictureBox();
			this.picPSIcon = new System.Windows.Forms.PictureBox();
			this.lblAbout = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyrightDate = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pic1
			// 
			this.pic1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pic1.Image")));
			this.pic1.Location = new System.Drawing.Point(8, 8);
			this.pic1.Name = "pic1";
			this.pic1.Size = new System.Drawing.Size(296, 64);
			this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pic1.TabIndex = 0;
			this.pic1.TabStop = false;
			this.pic1.Click += new System.EventHandler(this.pic1_Click);
			this.pic1.MouseHover += new System.EventHandler(this.pic1_MouseHover);
			// 
			// picPSIcon
			// 
			this.picPSIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("picPSIcon.Image")));
			this.picPSIcon.Location = new System.Drawing.Point(8, 88);
			this.picPSIcon.Name = "picPSIcon";
			this.picPSIcon.Size = new System.Drawing.Size(32, 32);
			this.picPSIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picPSIcon.TabIndex = 1;
			this.picPSIcon.TabStop = false;
			this.picPSIcon.Click += new System.EventHandler(this.picPSIcon_Click);
			this.picPSIcon.MouseHover += new System.EventHandler(this.picPSIcon_MouseHover);
			// 
			// lblAbout
			// 
			this.lblAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAbout.Location = new System.Drawing.Point(56, 88);
			this.lblAbout.Name = "lblAbout";
			this.lblAbout.Size = new System.Drawing.Size(248, 24);
			this.lblAbout.TabIndex = 2;
			this.lblAbout.Text = "lblAbout";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(56, 112);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(248, 16);
			this.lblVersion.TabIndex = 3;
			this.lblVersion.Text = "lblVersion";
			// 
			// lblCopyrightDate
			// 
			this.lblCopyrightDate.Location = new System.Drawing.Point(56, 136);
			this.lblCopyrightDate.Name = "lblCopyrightDate";
			this.lblCopyrightDate.Size = new System.Drawing.Size(248, 16);
			this.lblCopyrightDate.TabIndex = 4;
			this.lblCopyrightDate.Text = "lblCopyrightDate";
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(56, 152);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(248, 16);
			this.lblCopyright.TabIndex = 5;
			this.lblCopyright.Text = "All rights reserved.";
			// 
			// frmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 180);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblCopyright,
																		  this.lblCopyrightDate,
																		  this.lblVersion,
																		  this.lblAbout,
																		  this.picPSIcon,
																		  this.pic1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
