namespace RenleVex
{
	public partial class frmSplash
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSplash));
			this.pic1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pic1
			// 
			this.pic1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pic1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pic1.Image")));
			this.pic1.Name = "pic1";
			this.pic1.Size = new System.Drawing.Size(320, 200);
			this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pic1.TabIndex = 0;
			this.pic1.TabStop = false;
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 200);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pic1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmSplash";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
