using System.ComponentModel;
using System.Windows.Forms;

namespace BelvaLor.Controls
{
	/// <summary>
	/// Summary description for BiaZoomControl.
	/// </summary>
	public class BiaZoomControl : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// This panel has no child controls. InitializeComponent only creates the container that
		/// Dispose releases.
		/// </summary>
		public BiaZoomControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// The container exists only after InitializeComponent runs, so a null check guards
				// Dispose.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion

    }
}
