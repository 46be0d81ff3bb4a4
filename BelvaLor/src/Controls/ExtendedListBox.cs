/*
 * An owner-drawn ListBox that paints each item's ToString text. Rows alternate between white and
 * AlternatingColor, and the selected row uses the system highlight colour. Before painting, the
 * text marker SearchController.TO_MANY_RESULTS_TEXT is replaced with a localised "more than N
 * hits" message fetched through the CTALManager. Items whose text ends in "@deleted@" are drawn in
 * dark grey with the marker removed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BelvaLor.Utils;
using BelvaLor.BusinessLogic.Controller;
using TALManager;

namespace BelvaLor.Controls
{
	public class ExtendedListBox : ListBox
	{
		private System.ComponentModel.IContainer components;

		public Color AlternatingColor { get; set; }
		private CTALManager _talm;

		public ExtendedListBox(CTALManager talm)
		{
			_talm = talm;
			DoubleBuffered = true;
			InitializeComponent();
			// OwnerDrawFixed is what makes the control call OnDrawItem. Without it the custom
			// painting below never runs.
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			bool selected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);
			int index = e.Index;
			if (index >= 0 && index < Items.Count)
			{
				string text = Items[index].ToString();
				Graphics g = e.Graphics;
				// Even indexes are white and odd indexes use AlternatingColor. For example, index
				// 3 gets AlternatingColor unless it is selected.
				Color backgroundColour = selected ? Color.FromKnownColor(KnownColor.Highlight) : ((index % 2 == 0) ? Color.White : AlternatingColor);
				// background of the item
				g.FillRectangle(new SolidBrush(backgroundColour), e.Bounds);
				// the item text
				text = text.Replace(SearchController.TO_MANY_RESULTS_TEXT, String.Format(_talm.GetText("MehrAlsXTreffer"), SearchController.MAX_HITS));

				// The marker is recognised only at the end of the text. Grey for deleted items
				// takes priority over the selected-text brush.
				bool bDeleted = false;
				if (text.EndsWith("@deleted@"))
				{
					text = text.Replace("@deleted@", "");
					bDeleted = true;
				}
				Brush brush = SystemBrushes.WindowText;
				if (selected)
				{
					brush = SystemBrushes.HighlightText;
				}
				if (bDeleted)
				{
					brush = Brushes.DarkGray;
				}
				g.DrawString(text, e.Font, brush, GetItemRectangle(index).Location);
			}
			e.DrawFocusRectangle();
		}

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
