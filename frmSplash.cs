using System.ComponentModel;
using System.Windows.Forms;

namespace RenleVex
{
	/// <summary>
	/// Summary description for frmSplash.
	/// </summary>
	public partial class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pic1;

		/// <summary>
		/// Stays null unless a component is added to it, hence the null check in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSplash()
		{
			InitializeComponent();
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
	}
}
