/*
 * Holds the shared state of a horizontal status bar control and turns mouse input on it into value
 * events; drawing is left to derived classes, which read the protected fields. Median, LimitLow,
 * LimitHigh, Target and Position are stored multiplied by Factor and divided by it again when
 * read, while Min and Max stay unscaled integers. Every property setter stores a changed value and
 * calls Invalidate, so any change triggers a repaint. Mouse presses, and moves with the left
 * button held, are mapped from the pixel column to a value between Min and Max and raised through
 * OnStatBarClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BelvaLor.Framework;
using BelvaLor.Kernel;

namespace ControlLibrary
{
	/// <summary>
	/// Summary description for StatBarBase.
	/// </summary>
	public abstract class StatBarBase : BaseControl
	{
		#region Public Members

		/// <summary>
		/// Changing Factor does not rescale the stored values, so the scaled getters then read
		/// differently: with Position set to 2.5 at Factor 10, _position holds 25, and after Factor
		/// becomes 5 Position reads 5. At Factor 0 those getters divide by zero and yield infinity
		/// or NaN.
		/// </summary>
		public double Factor
		{
			get { return _factor; }
			set
			{
				if ( _factor != value )
				{
					_factor = value;
					Invalidate();
				}
			}
		}

		public double Median
		{
			get { return _median / _factor; }
			set
			{
				// The value is stored in scaled form; at Factor 2 a Median of 3 is kept as 6, and
				// the getter returns 6 / 2 = 3. LimitLow, LimitHigh, Target and Position follow
				// the same pattern.
				double tmp = value * _factor;

				if ( tmp != _median )
				{
					_median = tmp;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Wert der unteren Grenze." )]
		[DefaultValue( 0 )]
		public virtual double LimitLow
		{
			get { return _limitLow / _factor; }
			set
			{
				double tmp = value * _factor;

				if ( tmp != _limitLow )
				{
					_limitLow = tmp;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Wert der oberen Grenze." )]
		[DefaultValue( 0 )]
		public double LimitHigh
		{
			get { return _limitHigh / _factor; }
			set
			{
				double tmp = value * _factor;

				if ( tmp != _limitHigh )
				{
					_limitHigh = tmp;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Zielwert." )]
		[DefaultValue( 0 )]
		public double Target
		{
			get { return _target / _factor; }
			set
			{
				double tmp = value * _factor;

				if ( tmp != _target )
				{
					_target = tmp;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Kleinster möglicher Wert." )]
		[DefaultValue( 0 )]
		public int Min
		{
			get { return _min; }
			set
			{
				if ( value != _min )
				{
					_min = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Declared with new, so it does not override any inherited Max: calls made through a
		/// base-class reference do not reach this property.
		/// </summary>
		[Category( "Appearance" )]
		[Description( "Größter möglicher Wert." )]
		[DefaultValue( 100 )]
		public new int Max
		{
			get { return _max; }
			set
			{
				if ( value != _max )
				{
					_max = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Farbe des Randes." )]
		[DefaultValue( "Black" )]
		public Color BorderColor
		{
			get { return _borderColor; }
			set
			{
				if ( value != _borderColor )
				{
					_borderColor = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Dicke des Randes." )]
		[DefaultValue( 1 )]
		public int BorderWidth
		{
			get { return _borderWidth; }
			set
			{
				if ( value != _borderWidth )
				{
					_borderWidth = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Gibt an, ob die Farbbereiche ineinander laufen, oder legt es fest." )]
		[DefaultValue( true )]
		public bool GradientColors
		{
			get { return _gradientColors; }
			set
			{
				if ( value != _gradientColors )
				{
					_gradientColors = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Gibt an, ob 3 Farbbereiche vorhanden sind, oder legt es fest." )]
		[DefaultValue( false )]
		public bool Is3Color
		{
			get { return _is3Color; }
			set
			{
				if ( value != _is3Color )
				{
					_is3Color = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// gibt an, ob die Gradient-Colors von den Balken-Farben abhaengig sind oder von der Lage
		/// des Sliders
		/// </summary>
		public bool IsGradientV2 { get; set; } = false;

		/// <summary>
		/// Farbe der ersten Hälfte des Balkens.
		/// </summary>
		[Category( "Appearance" )]
		[Description( "Farbe des Balkens." )]
		[DefaultValue( "Red" )]
		public Color BarColor
		{
			get { return _barColor; }
			set
			{
				if ( value != _barColor )
				{
					_barColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Farbe der zweiten Hälfte des Balkens.
		/// </summary>
		[Category( "Appearance" )]
		[Description( "2. Farbe des Balkens." )]
		[DefaultValue( "Yellow" )]
		public Color BarColor2
		{
			get { return _barColor2; }
			set
			{
				if ( value != _barColor2 )
				{
					_barColor2 = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Farbe der dritte Hälfte des Balkens.
		/// </summary>
		[Category( "Appearance" )]
		[Description( "3. Farbe des Balkens." )]
		[DefaultValue( "Green" )]
		public Color BarColor3
		{
			get { return _barColor3; }
			set
			{
				if ( value != _barColor3 )
				{
					_barColor3 = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Position des angezeigten Wertes im Bereich.
		/// </summary>
		[Category( "Appearance" )]
		[Description( "Wert, welcher angezeigt werden soll." )]
		[DefaultValue( 0 )]
		public double Position
		{
			get { return _position / _factor; }
			set
			{
				double tmp = value * _factor;

				if ( tmp != _position )
				{
					_position = tmp;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gibt an, ob der Smilie angezeigt werden soll, oder nicht.
		/// </summary>
		[Category( "Appearance" )]
		[Description( "Gibt an, ob das Smilie angezeigt werden soll oder nicht." )]
		[DefaultValue( true )]
		public bool ShowSmilie
		{
			get { return _showSmilie; }
			set
			{
				if ( value != _showSmilie )
				{
					_showSmilie = value;
					Invalidate();
				}
			}
		}

		[Category( "Appearance" )]
		[Description( "Gibt an, ob statt einem lächelndem Smilie ein trauriges angezeigt werden soll und umgekehrt." )]
		[DefaultValue( false )]
		public bool InvertSmilie
		{
			get { return _invertSmilie; }
			set
			{
				if ( value != _invertSmilie )
				{
					_invertSmilie = value;
					Invalidate();
				}
			}
		}

		#endregion

		#region For Drawing

		/// <summary>
		/// Raised from OnMouseDown for any button and from OnMouseMove only while the left button
		/// is held; the arguments carry the rounded value in Min/Max units.
		/// </summary>
		public event StatusBarMouseEventHandler OnStatBarClicked;

		protected int _max = 100;
		protected Color _borderColor = Color.Black;
	    protected int _borderWidth = 1;
		protected bool _gradientColors = true;

		protected double _limitLow;
		protected double _limitHigh;

		protected double _target;

		protected int _min;
		protected bool _is3Color;

		protected Color _barColor = Color.Red;
		protected Color _barColor2 = Color.Yellow;
		protected Color _barColor3 = Color.Green;

		protected bool _showSmilie = true;
		protected bool _invertSmilie;

		protected double _position;
		protected double _median;

		protected double _factor;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Factor starts at 1, so the scaled properties store and return values unchanged until
		/// another factor is set.
		/// </summary>
		public StatBarBase()
		{
			_factor = 1;
		}

		#endregion

		#region Private, Protected and Class-Internal Methods

		/// <summary>
		/// Draws text with its left edge at x, or, when center is set, horizontally centred on x;
		/// the measured width is truncated to an int before halving, so 37.6 pixels becomes 37 and
		/// x moves left by 18.
		/// </summary>
		protected void drawText( Graphics g, Font font, Color color, int x, int y, string text, bool center )
		{
			if ( center )
			{
				SizeF size = g.MeasureString( text, font );
				x -= (int)size.Width / 2;
			}

			using ( SolidBrush brush = new SolidBrush( color ) )
				g.DrawString( text, font, brush, x, y );
		}

		#endregion

		/// <summary>
		/// Maps a pixel column linearly onto the Min..Max range: with Min 0, Max 100 and a
		/// 200-pixel-wide client area, x = 50 gives 50 * 100 / 200 + 0 = 25. The result is in
		/// Min/Max units and is not divided by Factor.
		/// </summary>
		double getPositionFromX( double x )
		{
			double val = (x) * System.Math.Abs(_max - _min) / ClientRectangle.Width + _min;
			return val;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( e.Button==MouseButtons.Left )
			{
				double pos = getPositionFromX( e.X );
				pos = Mathematics.CommercialRound( pos, 0 );

				// While dragging, columns beyond either side of the control are clamped, so x =
				// -20 with Min 0 still reports 0.
				if ( pos < _min )
					pos = _min;

				if ( pos > _max )
					pos = _max;

				StatusBarMouseEventArgs ea = new StatusBarMouseEventArgs( e.Button, e.Clicks, e.X, e.Y, e.Delta, pos );
				OnStatBarClicked?.Invoke( this, ea );
			}

			base.OnMouseMove( e );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Unlike OnMouseMove, the value is not clamped before the event is raised.
			double pos = getPositionFromX( e.X );
			pos = Mathematics.CommercialRound( pos, 0 );
			StatusBarMouseEventArgs ea = new StatusBarMouseEventArgs( e.Button, e.Clicks, e.X, e.Y, e.Delta, pos );
			OnStatBarClicked?.Invoke( this, ea );
			base.OnMouseDown( e ); //AfterMouseDown, da das Event zuerst abgearbeitet werden soll
		}
	}
}
