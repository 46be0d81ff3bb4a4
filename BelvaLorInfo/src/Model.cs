using System;
using System.Globalization;
using System.Threading;

namespace BelvaLor.Info
{
	/// <summary>
	/// Modell mit gemeinsamen Funktionen aller Modelle
	/// </summary>
	public abstract class Model
	{
		/// <summary>
		/// CurrentCultureInfo of WindowsOS
		/// </summary>
		public CultureInfo CurrentCulture
		{
			// Follows the calling thread, so every parse below depends on the culture of whichever
			// thread runs it.
			get
			{
				return Thread.CurrentThread.CurrentCulture;
			}
		}

		
		public Model()
		{ }


		/// <summary>
		/// Gibt einen Text von einem Objekt zurück.
		/// </summary>
		///<param name="obj">der Text des Objekt als String</param>
		///<returns>Text</returns>
		protected string getString( object obj )
		{
			if ( obj != null )
			{
				return obj.ToString();
			}
			else
			{
				return string.Empty;
			}
		}


		/// <summary>
		/// Gibt das Datum als DateTime-Format zurück.
		/// </summary>
		///<param name="dateTime">Datum</param>
		///<returns>Datum als DateTime</returns>
		protected DateTime getDateTime( string dateTime )
		{
			// dateTime must not be null. An empty string returns DateTime.MinValue instead of
			// throwing.
			if ( 0 < dateTime.Length )
			{
				return DateTime.Parse( dateTime, this.CurrentCulture );
			}
			else
			{
                return DateTime.MinValue;
			}
		}


		/// <summary>
		/// Gibt datum in DateTime-Format zurück.
		/// </summary>
		///<param name="obj">Datum als Objekt vom Typ object</param>
		///<returns>Datum im Format DateTime</returns>
		protected DateTime getDateTime( object obj )
		{
			// An empty value returns 1 January 1960, not MinValue as the string overload does. obj
			// must not be null.
			DateTime datum = new DateTime( 1960, 1, 1 );
			string s = obj.ToString();

			if ( s == null || s.Length == 0 )
			{
				return datum;
			}

			try 
			{
				if ( 0 < s.Length )
				{
					datum = DateTime.Parse( s, this.CurrentCulture );
				}
			}
			catch 
			{
				// Fallback for text the culture cannot parse. Characters 0-1 are taken as day, 3-4
				// as month and 6-9 as year, then reordered as month.day.year. For example
				// "25/12/1980" becomes "12.25.1980", which is parsed again with the current
				// culture.
				try 
				{
					//umrechnen
					string jahr = s.Substring( 6, 4 );
					string monat = s.Substring( 3, 2 );
					string tag = s.Substring( 0, 2 );
					datum = DateTime.Parse( string.Format( "{0}.{1}.{2}", monat, tag, jahr ) );
				}
				catch 
				{
					string text = string.Empty;
					if( s != null && 0 < s.Length )
					{
						text = s;
					}
					// The exception carries the original text, so the bad value can be traced to
					// its source.
					throw( new Exception( "Ungültiges Datum vorgefunden (" + text + ")" ) );
				}
			}

			return datum;
		}


		/// <summary>
		/// Gibt die Zahl als Integer ab.
		/// </summary>
		///<param name="obj">Zahl als Objekt vom Typ object</param>
		///<returns>Zahl als Integer</returns>
		protected int getInt( object obj )
		{
			// DBNull gives 0. Any other value is parsed from its text with the current culture; a
			// null reference is not DBNull and throws.
			if ( obj == System.DBNull.Value )
			{
				return 0;
			}
			else
			{
				return int.Parse( obj.ToString(), this.CurrentCulture );
			}
		}


		/// <summary>
		/// Gibt die Zahl in einem kurzen Integer zurück.
		/// </summary>
		///<param name="obj">Zahl als Objekt vom Typ object</param>
		///<returns>Zahl als kurzer Integer</returns>
		protected short getShort( object obj )
		{
			if ( obj == System.DBNull.Value )
			{
				return 0;
			}
			else
			{ 
				return short.Parse( obj.ToString(), this.CurrentCulture );
			}
		}


		/// <summary>
		/// Gibt die Zahl in einem Dezimalformat zurück.
		/// </summary>
		///<param name="obj">Zahl als Objekt vom Typ object</param>
		///<returns>Zahl</returns>
		protected decimal getDecimal( object obj )
		{
			if ( obj == System.DBNull.Value )
			{
				return 0;
			}
			else
			{ 
				return decimal.Parse( obj.ToString(), this.CurrentCulture );
			}
		}


		/// <summary>
		/// Gibt die Zahl in einem double Format zurück.
		/// </summary>
		///<param name="obj">Zahl als Objekt vom Typ object</param>
		///<returns>Zahl</returns>
		protected double getDouble( object obj )
		{
			// Parsing follows the thread culture: "1,5" reads as 1.5 where comma is the decimal
			// separator, but as 15 under en-US, where the comma counts as a group separator.
			if ( obj == System.DBNull.Value )
			{
				return 0;
			}
			else
			{ 
				return double.Parse( obj.ToString(), this.CurrentCulture );
			}
		}


		/// <summary>
		/// Gibt gekürzten text zurück der als Parameter übergeben wird.
		/// </summary>
		///<param name="text">des zu kürzenden Textes</param>
		///<param name="length">gewünschte länge ist ein Integer</param>
		///<returns>verkürzter Text</returns>
		protected string trim( string text, int length )
		{
			// Whitespace is removed before the length check. So trim("  abcdef  ", 3) returns
			// "abc" and trim(" ab ", 5) returns "ab". Null and empty text come back unchanged, and
			// length must not be negative.
			if ( text != null )
			{
				text = text.Trim();
			}

            if (text == null || text.Length == 0 || length >= text.Length) return text;

            return text.Substring(0, length);
		}
	}
}
