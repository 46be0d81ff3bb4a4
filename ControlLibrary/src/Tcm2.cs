/*
 * Draws a half-ellipse chart whose flat edge lies on the control's bottom: a gold upper half, a
 * turquoise wedge for FFM starting at the left, and an inner ellipse, inset by 20 pixels, split
 * into a plum ECM wedge and a tomato BCM wedge that together share the FFM angle. FM drives FFM as
 * 100 - FM, while ECM and BCM are set independently. Every property setter calls Invalidate
 * without comparing values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ControlLibrary
{
	/// <summary>
	/// Summary description for Tcm2.
	/// </summary>
	public class Tcm2 : BaseControl
	{
		#region Designer Members

		private System.ComponentModel.Container components = null;

		[Category( "Radius" )]
		[Description( "Der innere Radius." )]
		public PointF Radius1
		{
			get { return _radius1; }
			set
			{
				_radius1 = value;
				Invalidate();
			}
		}

		[Category( "Radius" )]
		[Description( "Der äußere Radius." )]
		public PointF Radius2
		{
			get { return _radius2; }
			set
			{
				_radius2 = value;
				Invalidate();
			}
		}

		[Category( "Radius" )]
		[Description( "Legt fest, ob der äußere Radius automatisch berechnent wird." )]
		public bool IsAutoRadius
		{
			get { return _isAutoRadius; }
			set
			{
				_isAutoRadius = value;
				Invalidate();
			}
		}

		[Category( "Values" )]
		[Description( "Fettmasse." )]
		public double FM
		{
			get { return _fm; }
			set
			{
				_fm = value;
				_ffm = 100-_fm;
				Invalidate();
			}
		}

		[Category( "Values" )]
		[Description( "Extrazellulär-Masse." )]
		public double ECM
		{
			get { return _ecm; }
			set
			{
				_ecm = value;
				Invalidate();
			}
		}

		[Category( "Values" )]
		[Description( "Körperzell-Masse." )]
		public double BCM
		{
			get { return _bcm; }
			set
			{
				_bcm = value;
				Invalidate();
			}
		}

		#endregion

		private PointF _radius1 = new PointF( 20, 10 );
		private PointF _radius2 = new PointF( 30, 15 );

		private bool _isAutoRadius = true;

		private double _ffm = 78;
		private double _fm = 22;

		private double _ecm = 47.4;
		private double _bcm = 52.6;

		#region Constructors and Destructors

		public Tcm2()
		{
			SetStyle( ControlStyles.Selectable, true );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			SetStyle( ControlStyles.ResizeRedraw, true );

			// SupportsTransparentBackColor is set before the transparent BackColor is assigned,
			// since Windows Forms rejects a transparent BackColor otherwise.
			BackColor = Color.Transparent;
		}


		/// <summary>
		/// Zerstoert die Componente.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				if ( components != null )
					components.Dispose();

			base.Dispose( disposing );
		}

		#endregion

		protected override void paintGraphics( Graphics g )
		{
			// Setze Glaettung
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;

			// zeichne den aeusseren Kreis
			drawBorder( g );
		}

		/// <summary>
		/// The bounding rectangle is twice the control height, so the 180-degree sweep starting at
		/// 180 degrees (the left, going clockwise in GDI+) covers the upper half, whose centre sits
		/// on the bottom edge.
		/// </summary>
		private void drawBorder( Graphics g )
		{
			// Hintergrund kreis und umrandung
			using ( Brush brush = new SolidBrush( Color.Gold ) )
				g.FillPie( brush, 0, 0, Width - 1, Height * 2 - 1, 180, 180 );

			using ( Pen pen = new Pen( Color.Black, 1 ) )
				g.DrawPie( pen, 0, 0, Width - 1, Height * 2 - 1, 180, 180 );

			// The FFM share as an angle: FFM 78 gives 140.4 degrees, leaving 39.6 degrees of the
			// gold background as the FM part.
			float aFFM = (float)(180f * _ffm / 100);

			// FFM
			using ( Brush ffmBrush = new SolidBrush( Color.DarkTurquoise ) )
				g.FillPie( ffmBrush, 0, 0, Width - 1, Height * 2 - 1, 180, aFFM );

			using ( Pen pen = new Pen( Color.Black, 1 ) )
				g.DrawPie( pen, 0, 0, Width - 1, Height * 2 - 1, 180, aFFM );

			// ECM and BCM split the FFM angle: with 47.4 and 52.6 they get 66.55 and 73.85
			// degrees, which add back to 140.4 only when ECM + BCM = 100.
			float aECM = (float)(aFFM * _ecm / 100);

			// ECM
			using ( Brush ecmBrush = new SolidBrush( Color.Plum ) )
				g.FillPie( ecmBrush, 20, 20, Width - 1 - 40, Height * 2 - 1 - 40, 180, aECM );

			using ( Pen pen = new Pen( Color.Black, 1 ) )
				g.DrawPie( pen, 20, 20, Width - 1 - 40, Height * 2 - 1 - 40, 180, aECM );

			// The BCM wedge starts where the ECM wedge ends, at 180 + aECM.
			float aBCM = (float)(aFFM * _bcm / 100);

			// BCM
			using ( Brush bcmBrush = new SolidBrush( Color.Tomato ) )
				g.FillPie( bcmBrush, 20, 20, Width - 1 - 40, Height * 2 - 1 - 40, 180 + aECM, aBCM );

			using ( Pen pen = new Pen( Color.Black, 1 ) )
				g.DrawPie( pen, 20, 20, Width - 1 - 40, Height * 2 - 1 - 40, 180 + aECM, aBCM );
		}
	}
}
