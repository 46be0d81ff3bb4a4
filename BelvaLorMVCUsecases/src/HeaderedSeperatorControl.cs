/*
 * Draws a section heading: an orange caption label at the top-left, over a sunken two-pixel line
 * that stretches with the control's width. Setting Text changes only the caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// Summary description for HeaderedSeperatorControl.
	/// </summary>
	public class HeaderedSeperatorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label uxSeperator;
		private System.Windows.Forms.Label uxHeader;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HeaderedSeperatorControl()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		#region Public members
		/// <summary>
		/// Only the setter is overridden, so reading Text uses the inherited getter and returns the
		/// control's own text, not the caption shown in uxHeader.
		/// </summary>
		[Category("Appearance"), Description("Setzt die Überschrift."), Browsable(true)]
		public override string Text
		{
			set
			{
				uxHeader.Text	= value;
			}
		}

		#endregion

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base class
		/// release the child labels.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.uxHeader = new System.Windows.Forms.Label();
			this.uxSeperator = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// uxHeader
			// 
			this.uxHeader.AutoSize = true;
			this.uxHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.uxHeader.Location = new System.Drawing.Point(0, 0);
			this.uxHeader.Name = "uxHeader";
			this.uxHeader.Size = new System.Drawing.Size(59, 16);
			this.uxHeader.TabIndex = 10;
			this.uxHeader.Text = "Überschrift";
			// 
			// uxSeperator
			// 
			this.uxSeperator.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uxSeperator.Location = new System.Drawing.Point(0, 8);
			this.uxSeperator.Name = "uxSeperator";
			this.uxSeperator.Size = new System.Drawing.Size(776, 2);
			this.uxSeperator.TabIndex = 11;
			// 
			// HeaderedSeperatorControl
			// 
			this.Controls.Add(this.uxHeader);
			this.Controls.Add(this.uxSeperator);
			this.Name = "HeaderedSeperatorControl";
			this.Size = new System.Drawing.Size(776, 16);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
