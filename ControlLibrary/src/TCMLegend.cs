/*
 * Draws a legend of a ratio line followed by four coloured boxes with labels for fat-free mass,
 * extracellular mass, body cell mass and fat mass. The percentages come in complementary pairs,
 * ECM with BCM and FM with FFM, where setting one member recomputes the other as 100 minus it. All
 * drawing happens in OnPaint, which stores the paint Graphics in _g before the helpers drawText
 * and drawLegendItem use it, while OnPaintBackground fills the client area with AliceBlue. Label
 * texts are looked up by key through getText each time the control paints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TALManager;

namespace ControlLibrary
{
	/// <summary>
	/// Summary description for TCMLegend.
	/// </summary>
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof( TCMLegend ), "Resources.TCMLegend.BMP" )]
	public class TCMLegend : BaseTranslatedControl
	{
		#region Public Members

		[Category( "Appearance" )]
		[Description( "Extrazelluläre Masse in Prozent." )]
		[Browsable( true )]
		[DefaultValue( "50" )]
		public double Ecm
		{
			get { return _ecm; }
			set
			{
				// Keeps Ecm + Bcm = 100: setting Ecm to 40 makes Bcm 60, and the Bcm setter does
				// the same in reverse; Fm and Ffm are paired the same way.
				if ( value != _ecm )
				{
					_ecm = value;
					_bcm = 100 - _ecm;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Körperzellmasse Masse in Prozent." )]
		[Browsable( true )]
		[DefaultValue( 50 )]
		public double Bcm
		{
			get { return _bcm; }
			set
			{
				if ( value != _bcm )
				{
					_bcm = value;
					_ecm = 100 - _bcm;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Fettmasse in Prozent." )]
		[Browsable( true )]
		[DefaultValue( 30 )]
		public double Fm
		{
			get { return _fm; }
			set
			{
				if ( value != _fm )
				{
					_fm = value;
					_ffm = 100 - _fm;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Fett-Freie-Masse in Prozent." )]
		[Browsable( true )]
		[DefaultValue( 70 )]
		public double Ffm
		{
			get { return _ffm; }
			set
			{
				if ( value != _ffm )
				{
					_ffm = value;
					_fm = 100 - _ffm;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Breite der Farbmarkierung." )]
		[Browsable( true )]
		[DefaultValue( "10" )]
		public int ColorItemWidth
		{
			get { return _colorItemWidth; }
			set
			{
				if ( value != _colorItemWidth )
				{
					_colorItemWidth = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Höhe der Farbmarkierung." )]
		[Browsable( true )]
		[DefaultValue( "10" )]
		public int ColorItemHeight
		{
			get { return _colorItemHeight; }
			set
			{
				if ( value != _colorItemHeight )
				{
					_colorItemHeight = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Zeilenabstand." )]
		[Browsable( true )]
		[DefaultValue( 1 )]
		public double LineIntend
		{
			get { return _lineIntend; }
			set
			{
				if ( value != _lineIntend )
				{
					_lineIntend = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Not derived from Ecm and Bcm; it is set on its own and shown on the first legend line
		/// with two decimals.
		/// </summary>
		public double EcmDivBcm
		{
			get { return _ecmDivBcm; }
			set
			{
				if ( value != _ecmDivBcm )
				{
					_ecmDivBcm = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Anzeigefarbe für die ECM." )]
		[Browsable( true )]
		[DefaultValue( "Plum" )]
		public Color ColorEcm
		{
			get { return _colorEcm; }
			set
			{
				if ( value != _colorEcm )
				{
					_colorEcm = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Anzeigefarbe für die BCM." )]
		[Browsable( true )]
		[DefaultValue( "Tomato" )]
		public Color ColorBcm
		{
			get { return _colorBcm; }
			set
			{
				if ( value != _colorBcm )
				{
					_colorBcm = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Anzeigefarbe für die FM." )]
		[Browsable( true )]
		[DefaultValue( "Gold" )]
		public Color ColorFm
		{
			get { return _colorFm; }
			set
			{
				if ( value != _colorFm )
				{
					_colorFm = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Anzeigefarbe für die FM." )]
		[Browsable( true )]
		[DefaultValue( "DarkTurquoise" )]
		public Color ColorFfm
		{
			get { return _colorFfm; }
			set
			{
				if ( value != _colorFfm )
				{
					_colorFfm = value;
					Invalidate();
				}
			}
		}

		#endregion

		#region Designer Members

		/// <summary>
		/// Set at the start of each OnPaint from the paint event's Graphics; drawText and
		/// drawLegendItem draw through it, so they may only run after that assignment within the
		/// same paint.
		/// </summary>
		protected Graphics _g;

		private System.ComponentModel.Container components = null;

		#endregion

		private double _ecm = 50; // Masse in Prozent
		private double _bcm = 50; // Masse in Prozent
		private double _fm = 30; // Masse in Prozent
		private double _ffm = 70; // Masse in Prozent

		private int _colorItemWidth = 10;
		private int _colorItemHeight = 10;
		/// <summary>
		/// Multiplier for the extra row spacing, applied to the measured text height only when that
		/// height exceeds ColorItemHeight.
		/// </summary>
		private double _lineIntend = 0.5;

		private double _ecmDivBcm = 0;

		private Color _colorEcm = Color.Plum;
		private Color _colorBcm = Color.Tomato;
		private Color _colorFm = Color.Gold;
		private Color _colorFfm = Color.DarkTurquoise;

		/// <summary>
		/// Placeholder key text until Translate or OnPaint replaces it with the translated string.
		/// </summary>
		private string _ecmDivBcmText = "[ECM_BCM_RATIO]";

		#region Constructors and Destructors

		public TCMLegend( CTALManager talm )
			: base( talm, null )
		{
			InitializeComponent();

			init();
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

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private void init()
		{
			// Control Style und Eigenschaften festlegen
			SetStyle( ControlStyles.Selectable, false );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			// Anchored on all four sides, so the legend stretches with its parent; OnResize then
			// repaints it.
			Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		}

		private void drawText( string text, float x, float y )
		{
			using ( SolidBrush brush = new SolidBrush( ForeColor ) )
			{
				// Labels are drawn in a 7-point font of the control's font family, whatever the
				// size of the control's own Font.
				using ( Font drawFont = new Font( Font.FontFamily, 7, GraphicsUnit.Point ) )
				{
					_g.DrawString( text, drawFont, brush, x, y );
				}
			}
		}

		private void drawLegendItem( string text, Color color, int x, int y, int width, int height, int sizeDiff )
		{
			using ( SolidBrush brush = new SolidBrush( color ) )
			{
				_g.FillRectangle( brush, x, y, width, height );
				_g.DrawRectangle( Pens.Black, x, y, width, height );
				// The label starts half a box width past the box's right edge (x + 1.5 * width, 15
				// pixels from x for a 10-pixel box) and is shifted down by sizeDiff to centre it
				// on a taller box.
				drawText( text, x + 1.5f * width, y + sizeDiff );
			}
		}

		protected override void Translate()
		{
			_ecmDivBcmText = getText( "ECM_BCM_RATIO" );
		}

		/// <summary>
		/// Draws nothing; the legend is rendered entirely in OnPaint.
		/// </summary>
		protected override void paintGraphics( Graphics g )
		{
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );

			// The ratio label is refreshed on every paint, not only in Translate.
			_ecmDivBcmText = getText( "ECM_BCM_RATIO" );

			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			_g = e.Graphics;

			// ggf. das 1. element einzeilig einruecken
			SizeF tmpSize = _g.MeasureString( "W", Font );

			int intend = 0;
			int yNorm = 0;
			int yText = 0;

			// Row layout depends on which is taller, a text line or a box. Text taller: with a
			// 13-pixel text height, 10-pixel boxes and _lineIntend 0.5, rows get 6 extra pixels
			// and boxes move down (13 - 10) / 2 = 1 pixel. Box taller: rows get half a box height
			// extra and the text moves down by half the difference.
			if ( tmpSize.Height > ColorItemHeight )
			{
				intend = (int)( tmpSize.Height * _lineIntend );
				yNorm = 0;
				yText = ( (int)tmpSize.Height - ColorItemHeight ) / 2;
			}
			else
			{
				intend = ColorItemHeight / 2;
				yNorm = ( ColorItemHeight - (int)tmpSize.Height ) / 2;
				yText = 0;
			}

			// The left margin is the width of one "W" and the first line starts half a text height
			// down; each later row advances by the box height plus intend.
			int x = (int)tmpSize.Width;
			int y = (int)tmpSize.Height / 2;

			int w = _colorItemWidth;
			int h = _colorItemHeight;

			// zeichne das 1. element
			drawText( String.Format( "{0} = {1:0.00}", _ecmDivBcmText, _ecmDivBcm ), x, y );
			y = y + h + intend;

			// zeilel z.B. "50% Fett-freier Anteil"
			drawLegendItem( String.Format( "{0} {1:N1}%", getText( "FATFREEMASS" ), _ffm ), _colorFfm, x, y + yText, w, h, yNorm );
			// The ECM and BCM rows below are indented by 2 * (w - 1), 18 pixels for 10-pixel
			// boxes, placing them under the fat-free row.
			y = y + h + intend;

			// zeilel z.B. "30% extrazelluläres Wasser"
			drawLegendItem( String.Format( "{0} ECM {1:N1} FFM%", getText( "EXTRACELLULARMASS" ), _ecm ), _colorEcm, x + 2 * ( w - 1 ), y + yText, w, h, yNorm );
			y = y + h + intend;

			// zeilel z.B. "20% Zellwasser"
			drawLegendItem( String.Format( "{0} BCM {1:N1} FFM%", getText( "BODYCELLMASS" ), _bcm ), _colorBcm, x + 2 * ( w - 1 ), y + yText, w, h, yNorm );
			y = y + h + intend;

			// zeilel z.B. "50% Fett"
			drawLegendItem( String.Format( "{0} {1:N1}%", getText( "FATMASS" ), _fm ), _colorFm, x, y + yText, w, h, yNorm );

			// Aussenlinie des Controls zeichnen
			_g.DrawRectangle( Pens.Black, 0, 0, Width - 1, Height - 1 );
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			Invalidate();
		}

		protected override void OnPaintBackground( PaintEventArgs pevent )
		{
			// Fills AliceBlue over whatever the base painted, so BackColor does not show through.
			base.OnPaintBackground( pevent );

			using ( SolidBrush brush = new SolidBrush( Color.AliceBlue ) )
				pevent.Graphics.FillRectangle( brush, ClientRectangle );
		}
	}
}
