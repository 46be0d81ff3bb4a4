using System;

namespace BelvaLor.Info
{
	/// <summary>
	///     Struktur für die Rückgabewerte der Berechnung (mit erweiterten Welligkeitsfehlern).
	/// </summary>
	public struct DllResult {
		/// <summary>
		/// This is a struct of public fields. Assigning it or passing it by value copies
		/// everything, so changes to a copy never reach the original.
		/// </summary>
		public short Age;
		public string Sex;
		public short Height;
		public double Weight;
		public short Resistenza;
		public short Reattanza;
		public short FootFootRz;
		public short FootFootXc;
		/// <summary>
		/// Soll raus, nicht verwenden! (siehe Email vom 23.09.2016)
		/// </summary>
		[Obsolete("Soll raus, nicht verwenden! (siehe Email vom 23.09.2016)")]
		public double FFM_FM;
		public double FFM_FM_STD;
		/// <summary>
		/// Backing field of FFMI. The property only passes the value through.
		/// </summary>
		private double _ffmi;
		public double voPa;
		public double voLogPA;
		public double voFFM;
		public double voFFMpct;
		public double voTBW;
		public double voTBWpct;
		public double voECW;
		public double voECWpct;
		public double voTbwFootFoot;
		public double voICW;
		public double voICWpct;
		public double voFAT;
		public double voFATpct;
		public double voMM;
		public double voMMpct;
		public double voECM;
		public double voECMpct;
		public double voECMSUBCM;
		public double voBD;
		public double voBCMI;
		public double voBMR;
		public double voBMI;
		public double voALT;
		public double voPES;
		public double voRAPP;
		public double voNAKPA;
		public double voHRH;
		public double voHRL;

		public double voZeilAnt;
		public double voRDNA;

		/// <summary>
		///     FFM aus Koepergleichung ohne Fehlerstrom
		/// </summary>
		public double voFFMk;

		/// <summary>
		///     FFM aus Koepergleichung ohne Fehlerstrom
		/// </summary>
		public double voFFMpctk;

		/// <summary>
		///     FAT aus Koepergleichung ohne Fehlerstrom
		/// </summary>
		public double voFATk;

		/// <summary>
		///     FAT aus Koepergleichung ohne Fehlerstrom
		/// </summary>
		public double voFATpctk;
		public double voBCM_RELATIV;
		public double voECM_RELATIV;
		public double voFFM_HYDRATION;
		/// <summary>
		///     errechneter unstrittiger Fettanteil
		/// </summary>
		public double voFM_STD;

		/// <summary>
		///     Delta FFM_STD bei Veränderung der Messwerte um 5%
		/// </summary>
		public double voDFFFM_STD;

		/// <summary>
		///     Delta FFM_STD bei Veränderung der Messwerte um 10%
		/// </summary>
		public double voDFFM_STD;

		/// <summary>
		///     Delta FFM_STD bei Veränderung der Messwerte um -5%
		/// </summary>
		public double voDLFFM_STD;

		/// <summary>
		///     Delta FFM_STD bei Veränderung der Messwerte um -10%
		/// </summary>
		public double voDLFM_STD;

		/// <summary>
		///     Prozent von FM_STD bezogen auf Gewicht
		/// </summary>
		public double voFMPERCENT_STD;

		/// <summary>
		///     Prozent von FFM_STD bezogen auf Gewicht
		/// </summary>
		public double voFFMPERCENT_STD;

		/// <summary>
		/// Datum der Messung.
		/// </summary>
		public DateTime Datum;

		#region V20160913_DFMENgASovyLegranMeasurement - für Online-Variantenvergleich
		/// <summary>
		/// The DF and DL fields come in matching pairs for the same quantities. Nothing in this
		/// struct computes them.
		/// </summary>
		public double DFBCM;
		public double DFECM;
		public double DFECW;
		public double DFFFM;
		public double DFFFMK;
		public double DFFM;
		public double DFFMK;
		public double DFGEWICHT;
		public double DFTBW;
		public double DLBCM;
		public double DLECM;
		public double DLECW;
		public double DLFFM;
		public double DLFFMK;
		public double DLFM;
		public double DLFMK;
		public double DLGEWICHT;
		public double DLTBW;
		public double DLTAGE;
		public double DFTAGE;
		#endregion V20160913_DFMENgASovyLegranMeasurement - für Online-Variantenvergleich

		/// <summary>
		///     Fettfreimasseindex - FFMI
		/// </summary>
		public double FFMI {
			get => this._ffmi;
			set { this._ffmi = value; }
		}

		/// <summary>
		///     Körperzellmasse;
		/// </summary>
		public double voBCM {
			// Uns8 = liefert die BCM
			get => this._voBCM;
			// Each setter recomputes the read-only voBCMpct from the current voBCM and voFFM_STD.
			// For example, BCM 30 with FFM_STD 60 gives 50. If either is 0, the percentage is 0
			// rather than a division by zero.
			set {
				this._voBCM = value;
				if (0d == this._voBCM || 0d == this._voFFM_STD) {
					this._voBCMpct = 0d;
					return;
				}
				this._voBCMpct = this._voBCM / this._voFFM_STD * 100d;
			}
		}
		private double _voBCM;

		/// <summary>
		///     Körperzellmasse in Prozent bezogen auf FFM_STD.
		/// </summary>
		public double voBCMpct {
			// (KEIN V20160913_DFMEngSovyLegranMeasurement).	Uns17 = liefert BCMpct
			get => this._voBCMpct;
		}
		/// <summary>
		/// voBCMpct has no setter. It changes only through the voBCM and voFFM_STD setters, so
		/// assigning them in either order gives the same result.
		/// </summary>
		private double _voBCMpct;

		/// <summary>
		///     Berechnung der BCM aufgrund FFM_STD-abhängigen Abweichungen aller Größen von den Regressionen
		/// </summary>
		public double voFFM_STD {
			// Uns16= liefert die FFM_STD
			get => this._voFFM_STD;
			// Same rule as the voBCM setter, so the percentage stays consistent whichever of the
			// two is assigned last.
			set {
				this._voFFM_STD = value;
				if (0d == this._voBCM || 0d == this._voFFM_STD) {
					this._voBCMpct = 0d;
					return;
				}
				this._voBCMpct = this._voBCM / this._voFFM_STD * 100d;
			}
		}
		private double _voFFM_STD;
	}
}
