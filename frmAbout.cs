/*
 * Shows the application's about dialog. It fills its labels from the main form's application name
 * and the product version. Hovering over either picture shows a hand cursor, and clicking either
 * one calls ConnectToWebsite on a new cPS instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenleVex
{
	public partial class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pic1;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.PictureBox picPSIcon;
		private System.Windows.Forms.Label lblAbout;
		private System.Windows.Forms.Label lblCopyrightDate;
		private System.Windows.Forms.Label lblVersion;
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because the labels it fills are created there.
			InitForm();
		}

		private void InitForm()
		{
			lblAbout.Text = frmMain.CS_APP_NAME;
			lblCopyrightDate.Text = "Copyright 2003 ZenneNia";
			lblVersion.Text = "Version: " + Application.ProductVersion;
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

		private void pic1_MouseHover(object sender, System.EventArgs e)
		{
			pic1.Cursor = Cursors.Hand;	
		}

		private void picPSIcon_MouseHover(object sender, System.EventArgs e)
		{
			picPSIcon.Cursor = Cursors.Hand;
		}

		private void pic1_Click(object sender, System.EventArgs e)
		{
			// A new cPS is created on every click, and both pictures run the same call.
			cPS clsPS = new cPS();

			clsPS.ConnectToWebsite();
		}

		private void picPSIcon_Click(object sender, System.EventArgs e)
		{
			cPS clsPS = new cPS();
			
			clsPS.ConnectToWebsite();
		}
	}
}
