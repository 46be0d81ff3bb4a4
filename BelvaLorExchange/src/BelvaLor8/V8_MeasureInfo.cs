using System;
using System.Data;
using System.Resources;
using BelvaLor.Kernel;
using BelvaLor.Utils;
using BelvaLor.Info;
using BelvaLor.BLL;
using BelvaLor.Licensing;

namespace BelvaLor.Exchange.BelvaLor8
{
	/// <summary>
	/// MeasureInfo ist der Container für alle Messwerte, die im Messsystem vorhanden sein können.
	/// Hiermit wird der Datenaustausch mit der PatientInfo-Klasse realisiert.
	/// HINWEIS: Der Founder der Meßwerteklasse ist so anzusprechen, das auch ein "leeres" MeasureInfo
	///			 zurückgegeben werden kann, dies ist wichtig für einen reibungslosen Ablauf in der
	///			 ergänzenden Klasse MeasureInfoLy.cs (siehe dort).
	/// </summary>
	public class V8_MeasureInfo
	{

		#region Segmental neu hinzugekommen
		private int _xcRARF		= 0;
		private int _rzRARF		= 0;
		private double _underskinfat= 0;
		private int _xcRFLF = 0;
		private int _rzRFLF = 0;
		#endregion


		#region Essenstyp
		private FoodTypes _foodtype	= FoodTypes.None;
		#endregion

		#region NEW PA
		private double _paRARF		= 0.0;
		private double _paRALA		= 0.0;
		private double _paLALF		= 0.0;
		private double _paRFLF		= 0.0;
		#endregion

		#region compassON
		private	double _ffm			= 0.0;
		private	double _fm			= 0.0;
		private	double _ffm_fm      = 0.0;
		private	double _tbw			= 0.0;
		private double _tbwFF		= 0.0;
		private	double _ecw			= 0.0;
		private	double _icw			= 0.0;
		private	double _bcm			= 0.0;
		private	double _zellanteil	= 0.0;
		private	double _bmi			= 0.0;
		private	double _ecm			= 0.0;
		private	double _bcmi		= 0.0;
		private	double _bmr			= 0.0;
		private double _dftage		= 0.0;
		private double _dfgewicht	= 0.0;
		private double _dfffm		= 0.0;
		private double _dffm		= 0.0;
		private double _dfecw		= 0.0;
		private double _dfbcm		= 0.0;
		private double _dfecm		= 0.0;
		private double _dltage		= 0.0;
		private double _dlgewicht	= 0.0;
		private double _dlffm		= 0.0;
		private double _dlfm		= 0.0;
		private double _dlecw		= 0.0;
		private double _dlecm		= 0.0;
		private double _dltbw		= 0.0;
		private double _dlbcm		= 0.0;
		private double _ecwpercent	= 0.0;
		private double _icwpercent	= 0.0;
		private double _bcmpercent	= 0.0;
		private double _ecmpercent	= 0.0;
		private double _tbwpercent	= 0.0;
		private double _fmpercent	= 0.0;
		private double _ffmpercent	= 0.0;
		private double _dftbw		= 0.0;
		private double _ecmdivbcm	= 0.0;
		private double _calcfunction= 0.0;
		private double _ffmk		= 0.0;
		private double _fmk			= 0.0;
		private double _dfffmk		= 0.0;
		private double _dffmk		= 0.0;
		private double _dlffmk		= 0.0;
		private double _dlfmk		= 0.0;
		private double _fmkpercent	= 0.0;
		private double _ffmkpercent= 0.0;
		private double _rdna		= 0.0;
		private double _bcm_relativ	= 0.0;
		private double _ecm_relativ	= 0.0;
		private double _ffm_hydration = 0.0;
		private double _ffm_std		= 0.0;
		private double _fm_std		= 0.0;
		private double _ffm_fm_std  = 0.0;
		private double _dfffm_std	= 0.0;
		private double _dffm_std	= 0.0;
		private double _dlffm_std	= 0.0;
		private double _dlfm_std	= 0.0;
		private double _fmpercent_std= 0.0;
		private double _ffmpercent_std= 0.0;
		#endregion

		private int _record_status= 0;
		private int _age		= 0;
		private double _rFactor = 0.0;
		private double _xFactor = 0.0;
		private NomogramInfo _crdeNomogram = null; 

		/// <summary>
		/// "D" holds only until the DataRow constructor reads the country column.
		/// </summary>
		private string _country = "D";				// Dummy-Wert, falls nicht gesetzt
		private string _meterType = "GALLERIA";		// initialisieren ist wichtig, sonst könnte u.a. in der "korrigierten Impedanz" eine Exception auftreten
		
		private uint _issuer_fkey;

		#region 4ChannelMeasurement
		/// <summary>
		/// uint, unlike the int RARF/RFLF channels, so these can never be negative and are read
		/// with Converter.ToUint.
		/// </summary>
		private uint _rzRALA	= 0;		// Impedanz gemessen zw. rechtem Arm -> Linkem Bein (-> mit ffxc koppeln)
		private uint _xcRALA	= 0;		// Reaktanz gemessen zw. rechtem Arm -> Linkem Bein (-> mit ffxc koppeln)
		private uint _rzLALF	= 0;		// Impedanz gemessen zw. Linkem Arm -> Rechten Bein (-> mit ffxc koppeln)
		private uint _xcLALF	= 0;		// Reaktanz gemessen zw. Linkem Arm -> Rechten Bein (-> mit ffxc koppeln)

		private double _rhLARA = 0d;		// spez. Impedanz  rechtem Arm -> Linkem Bein -> 1MHz
		private double _rhLALB = 0d;		// spez. Impedanz  Linkem Bein -> rechten Arm -> 1MHz
		private double _rhRARB = 0d;		// spez. Impedanz  rechtem Arm -> rechtes Bein -> 1MHz
		private double _rhLBRB = 0d;		// spez. Impedanz  linkem Bein -> rechtes Bein -> 1MHz

		private double _af= 0d;					// verwendeter FFM/TBW Quotient
		#endregion

		#region Einflussfaktoren
		private double _energySurcharge;
		private bool _fever;
		private bool _geriatric;
		private bool _tumor;
		private bool _decubitus;
		private double _drinkFood;
		private double _waterbalance;
		private double _hydratationIndex;
		#endregion

		/// <summary>
		/// Gibt Phasenwinkel von linkem Arm zu linkem Bein zurück
		/// </summary>
		public double BfLalf
		{
			get
			{
				// Both parts are divided by the same height, so the height cancels and the result
				// is Xc/R, e.g. 50 / 500 = 0.1. Both parts are doubles, so R = 0 gives Infinity or
				// NaN instead of throwing, and height 0 gives NaN.
				double xc=(double)_xcLALF / GroesseM;
				double rz=(double)_rzLALF / GroesseM;
				return xc/rz;
			}
		}

		/// <summary>
		/// Gibt Phasenwinkel von rechtem Arm zu linkem Bein zurück
		/// </summary>
		public double BfRala
		{
			get
			{
				// Same ratio as BfLalf: Xc/R for the RALA channel, independent of height.
				double xc=(double)_xcRALA / GroesseM;
				double rz=(double)_rzRALA / GroesseM;
				return xc/rz;
			}
		}

		/// <summary>
		/// Gibt Phasenwinkel von rechtem Arm zu rechtem Bein zurück
		/// </summary>
		public double BfRarf
		{
			get
			{
				// Xc/R for the RARF channel. With 50 and 500 the result is 0.1 at any non-zero
				// height.
				double xc=(double)_xcRARF / GroesseM;
				double rz=(double)_rzRARF / GroesseM;
				return xc/rz;
			}
		}

		/// <summary>
		/// Gibt Phasenwinkel von rechtem Bein zu linkem Bein zurück
		/// </summary>
		public double BfRflf
		{
			get
			{
				// Xc/R for the RFLF channel. NaN when both values are 0, i.e. when the channel was
				// not measured.
				double xc=(double)_xcRFLF / GroesseM ;
				double rz=(double)_rzRFLF / GroesseM;
				return xc/rz;
			}
		}

		/// <summary>
		/// rzLALF * 1d/h 
		/// </summary>
		public double HhRzLalf { get{return Math.Pow(Groesse, 2)/_rzLALF;} }

		/// <summary>
		/// rzRALA * 1d/h 
		/// </summary>
		public double HhRzRala { get{return Math.Pow(Groesse, 2)/_rzRALA;} }

		/// <summary>
		/// rzRARF * 1d/h 
		/// </summary>
		public double HhRzRarf { get{return Math.Pow(Groesse, 2)/_rzRARF;} }

		/// <summary>
		/// rzRFLF * 1d/h 
		/// </summary>
		public double HhRzRflf { get{return Math.Pow(Groesse, 2)/_rzRFLF;} }

		/// <summary>
		/// rzRARF / h 
		/// </summary>
		public double RzHRarf
		{
			get
			{
				// Same as GroesseM. With 500 Ω and 175 cm the result is 500 / 1.75 ≈ 285.71.
				double m = Groesse / 100d;
				return _rzRARF / m;
			}
		} 
		
		/// <summary>
		/// (Xc) / h 
		/// </summary>
		public double XcHRarf
		{
			get
			{
				// With Xc 50 and 175 cm the result is 50 / 1.75 ≈ 28.57.
				double m = Groesse / 100d;
				return _xcRARF / m;
			}
		}

		/// <summary>
		/// rzRFLF / h 
		/// </summary>
		public double RzHRflf { get{return _rzRFLF / GroesseM;} }

		/// <summary>
		/// Xc / h 
		/// </summary>
		public double XcHRflf { get{return _xcRFLF / GroesseM;} }

		/// <summary>
		/// rzRALA / h 
		/// </summary>
		public double RzHRala { get{return _rzRALA / GroesseM;} }

		/// <summary>
		/// Xc / h 
		/// </summary>
		public double XcHRala { get{return _xcRALA / GroesseM;} }

		/// <summary>
		/// rzLALF / h 
		/// </summary>
		public double RzHLalf { get{return _rzLALF / GroesseM;} }
		
		/// <summary>
		/// Xc / h 
		/// </summary>
		public double XcHLalf { get{return _xcLALF / GroesseM;} }

		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur rechter Arm/Bein
		/// </summary>
		public bool IsRarfRflf
		{
			get
			{
				// Without the segmental licence every channel check below returns false, whatever
				// values are stored.
				if(LicenseController.Licenser.IsSegmental)
				{
					// Channels count as measured only when R > 0. Xc is not checked. Exactly one
					// combination of zero and non-zero R values matches each of these checks.
					if( this._rzLALF==0 && this._rzRALA==0 && 0<this._rzRARF && 0<this._rzRFLF)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur rechter Arm
		/// </summary>
		public bool IsRarfRala
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					if( this._rzLALF==0 && 0<this._rzRALA && 0<this._rzRARF && _rzRFLF==0)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur rechter Arm
		/// </summary>
		public bool IsLalfRala
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					if( 0<this._rzLALF && 0<this._rzRALA && this._rzRARF ==0 && this._rzRFLF ==0)
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur rechtes Bein
		/// </summary>
		public bool IsRflf
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					// Only RFLF measured; the other three R values must be 0.
					if( this._rzLALF==0 && this._rzRALA==0 && 0==_rzRARF && 0<this._rzRFLF)
						return true;
				}
				return false;
			}
		}
		
		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur rechter Arm
		/// </summary>
		public bool IsRala
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					if( this._rzLALF==0 && 0<this._rzRALA && this._rzRARF ==0 && this._rzRFLF ==0)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur linker Arm/ rechtes Bein
		/// </summary>
		public bool IsLalfRflf
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					// LALF and RFLF set, RALA and RARF both 0.
					if( 0<this._rzLALF && this._rzRALA==0 && this._rzRARF==0 && 0<this._rzRFLF)
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Bioimpedanz und Phasenwinkel nur linker Arm/ rechtes Bein
		/// </summary>
		public bool IsLalf
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					if( 0<this._rzLALF && this._rzRALA==0 && this._rzRARF==0 && _rzRFLF==0)
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gibt zurück, ob Vierkanalmessung vorhanden ist (rechter Arm zu linken Bein + linker Arm zum rechten Bein)
		/// </summary>
		public bool Is4ChannelMeasurement
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					// All four R channels must be > 0.
					if( 0<this._rzRARF && 0<this._rzRFLF && 0<this._rzLALF && 0<this._rzRALA)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gibt zurück, ob Vierkanalmessung vorhanden ist (rechter Arm zu linken Bein + linker Arm zum rechten Bein) und das Kind mind. 16 Jahre alt ist
		/// </summary>
		public bool Is4ChannelMeasurementAndAnalysis
		{
			get
			{
				if(LicenseController.Licenser.IsSegmental)
				{
					// Same as Is4ChannelMeasurement plus Age >= 16. Age comes from the row and is
					// 0 when the column is missing, so such rows never qualify.
					if( 0<this._rzRARF && 0<this._rzRFLF && 0<this._rzLALF && 0<this._rzRALA && _age >= 16)
						return true;
				}
				return false;
			}
		}


		/// <summary>
		/// Einige Exports reagieren allergisch auf den Guid im Record-Fuß.
		/// Deshalb habe ich diese Variable hinzugefügt und für den Export
		/// ignorieren die Einzelfelder
		/// </summary>
		public string Measure_Guid { get; set; }

		public DateTime Created_at 	{ get; set; }

		public	DateTime Changed_at { get; set; }

		/// <summary>
		/// ID der Messung
		/// </summary>
		public int Messung_ID	{ get; set; }

		public int Patient_FK	{ get; set; }

		public int Sitzung_Nr	{ get; set; }

		public int Deleted		{ get; set; }

		public DateTime Datum	{get; set;	}

		/// <summary>
		/// STA wurde manuell auf true gestellt
		/// </summary>
		public bool Is_manual_Sta { get; set; }

		/// <summary>
		/// Wird für den Blattausdruck benötigt
		/// </summary>
		public DialysisTypeEnum Dialysis_status { get; set; }

		/// <summary>
		/// Filtrationsmenge
		/// </summary>
		public double FiltrationQuantity	{ get;set; }
		
		/// <summary>
		/// Dry Weight
		/// </summary>
		public double DryWeight	{ get;set; }
	
		/// <summary>
		/// Höhe als Integer
		/// </summary>
		public int Groesse		{ get; set; }

		/// <summary>
		/// Höhe in (m.)
		/// </summary>
		public		double GroesseM
		{
			// Integer centimetres to metres, e.g. 175 → 1.75. Dividing by 100.0 keeps the
			// fraction; integer division would give 1.
			get{return Groesse / 100.0;}
		}

		/// <summary>
		/// Gewicht
		/// </summary>
		public double Gewicht 	{ get; set; }

		/// <summary>Reaktanz rechter Arm zum rechten Bein</summary>
		public int XcRARF
		{
			get
			{
				return _xcRARF;
			}
			set
			{
				_xcRARF=value;
			}
		}

		/// <summary>Impedanz rechter Arm zum rechten Bein</summary>
		public int RzRARF
		{
			get
			{
				return _rzRARF;
			}
			set
			{
				_rzRARF=value;
			}
		}

		/// <summary>Unterhautfett</summary>
		public double UnderSkinFat
		{
			get
			{
				return _underskinfat;
			}
			set
			{
				_underskinfat=value;
			}
		}

		/// <summary>Reaktanz rechtes Bein zum linken Bein</summary>
		public int XcRFLF
		{
			get
			{
				return _xcRFLF;
			}
			set
			{
				_xcRFLF=value;
			}
		}
	
		/// <summary>Impedanz rechtes Bein zum linken Bein</summary>
		public int RzRFLF
		{
			get
			{
				return _rzRFLF;
			}
			set
			{
				_rzRFLF=value;
			}
		}

		/// <summary>
		/// Bauchlänge
		/// </summary>
		public double Belly_length 	{ get; set; }

		/// <summary>
		/// Essenstype
		/// </summary>
		public FoodTypes FoodType
		{
			get{return	this._foodtype;	}
			set{this._foodtype = value;}
		}

		#region NEW PA
		/// <summary>Phasenwinkel rechter Arm zum rechten Bein</summary>
		public double PaRARF
		{
			get
			{
				return _paRARF;
			}
			set
			{
				_paRARF=value;
			}
		}

		/// <summary>Phasenwinkel rechter Arm zum linken Arm</summary>
		public double PaRALA
		{
			get
			{
				return _paRALA;
			}
			set
			{
				_paRALA = value;
			}
		}

		/// <summary>Phasenwinkel linker Arm zum linken Bein</summary>
		public double PaLALF
		{
			get
			{
				return _paLALF;
			}
			set
			{
				_paLALF = value;
			}
		}

		/// <summary>Phasenwinkel rechtes Bein zum linkem Bein</summary>
		public double PaRFLF
		{
			get
			{
				return _paRFLF;
			}
			set
			{
				_paRFLF = value;
			}
		}
		#endregion

		#region compASSON
		/// <summary>
		/// FFM Fettfreie Masse
		/// </summary>
		public		double						Ffm					
		{
			get{return this._ffm; }
			set{this._ffm = value;}
		}

		/// <summary>
		/// FM (Fettmasse)
		/// </summary>
		public		double						Fm					
		{
			get{return this._fm;}
			set{this._fm = value;}
		}

		/// <summary>
		/// FFM / FM
		/// </summary>
		public		double						Ffm_Fm		
		{
			get{return this._ffm_fm;}
			set{this._ffm_fm=value;}
		}

		/// <summary>
		/// TBW
		/// </summary>
		public		double						Tbw					
		{
			get{return this._tbw;}
			set{this._tbw = value;}
		}

		public double							TbwFootFoot
		{
			get{return this._tbwFF;}
			set{this._tbwFF = value;}
		}
 
		/// <summary>
		/// ECW
		/// </summary>
		public		double						Ecw		
		{
			get{return this._ecw;}
			set{this._ecw = value;}
		}

		/// <summary>
		/// ICW
		/// </summary>
		public		double						Icw					
		{
			get{return this._icw;}
			set{this._icw = value;}
		}

		/// <summary>
		/// BCM
		/// </summary>
		public		double						Bcm					
		{
			get{return this._bcm;}
			set{this._bcm = value;}
		}

		/// <summary>
		/// Zellanteil
		/// </summary>
		public		double						Zellanteil			
		{
			get{return this._zellanteil;}
			set{this._zellanteil = value;}
		}

		/// <summary>
		/// BMI
		/// </summary>
		public		double						Bmi					
		{
			get{return this._bmi;}
			set{this._bmi = value;}
		}

		/// <summary>
		/// ECM
		/// </summary>
		public		double						Ecm					
		{
			get{return this._ecm;}
			set{this._ecm = value;}
		}

		/// <summary>
		/// neue Bcmi[ch]-Formel, hat nichts mehr mit ECM zu tun
		/// </summary>
		[Obsolete("Durch FFM/FM ersetzten!")]
		public		double						Bcmi				
		{
			get{return this._bcmi;}
			set{this._bcmi = value;}
		}

		/// <summary>
		/// BMR
		/// </summary>
		public		double						Bmr					
		{
			get{return this._bmr;}
			set{this._bmr = value;}
		}

		public		double						Dftage				
		{
			get{return this._dftage;}
			set{this._dftage = value;}
		}

		public		double						Dfgewicht			
		{
			get{return this._dfgewicht;}
			set{this._dfgewicht = value;}
		}

		/// <summary>
		/// FFM
		/// </summary>
		public		double						Dfffm				
		{
			get{return this._dfffm;}
			set{this._dfffm =value;}
		}

		/// <summary>
		/// FM
		/// </summary>
		public		double						Dffm				
		{
			get{return this._dffm;}
			set{this._dffm= value;}
		}

		/// <summary>
		/// ECW
		/// </summary>
		public		double						Dfecw 
		{
			get{return this._dfecw;}
			set{this._dfecw = value;}
		}

		/// <summary>
		/// BCM
		/// </summary>
		public		double						Dfbcm
		{
			get{return this._dfbcm;}
			set{this._dfbcm = value;}
		}

		/// <summary>
		/// ECM
		/// </summary>
		public		double						Dfecm				
		{
			get{return this._dfecm;}
			set{this._dfecm = value;}
		}

		public		double						Dltage				
		{
			get{return this._dltage;}
			set{this._dltage = value;}
		}

		public		double						Dlgewicht			
		{
			get{return this._dlgewicht;}
			set{this._dlgewicht = value;}
		}

		/// <summary>
		/// FFM
		/// </summary>
		public		double						Dlffm				
		{
			get{return this._dlffm;}
			set{_dlffm = value;}
		}

		/// <summary>
		/// FM
		/// </summary>
		public		double						Dlfm				
		{
			get{return this._dlfm;}
			set{this._dlfm = value;}
		}

		/// <summary>
		/// ECW
		/// </summary>
		public		double						Dlecw				
		{
			get{return this._dlecw;}
			set{this._dlecw = value;}
		}

		/// <summary>
		/// ECM
		/// </summary>
		public		double						Dlecm 
		{
			get{return this._dlecm;}
			set{this._dlecm = value;}
		}

		public		double						Dltbw				
		{
			get{return this._dltbw;}
			set{this._dltbw = value;}
		}

		public		double						Dlbcm				
		{
			get{return this._dlbcm;}
			set{this._dlbcm = value;}
		}

		public		double						EcwPercent		
		{
			get{return this._ecwpercent;}
			set{this._ecwpercent = value;}
		}

		public		double						IcwPercent		
		{
			get{return this._icwpercent;}
			set{this._icwpercent = value;}
		}

		public		double						BcmPercent		
		{
			get{return this._bcmpercent;}
			set{this._bcmpercent = value;}
		}

		public		double						EcmPercent		
		{
			get{return this._ecmpercent;}
			set{this._ecmpercent = value;}
		}

		public		double						TbwPercent		
		{
			get{return this._tbwpercent;}
			set{this._tbwpercent = value;}
		}

		public		double						FmPercent			
		{
			get{return this._fmpercent;}
			set{this._fmpercent = value;}
		}

		public		double						FfmPercent		
		{
			get{return this._ffmpercent;}
			set{this._ffmpercent = value;}
		}

		public		double						Dftbw				
		{
			get{return this._dftbw;}
			set{this._dftbw = value;}
		}

		public		double						EcmDivBcm			
		{
			get{return this._ecmdivbcm;}
			set{this._ecmdivbcm = value;}
		}

		public		double						Calcfunction		
		{
			get{return this._calcfunction;}
			set{this._calcfunction = value;}
		}

		public		double						Ffmk				
		{
			get{return this._ffmk;}
			set{this._ffmk = value;}
		}

		public		double						Fmk					
		{
			get{return this._fmk;}
			set{this._fmk =	value;}
		}

		public		double						Dfffmk				
		{
			get{return this._dfffmk;}
			set{this._dfffmk = value;}
		}

		public		double						Dffmk				
		{
			get{return this._dffmk;}
			set{this._dffmk = value;}
		}

		public		double						Dlffmk				
		{
			get{return this._dlffmk;}
			set{this._dlffmk = value;}
		}

		public		double						Dlfmk				
		{
			get{return this._dlfmk;}
			set{this._dlfmk = value;}
		}

		public		double						FmkPercent			
		{
			get{return this._fmkpercent;}
			set{this._fmkpercent = value;}
		}

		public		double						FfmkPercent	
		{
			get{return this._ffmkpercent;}
			set{this._ffmkpercent = value;}
		}

		public		double						Rdna				
		{
			get{return this._rdna;}
			set{this._rdna = value;}
		}				

		public		double						Bcm_relativ			
		{
			get{return this._bcm_relativ;}
			set{this._bcm_relativ = value;}
		}

		public		double						Ecm_relativ			
		{
			get{return this._ecm_relativ;}
			set{this._ecm_relativ = value;}
		}

		/// <summary>
		/// Quotient Masse/Wasser (FFM)
		/// </summary>
		public		double						Ffm_hydration		
		{
			get{return this._ffm_hydration;}
			set{this._ffm_hydration = value;}
		}

		public		double						Ffm_std				
		{
			get{return this._ffm_std;}
			set{this._ffm_std = value;}
		}

		public		double						Fm_std				
		{
			get{return this._fm_std;}
			set{this._fm_std = value;}
		}

		public		double						Ffm_fm_std			
		{
			get{return this._ffm_fm_std;}
			set{this._ffm_fm_std = value;}
		}

		public		double						Dfffm_std			
		{
			get{return this._dfffm_std;}
			set{this._dfffm_std = value;}
		}

		public		double						Dffm_std			
		{
			get{return this._dffm_std;}
			set{this._dffm_std = value;}
		}

		public		double						Dlffm_std			
		{
			get{return this._dlffm_std;}
			set{this._dlffm_std = value;}
		}

		public		double						Dlfm_std			
		{
			get{return this._dlfm_std;}
			set{this._dlfm_std = value;}
		}
	
		public		double						Fmpercent_std		
		{
			get{return this._fmpercent_std;}
			set{this._fmpercent_std = value;}
		}

		public		double						Ffmpercent_std		
		{
			get{return this._ffmpercent_std;}
			set{this._ffmpercent_std = value;}
		}

		#endregion

		public		int							Record_Status		
		{
			get{return this._record_status;}
			set{this._record_status = value;}
		}

		/// <summary>
		/// Alter des Patienten in ganzen Jahren -> ACHTUNG Kernel setzt nur beim Selektieren! (z.B. bereitstellen; holen; brauchen....)
		/// </summary>
		public		int							Age					
		{
			get{return this._age;}
			set{this._age = value;}
		}

		/// <summary>
		/// RFaktor ist gleich XFaktor
		/// </summary>
		public		double						RFactor				
		{
			get{return this._rFactor;}
			set{this._rFactor = value;}
		}
		
		/// <summary>
		/// XFaktor ist gleich RFaktor
		/// </summary>
		public		double						XFactor				
		{
			get{return this._xFactor;}
			set{this._xFactor = value;}
		}

		/// <summary>
		/// Gibt den verwendeten Nomogramm zurück
		/// </summary>
		public		NomogramInfo				CrdeNomogram		
		{
			get{return this._crdeNomogram;}
			set{this._crdeNomogram = value;}
		}

		/// <summary>
		/// Gibt den Herkunftsort des Messwertes zurück landesabhängige Berechnungsweise!
		/// </summary>
		public		string						Country				
		{
			get{return this._country;}
			set{this._country = value;}
		}

		/// <summary>
		/// Gibt die Herkunft des Messgerätes zurück
		/// </summary>
		public 		string 						MeterType			
		{
			get{return this._meterType;}
			set{this._meterType = value;}
		}

		/// <summary>
		/// Issuer
		/// </summary>
		public		uint						Issuer_fkey			
		{
			get{return this._issuer_fkey;}
			set{this._issuer_fkey = value;}
		}

		#region 4ChannelMeasurement
		/// <summary>Impedanz rechter Arm zu linken Bein (-> Kopplung mit ffxc)</summary>
		public uint RzRALA 
		{
			get{return this._rzRALA;}
			set{this._rzRALA = value;}
		}

		/// <summary>Reaktanz rechter Arm (-> Kopplung mit ffrz)</summary>
		public uint XcRALA 
		{
			get{return this._xcRALA;}
			set{this._xcRALA = value;}
		} 

		/// <summary>Impedanz linker Arm zu rechten Bein (-> Kopplung mit ffxc)</summary>
		public uint RzLALF 
		{
			get{return this._rzLALF;}
			set{this._rzLALF = value;} 
		}

		/// <summary>Reaktanz linker Arm (-> Kopplung mit ffrz)</summary>
		public uint XcLALF 
		{
			get{return this._xcLALF;}
			set{this._xcLALF = value;} 
		} 

		/// <summary>spez. Impedanz  rechtem Arm -> Linkem Bein -> 1MHz</summary>
		public double RhLARA
		{
			get{ return _rhLARA; }
			set{ _rhLARA = value; }
		}

		/// <summary>spez. Impedanz  Linkem Bein -> rechten Arm -> 1MHz</summary>
		public double RhLALB
		{
			get{ return _rhLALB; }
			set{ _rhLALB = value; }
		}

		/// <summary>spez. Impedanz  rechtem Arm -> rechtes Bein -> 1MHz</summary>
		public double RhRARB
		{
			get{ return _rhRARB; }
			set{ _rhRARB = value; }
		}

		/// <summary>spez. Impedanz  linkem Bein -> rechtes Bein -> 1MHz</summary>
		public double RhLBRB
		{
			get{ return _rhLBRB; }
			set{ _rhLBRB = value; }
		}

		/// <summary>FFM/TBW Quotient</summary>
		public double AF
		{
			get{return this._af;}
			set{this._af = value;}
		}
		#endregion

		#region Einflussfaktoren
		/// <summary>
		/// energySurcharge
		/// </summary>
		public		double						EnergySurcharge		
		{
			get{return this._energySurcharge;}
			set{this._energySurcharge = value;}
		}

		/// <summary>
		/// Fieber ja/nein
		/// </summary>
		public		bool						Fever				
		{
			get{return this._fever;}
			set{this._fever = value;}
		}

		/// <summary>
		/// Geriatriepatient ja/nein
		/// </summary>
		[Obsolete("Anwendung ist zu heikel.", true)]
		public		bool						Geriatric			
		{
			get{return this._geriatric;}
			set{this._geriatric = value;}
		}

		/// <summary>
		/// Tumorpatient ja/nein
		/// </summary>
		public		bool						Tumor				
		{
			get{return this._tumor;}
			set{this._tumor = value;}
		}

		/// <summary>
		/// Dekubitus ja/nein
		/// </summary>
		public		bool						Decubitus			
		{
			get{return this._decubitus;}
			set{this._decubitus = value;}
		}

		/// <summary>
		/// Trink/Essmenge in I
		/// </summary>
		public		double						DrinkFood			
		{
			get{return this._drinkFood;}
			set{this._drinkFood = value;}
		}

		/// <summary>
		/// Wasserhaushalt 
		/// </summary>
		public		double						Waterbalance		
		{
			get{return this._waterbalance;}
			set{this._waterbalance = value;}
		}

		/// <summary>
		/// Hydrationsindex
		/// </summary>
		public		double						HydratationIndex	
		{
			get{return this._hydratationIndex;}
			set{this._hydratationIndex = value;}
		}
		#endregion

		/// <summary>
		/// enthält den "Erkenntnis von der Messung"-String
		/// <remarks>
		/// hierbei handelt es sich um die alte Logik bei B:, D:, F: => einspeichern mit Zeilentrenner (\r\n)
		/// Die Iteminfoklasse sackte bei div. Zeichenfolgen ab
		/// </remarks>
		/// </summary>
		public		string						Calc
		{
			get { return this._calc;}
			set { this._calc = value; }
		} 
		/// <summary>
		/// Starts as an empty string so Calc is never null on a default instance.
		/// </summary>
		private		string						_calc = string.Empty;
		
		/// <summary>
		/// Fragebogen vom 27.03.2013, Frage 1, da keine Bioimepdanz gemessen wurde, sonst ist dieser Wert
		/// eine Obermenge der metabolischen Auswertung
		/// </summary>
		public short							MetabolicCheckAnswer_1
		{
			get { return this._metabolicCheckAnswer_1; } 
			set { this._metabolicCheckAnswer_1 = value; }
		}
		private short _metabolicCheckAnswer_1 = 0;

		/// <summary>
		/// Fragebogen vom 27.03.2013, Frage 1, da metabolische Auswertung auf Basis der Bioimpedanz, ansonsten siehe MetabolicCheckAnswer_1
		/// </summary>
		public short							MetabolicCheckAnswer_2
		{
			get { return this._metabolicCheckAnswer_2; } 
			set { this._metabolicCheckAnswer_2 = value; }
		}
		private short _metabolicCheckAnswer_2 = 0;

		/// <summary>
		/// Fragebogen vom 27.03.2013, Frage 1, da metabolische Auswertung auf Basis der Bioimpedanz, ansonsten siehe MetabolicCheckAnswer_1
		/// </summary>
		public short							MetabolicCheckAnswer_3
		{
			get { return this._metabolicCheckAnswer_3; } 
			set { this._metabolicCheckAnswer_3 = value; }
		}
		private short _metabolicCheckAnswer_3 = 0;

		/// <summary>
		/// Fragebogen vom 27.03.2013, Frage 1, da metabolische Auswertung auf Basis der Bioimpedanz, ansonsten siehe MetabolicCheckAnswer_1
		/// </summary>
		public short							MetabolicCheckAnswer_4
		{
			get { return this._metabolicCheckAnswer_4; } 
			set { this._metabolicCheckAnswer_4 = value; }
		}
		private short _metabolicCheckAnswer_4 = 0;

		/// <summary>x-Werte
		/// </summary>
		public		double						XY
		{
			get{ return this._xy; }
			set{ this._xy = value; }
		}
		/// <summary>
		/// NaN marks "not set". Compare with double.IsNaN, because NaN == NaN is false.
		/// </summary>
		private		double _xy = double.NaN;

		/// <summary>
		/// Fresh measurement with a new GUID and both timestamps set to now. Country and meter type
		/// are set again here because the DataRow constructor runs this one first and only
		/// overwrites them when their columns exist.
		/// </summary>
		public V8_MeasureInfo()
		{
			Measure_Guid	= System.Guid.NewGuid().ToString();
			// Auto-properties are still MinValue at this point, so both timestamps always take the
			// current time here.
			if(DateTime.MinValue == Created_at)
				Created_at		= DateTime.Now;

			if(DateTime.MinValue == Changed_at)
				Changed_at	= DateTime.Now;

			_country		= "D";
			_meterType		= "GALLERIA";
		}

		/// <summary>
		/// DataRow-Konstruktor zum erzeugen des MeasureInfosin der MeasureInfoLy-Klasse
		/// </summary>
		/// <param name="row">DataRow</param>
		public V8_MeasureInfo(System.Data.DataRow row)
			:this()
		{
			try
			{
				// Starts from the GUID made by this(). A missing column gets a fresh GUID, and a
				// null or empty value is replaced just below, so Measure_Guid is never empty
				// afterwards.
				Measure_Guid	= Converter.ToString(row["measure_guid"]);
			}
			catch(ArgumentException)
			{
				Measure_Guid = Guid.NewGuid().ToString();
			}

			if(Measure_Guid == null || Measure_Guid.Length == 0)
				Measure_Guid = Guid.NewGuid().ToString();


			// int.Parse, not Converter, so a DBNull or empty value throws FormatException instead
			// of becoming 0.
			Messung_ID		= int.Parse(row["messung_id"].ToString()); //kann nicht NULL sein

			Patient_FK		= Converter.ToInt32(row["patient_fkey"]);
			Sitzung_Nr		= Converter.ToInt32(row["sitzung_nr"]);
			Deleted			= Converter.ToInt32(row["deleted"]);
				
			Datum			= Converter.ToDateTime(row["datum"]);

			try
			{
				// Rows without created_at or changed_at take the measurement date, not the current
				// time set by this().
				Created_at		= Converter.ToDateTime(row["created_at"]);
			}
			catch (ArgumentException)
			{
				Created_at		= Datum;
			}

			try
			{
				Changed_at		= Converter.ToDateTime(row["changed_at"]);
			}
			catch (ArgumentException)
			{
				Changed_at		= Datum;
			}

			#region Blattausdruck
			try
			{
				// Blattausdruck fields are optional. Each missing column falls back to false or 0
				// on its own.
				Is_manual_Sta		= Converter.ToBool(row["is_manual_sta"]);
			}
			catch (ArgumentException)
			{
				Is_manual_Sta		= false;
			}
			try
			{
				Dialysis_status		= (DialysisTypeEnum)Converter.ToInt32(row["dialysis_status"]);
			}
			catch (ArgumentException)
			{
				Dialysis_status		= 0;
			}
			try
			{
				FiltrationQuantity		= Converter.ToDouble(row["filtrationQuantity"]);
			}
			catch (ArgumentException)
			{
				FiltrationQuantity		= 0.0;
			}
			try
			{
				DryWeight		= Converter.ToDouble(row["DryWeight"]);
			}
			catch (ArgumentException)
			{
				DryWeight		= 0.0;
			}
			#endregion

			// Groesse is the height in whole centimetres. All the per-height values below divide
			// by it or by GroesseM.
			Groesse		= Converter.ToInt32(row["groesse"]);
			Gewicht		= Converter.ToDouble(row["gewicht"]);

			//FK-Arm zu FK-Bein
			_xcRARF	= Converter.ToInt32(row["xc"]);
			// The plain xc/rz columns fill the RARF channel. A zero here means the channel was not
			// measured, and the Is* checks below rely on that.
			_rzRARF		= Converter.ToInt32(row["rz"]);

			#region UNTERHAUTFETT + Segmental
			try
			{
				_underskinfat = Converter.ToDouble(row["underskinfat"]);
			}
			catch(ArgumentException)
			{
				_underskinfat = 0.0;
			}

			//VierKanalMessung
			// FF-Arm zu Fß

			try
			{
				_xcRFLF		= Converter.ToInt32(row["ffxc"]);
				_rzRFLF		= Converter.ToInt32(row["ffrz"]);
			}
			catch(ArgumentException)
			{
				_xcRFLF		= 0;
				_rzRFLF		= 0;
			}
			#endregion

			// belly_length is required; a missing column throws.
			Belly_length = Converter.ToDouble(row["belly_length"]);
			#region Essenstyp

			try
			{
				// A missing foodtype column gives Spaghetti. An empty or DBNull value goes through
				// getFoodType and gives Ohne.
				_foodtype = getFoodType(row["foodtype"]);

			}
			catch(ArgumentException)
			{
				_foodtype = FoodTypes.SpaghettiType;
			}
			#endregion

			//PA wird für den Ausdruck benötigt
			_paRARF = Converter.ToDouble(row["pa"]);


			#region compASSON

			// The compASSON values below are required columns except ffm_fm and ffm_fm_std, which
			// default to 0.0.
			_ffm				= Converter.ToDouble(row["ffm"]);
			_fm					= Converter.ToDouble(row["fm"]);

			try
			{
				_ffm_fm				= Converter.ToDouble(row["ffm_fm"]);
			}
			catch(ArgumentException)
			{
				_ffm_fm = 0.0;
			}
			
			_tbw				= Converter.ToDouble(row["tbw"]);
			_ecw				= Converter.ToDouble(row["ecw"]);
			_icw				= Converter.ToDouble(row["icw"]);
			_bcm				= Converter.ToDouble(row["bcm"]);
			_zellanteil			= Converter.ToDouble(row["zellanteil"]);
			_bmi				= Converter.ToDouble(row["bmi"]);
			_ecm				= Converter.ToDouble(row["ecm"]);
			_bcmi				= Converter.ToDouble(row["bcmi"]);
			_bmr				= Converter.ToDouble(row["bmr"]);
			_dftage				= Converter.ToDouble(row["dftage"]);
			_dfgewicht			= Converter.ToDouble(row["dfgewicht"]);
			_dfffm				= Converter.ToDouble(row["dfffm"]);
			_dffm				= Converter.ToDouble(row["dffm"]);
			_dfecw				= Converter.ToDouble(row["dfecw"]);
			_dfbcm				= Converter.ToDouble(row["dfbcm"]);
			_dfecm				= Converter.ToDouble(row["dfecm"]);
			_dltage				= Converter.ToDouble(row["dltage"]);
			_dlgewicht			= Converter.ToDouble(row["dlgewicht"]);
			_dlffm				= Converter.ToDouble(row["dlffm"]);
			_dlfm				= Converter.ToDouble(row["dlfm"]);
			_dlecw				= Converter.ToDouble(row["dlecw"]);
			_dlecm				= Converter.ToDouble(row["dlecm"]);
			_dltbw				= Converter.ToDouble(row["dltbw"]);
			_dlbcm				= Converter.ToDouble(row["dlbcm"]);
			_ecwpercent			= Converter.ToDouble(row["ecwpercent"]);
			_icwpercent			= Converter.ToDouble(row["icwpercent"]);
			_bcmpercent			= Converter.ToDouble(row["bcmpercent"]);
			_ecmpercent			= Converter.ToDouble(row["ecmpercent"]);
			_tbwpercent			= Converter.ToDouble(row["tbwpercent"]);
			_fmpercent			= Converter.ToDouble(row["fmpercent"]);
			_ffmpercent			= Converter.ToDouble(row["ffmpercent"]);
			_dftbw				= Converter.ToDouble(row["dftbw"]);
			_ecmdivbcm			= Converter.ToDouble(row["ecmdivbcm"]);
			_calcfunction		= Converter.ToDouble(row["calcfunction"]);
			_ffmk				= Converter.ToDouble(row["ffmk"]);
			_fmk				= Converter.ToDouble(row["fmk"]);
			_dfffmk				= Converter.ToDouble(row["dfffmk"]);
			_dffmk				= Converter.ToDouble(row["dffmk"]);
			_dlffmk				= Converter.ToDouble(row["dlffmk"]);
			_dlfmk				= Converter.ToDouble(row["dlfmk"]);
			_fmkpercent			= Converter.ToDouble(row["fmkpercent"]);
			_ffmkpercent		= Converter.ToDouble(row["ffmkpercent"]);
			_rdna				= Converter.ToDouble(row["rdna"]);
			_bcm_relativ		= Converter.ToDouble(row["bcm_relativ"]);
			_ecm_relativ		= Converter.ToDouble(row["ecm_relativ"]);
			_ffm_hydration		= Converter.ToDouble(row["ffm_hydration"]);
			_ffm_std			= Converter.ToDouble(row["ffm_std"]);
			_fm_std				= Converter.ToDouble(row["fm_std"]);
			try
			{
				_ffm_fm_std			= Converter.ToDouble(row["ffm_fm_std"]);
			}
			catch(ArgumentException)
			{
				_ffm_fm_std = 0.0;
			}
			_dfffm_std			= Converter.ToDouble(row["dfffm_std"]);
			_dffm_std			= Converter.ToDouble(row["dffm_std"]);
			_dlffm_std			= Converter.ToDouble(row["dlffm_std"]);
			_dlfm_std			= Converter.ToDouble(row["dlfm_std"]);
			_fmpercent_std		= Converter.ToDouble(row["fmpercent_std"]);
			_ffmpercent_std		= Converter.ToDouble(row["ffmpercent_std"]);

			#endregion

			_record_status	= Converter.ToInt32(row["record_status"]);

			try
			{
				_age			= Converter.ToInt32(row["age"]);
			}
			catch(ArgumentException)
			{
				_age = 0;
			}
			
			try
			{
				_rFactor			= Converter.ToDouble(row["rfactor"]);
			}
			catch(ArgumentException)
			{
				_rFactor = 0.0;
			}
			
			try
			{
				_xFactor			= Converter.ToDouble(row["xfactor"]);
			}
			catch(ArgumentException)
			{
				_xFactor = 0.0;
			}
		
			try
			{

				// NomogramInfo reads its own columns from the same row. An ArgumentException from
				// it leaves the nomogram null, so callers must handle a null CrdeNomogram.
				_crdeNomogram		= new NomogramInfo(row);
			}
			catch(ArgumentException)
			{
				//nicht vorhanden == nicht erkannt
				_crdeNomogram = null;
			}
		
			try
			{
				_country = Converter.ToString(row["country"]);
			}
			catch(ArgumentException)
			{
				// A missing country column keeps the "D" set by this().
				_country = "D";
			}

			try
			{
				_meterType = Converter.ToString(row["meterType"]);
			}
			catch(ArgumentException)
			{
				_meterType = "GALLERIA"; // in Datenbank-Felddefinition hinzugefügt
			}
			#region TbwFootFoot
			try
			{
				_tbwFF	= Converter.ToDouble(row["tbwff"]);
			}
			catch(ArgumentException)
			{
				_tbwFF = 0.0;
			}
			#endregion
			try
			{
				_issuer_fkey = Converter.ToUint(row["issuer_fkey"]);
			}
			catch(ArgumentException)
			{
				// A missing issuer_fkey column gives 2, not 0.
				_issuer_fkey = 2;
			}

			#region 4ChannelMeasurement
			try
			{
				_af = Converter.ToDouble(row["af"]);
			}
			catch(ArgumentException)
			{
				_af = 0.0;
			}
			#endregion

			#region Einflussfaktoren
			try
			{
				_energySurcharge	= Converter.ToDouble(row["energySurcharge"]);
			}
			catch(ArgumentException)
			{
				_energySurcharge = 0.0;
			}

			try
			{
				_fever				= Converter.ToBool(row["fever"]);
			}
			catch(ArgumentException)
			{
				_fever = false;
			}

			try
			{
				_geriatric			= Converter.ToBool(row["geriatric"]);
			}
			catch(ArgumentException)
			{
				_geriatric = false;
			}

			try
			{
				_tumor = Converter.ToBool(row["tumor"]);
			}
			catch(ArgumentException)
			{
				_tumor = false;
			}

			try
			{
				_decubitus = Converter.ToBool(row["decubitus"]);
			}
			catch(ArgumentException)
			{
				_decubitus = false;
			}

			try
			{
				_drinkFood = Converter.ToDouble(row["drinkfood"]);
			}
			catch(ArgumentException)
			{
				_drinkFood = 0.0;
			}
			#endregion

			#region MesswerteEra
			try
			{
				// Column names and field names differ: RzLARA/XcLARA fill the RALA fields,
				// RzLALB/XcLALB the LALF fields, and PaLBRB fills _paRFLF. Keep this mapping when
				// renaming either side.
				_rzRALA	= Converter.ToUint(row["RzLARA"]);
			}
			catch(ArgumentException)
			{
				_rzRALA = 0;
			}
			try
			{
				_xcRALA	= Converter.ToUint(row["XcLARA"]);
			}
			catch(ArgumentException)
			{
				_xcRALA = 0;
			}
			try
			{
				_rzLALF	= Converter.ToUint(row["RzLALB"]);
			}
			catch(ArgumentException)
			{
				_rzLALF = 0;
			}
			try
			{
				_xcLALF	= Converter.ToUint(row["XcLALB"]);
			}
			catch(ArgumentException)
			{
				_xcLALF = 0;
			}

			try
			{
				_paRALA	= Converter.ToDouble(row["PaLARA"]);
			}
			catch(ArgumentException)
			{
				_paRALA = 0;
			}
			try
			{
				_paLALF	= Converter.ToDouble(row["PaLALB"]);
			}
			catch(ArgumentException)
			{
				_paLALF = 0;
			}
			try
			{
				_paRFLF	= Converter.ToDouble(row["PaLBRB"]);
			}
			catch(ArgumentException)
			{
				_paRFLF = 0;
			}

			// The rh columns catch every exception, not only ArgumentException, so an
			// unconvertible value also becomes 0.0.
			try
			{
				_rhLARA = Converter.ToDouble(row["rhLARA"]);
			}
			catch
			{ 
				_rhLARA = 0.0;
			}

			try
			{
				_rhLALB = Converter.ToDouble(row["rhLALB"]);
			}
			catch
			{ 
				_rhLALB = 0.0;
			}

			try
			{
				_rhRARB = Converter.ToDouble(row["rhRARB"]);
			}
			catch
			{ 
				_rhRARB = 0.0;
			}

			try
			{
				_rhLBRB = Converter.ToDouble(row["rhLBRB"]);
			}
			catch
			{
				_rhLBRB = 0.0;
			}

			#endregion

			#region Galdukurve

			try
			{
				_waterbalance	= Converter.ToDouble(row["waterbalance"]);
			}
			catch(ArgumentException)
			{
				_waterbalance = 0.0;
			}

			try
			{
				_hydratationIndex	= Converter.ToDouble(row["hydratationIndex"]);
			}
			catch(ArgumentException)
			{
				_hydratationIndex = 0.0;
			}

			#endregion

			//BUG #283
			//da auf den Blattausdrucken die Diagnosen fehlten auf der letzten Seite
			try
			{
				// calc keeps its line breaks (\r\n) as stored. A missing column gives an empty
				// string, never null.
				_calc= Converter.ToString(row["calc"]);
			}
			catch(ArgumentException)
			{
				_calc = string.Empty;
			}

			try
			{
				this._metabolicCheckAnswer_1 = Converter.ToShort(row["metabolicCheck_1"]);
			} 
			catch(ArgumentException)
			{
				_metabolicCheckAnswer_1 = 0;
			}
			try
			{
				this._metabolicCheckAnswer_2 = Converter.ToShort(row["metabolicCheck_2"]);
			} 
			catch(ArgumentException)
			{
				_metabolicCheckAnswer_2= 0;
			}

			try
			{
				this._metabolicCheckAnswer_3 = Converter.ToShort(row["metabolicCheck_3"]);
			} 
			catch(ArgumentException)
			{
				_metabolicCheckAnswer_3= 0;
			}

			try
			{
				this._metabolicCheckAnswer_4 = Converter.ToShort(row["metabolicCheck_4"]);
			} 
			catch(ArgumentException)
			{
				_metabolicCheckAnswer_4 = 0;
			}

			try
			{
				// NaN, not 0, marks "no value" for xy, both for a missing column and for a default
				// instance.
				this._xy= Converter.ToDoubleOrNaN(row["xy"]);
			}
			catch(ArgumentException)
			{
				this._xy = double.NaN;
			}
		}

		#region Hilfsfunktioen
		/// <summary>
		/// ese an nach MT
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected FoodTypes getFoodType(object obj)
		{
			// DBNull and empty text map to Ohne. The match ignores case, and any unknown text also
			// gives Ohne.
			FoodTypes et = FoodTypes.None;
			if(obj == DBNull.Value || obj.ToString().Length == 0 )
				return et;
			switch (obj.ToString().ToLower())
			{
				case "steaktype":
					et = FoodTypes.SteakType;
					break;
				case "spaghettitype":
					et = FoodTypes.SpaghettiType;
					break;
				default:
					et = FoodTypes.None;	
					break;
			}
			return et;
		}
		#endregion
	}
}
