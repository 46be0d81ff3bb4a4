/*
 * Holds one measurement record: height and weight, resistance (Rz), reactance (Xc) and phase
 * values for six electrode channels, a large set of stored results, and patient, meter and care
 * details. An instance is built in one of three ways: empty, from positional arguments for one or
 * four channels, or from a DataRow in which many columns are optional and fall back to defaults
 * when absent. The derived getters recompute ratios and height-normalised values from the channel
 * readings on every read, without caching. The Is* flags classify which channels hold readings,
 * gated by the segmental license flag. Clone copies a subset of the fields into a fresh instance,
 * and ToAnalysisMeasureInfo projects the RARB channel and key results into an AnalysisMeasureInfo.
 */
using BelvaLor.Licensing;
using BelvaLor.Utils;
using System;
using System.Data;

namespace BelvaLor.Info
{
    /// <summary>
    /// Derives from Model. Equality rests on Messung_ID alone, and only instances whose runtime
    /// type is exactly MeasureInfo can compare equal.
    /// </summary>
    public class MeasureInfo : Model
    {
        /// <summary>
        /// Both readings are divided by GroesseM, so the height cancels and the value equals XcLALB
        /// / RzLALB whenever Groesse is not zero; Xc 50 and Rz 500 give 0.1. This is double
        /// division and does not throw: Groesse 0 or RzLALB 0 yields infinity or NaN instead.
        /// </summary>
        public double BfLalf
        {
            get
            {
                double a = XcLALB / GroesseM;
                double b = RzLALB / GroesseM;
                return a / b;
            }
        }
        /// <summary>
        /// The same height-cancelling ratio for the RALA channel; for a non-zero height the result
        /// is XcRALA / RzRALA, so Xc 40 and Rz 400 give 0.1.
        /// </summary>
        public double BfRala
        {
            get
            {
                double a = XcRALA / GroesseM;
                double b = RzRALA / GroesseM;
                return a / b;
            }
        }
        /// <summary>
        /// For RARB the inputs are int, but dividing them by the double GroesseM makes the
        /// arithmetic floating point, so no integer truncation occurs; Xc 60 and Rz 600 give 0.1.
        /// </summary>
        public double BfRarf
        {
            get
            {
                double a = XcRARB / GroesseM;
                double b = RzRARB / GroesseM;
                return a / b;
            }
        }
        /// <summary>
        /// The RBLB ratio, equal to XcRBLB / RzRBLB for a non-zero height; it is infinity or NaN
        /// when RzRBLB is 0.
        /// </summary>
        public double BfRflf
        {
            get
            {
                double a = XcRBLB / GroesseM;
                double b = RzRBLB / GroesseM;
                return a / b;
            }
        }
        /// <summary>
        /// Squared height in centimetres divided by resistance; Groesse 170 and RzLALB 500 give
        /// 28900 / 500 = 57.8. Math.Pow returns double, so a zero RzLALB gives positive infinity
        /// rather than an exception.
        /// </summary>
        public double HhRzLalf
        {
            get
            {
                return Math.Pow(Groesse, 2) / RzLALB;
            }
        }
        /// <summary>
        /// The same height-squared quotient for RALA; a zero reading yields infinity.
        /// </summary>
        public double HhRzRala
        {
            get
            {
                return Math.Pow(Groesse, 2) / RzRALA;
            }
        }
        /// <summary>
        /// Height-squared quotient for RARB; because RzRARB is int, a negative stored reading
        /// produces a negative result.
        /// </summary>
        public double HhRzRarf
        {
            get
            {
                return Math.Pow(Groesse, 2) / RzRARB;
            }
        }
        /// <summary>
        /// Height-squared quotient for RBLB. Like the other Hh* getters it squares centimetres, not
        /// GroesseM, so the values are 10000 times those of a metre-based formula.
        /// </summary>
        public double HhRzRflf
        {
            get
            {
                return Math.Pow(Groesse, 2) / RzRBLB;
            }
        }
        /// <summary>
        /// Resistance per metre of height. Groesse is converted inline exactly as GroesseM does it,
        /// so Rz 500 at 170 cm gives 500 / 1.7 ≈ 294.1.
        /// </summary>
        public double RzHRarf
        {
            get
            {
                double meter = Groesse / 100d;
                return RzRARB / meter;
            }
        }
        /// <summary>
        /// Reactance per metre for RARB, using the same inline conversion; Xc 60 at 170 cm gives ≈
        /// 35.3.
        /// </summary>
        public double XcHRarf
        {
            get
            {
                double meter = Groesse / 100d;
                return XcRARB / meter;
            }
        }
        /// <summary>
        /// Per-metre resistance for RBLB through GroesseM; Groesse 0 makes the divisor 0 and yields
        /// infinity, or NaN when the reading is also 0.
        /// </summary>
        public double RzHRflf
        {
            get
            {
                return RzRBLB / GroesseM;
            }
        }
        /// <summary>
        /// Per-metre reactance for RBLB; Xc 55 at 160 cm gives 55 / 1.6 ≈ 34.4.
        /// </summary>
        public double XcHRflf
        {
            get
            {
                return XcRBLB / GroesseM;
            }
        }
        /// <summary>
        /// Per-metre resistance for RALA; the uint reading is promoted to double before dividing,
        /// so it never truncates.
        /// </summary>
        public double RzHRala
        {
            get
            {
                return RzRALA / GroesseM;
            }
        }
        /// <summary>
        /// Per-metre reactance for RALA, computed like the other *H* getters.
        /// </summary>
        public double XcHRala
        {
            get
            {
                return XcRALA / GroesseM;
            }
        }
        /// <summary>
        /// Per-metre resistance for LALB.
        /// </summary>
        public double RzHLalf
        {
            get
            {
                return RzLALB / GroesseM;
            }
        }
        /// <summary>
        /// Per-metre reactance for LALB.
        /// </summary>
        public double XcHLalf
        {
            get
            {
                return XcLALB / GroesseM;
            }
        }

        /// <summary>
        /// Each Is* flag requires the segmental license and one exact pattern of zero and positive
        /// resistances over LALB, RALA, RARB and RBLB; this one wants only RARB and RBLB set.
        /// RzRARB and RzRBLB are int, so a negative value matches neither 0 == nor 0 &lt; and makes
        /// every pattern false, while the uint channels can only be zero or positive.
        /// </summary>
        public bool IsRarfRflf
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 == RzLALB && 0 == RzRALA && 0 < RzRARB && 0 < RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// True when RALA and RARB carry resistance readings and LALB and RBLB are both zero.
        /// </summary>
        public bool IsRarfRala
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 == RzLALB && 0 < RzRALA && 0 < RzRARB && 0 == RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// True when LALB and RALA carry readings and the RARB and RBLB readings are both zero.
        /// </summary>
        public bool IsLalfRala
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 < RzLALB && 0 < RzRALA && 0 == RzRARB && 0 == RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// True when RBLB is the only channel with a positive resistance.
        /// </summary>
        public bool IsRflf
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 == RzLALB && 0 == RzRALA && 0 == RzRARB && 0 < RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// True when RALA is the only channel with a positive resistance.
        /// </summary>
        public bool IsRala
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 == RzLALB && 0 < RzRALA && 0 == RzRARB && 0 == RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// True when LALB and RBLB are set and RALA and RARB are zero.
        /// </summary>
        public bool IsLalfRflf
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 < RzLALB && 0 == RzRALA && 0 == RzRARB && 0 < RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// True when only LALB is set. Combinations none of the seven flags name, such as RARB
        /// alone or any three channels, make them all false. All four positive is reported by
        /// Is4ChannelMeasurement instead, and without the license every flag is false.
        /// </summary>
        public bool IsLalf
        {
            get
            {
                if (LicenseController.Licenser.IsSegmental && (0 < RzLALB && 0 == RzRALA && 0 == RzRARB && 0 == RzRBLB))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True only with the segmental license and all four resistances strictly above zero; any
        /// zero or negative channel returns false. Rz values of 500, 480, 300 and 310 with the
        /// license yield true, and 500, 480, 0 and 310 yield false.
        /// </summary>
        public bool Is4ChannelMeasurement
        {
            get
            {
                if (!LicenseController.Licenser.IsSegmental ||
                    0 >= RzRARB ||
                    0 >= RzRBLB ||
                    0 >= RzLALB ||
                    0 >= RzRALA)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Adds an age gate to the four-channel check: _age must be at least 16. An age of 15, or
        /// the 0 that the row constructor stores when the age column is absent, returns false even
        /// when all four channels are positive.
        /// </summary>
        public bool Is4ChannelMeasurementAndAnalysis
        {
            get
            {
                if (!LicenseController.Licenser.IsSegmental ||
                    0 >= RzRARB ||
                    0 >= RzRBLB ||
                    0 >= RzLALB ||
                    0 >= RzRALA ||
                    16 > _age)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Text form of a Guid that ToAnalysisMeasureInfo parses with new Guid, so it must stay in
        /// a Guid format. The row constructor replaces a missing or empty value with a new random
        /// Guid string.
        /// </summary>
        public string Measure_Guid { get; set; }
        public DateTime Created_at { get; set; }
        public DateTime Changed_at { get; set; }
        /// <summary>
        /// The key Equals compares; the row constructor reads it from the messung_pk column.
        /// </summary>
        public Guid Messung_ID { get; set; }
        public Guid Patient_FK { get; set; }
        public int Sitzung_Nr { get; set; }
        public int Deleted { get; set; }
        public DateTime Datum { get; set; }
        public bool Is_manual_Sta { get; set; }
        /// <summary>
        /// Only the row constructor and the dialysis constructor assign it; the dialysis
        /// constructor keeps the caller's value only under its license check.
        /// </summary>
        public DialysisTypeEnum Dialysis_status { get; set; }
        public double FiltrationQuantity { get; set; }
        public double DryWeight { get; set; }
        /// <summary>
        /// Height in whole centimetres, as the constructor parameter groesse_cm shows; the derived
        /// getters divide by it directly or by GroesseM.
        /// </summary>
        public int Groesse { get; set; }
        /// <summary>
        /// Height in metres as a double. Groesse 170 gives 1.7, and the d suffix keeps the division
        /// from truncating as 170 / 100 would, which gives 1.
        /// </summary>
        public double GroesseM
        {
            get
            {
                return Groesse / 100d;
            }
        }
        public double Gewicht { get; set; }
        public double UnderSkinFat
        {
            get { return _underskinfat; }
            set { _underskinfat = value; }
        }
        /// <summary>
        /// The RARB and RBLB readings are int while the other four channels are uint. The
        /// four-channel constructor casts its int arguments to uint for LALB and RALA, so those
        /// arguments are expected to be non-negative.
        /// </summary>
        public int RzRARB { get; set; }
        public int XcRARB { get; set; }
        public double PaRARB { get; set; }
        public uint RzRALA { get; set; }
        public uint XcRALA { get; set; }
        public double PaRALA { get; set; }
        public int RzRBLB { get; set; }
        public int XcRBLB { get; set; }
        public double PaRBLB { get; set; }
        public uint RzLALB { get; set; }
        public uint XcLALB { get; set; }
        public double PaLALB { get; set; }
        /// <summary>
        /// RALB and RBLA are filled only by the row constructor and Clone. They feed none of the
        /// derived getters or Is* flags.
        /// </summary>
        public uint RzRALB { get; set; }
        public uint XcRALB { get; set; }
        public double PaRALB { get; set; }
        public uint RzRBLA { get; set; }
        public uint XcRBLA { get; set; }
        public double PaRBLA { get; set; }
        public double Belly_length { get; set; }
        /// <summary>
        /// Backed by a field that the row constructor fills through getFoodType.
        /// </summary>
        public FoodTypes FoodType
        {
            get { return _foodtype; }
            set { _foodtype = value; }
        }
        public double Ffm
        {
            get { return _ffm; }
            set { _ffm = value; }
        }
        public double Fm
        {
            get { return _fm; }
            set { _fm = value; }
        }
        /// <summary>
        /// Still filled by the row constructor from the optional ffm_fm column, with 0 when that
        /// column is absent.
        /// </summary>
        [Obsolete("Soll raus, nicht verwenden! (siehe Email vom 23.09.2016)")]
        public double Ffm_Fm
        {
            get { return _ffm_fm; }
            set { _ffm_fm = value; }
        }
        public double Tbw
        {
            get { return _tbw; }
            set { _tbw = value; }
        }
        /// <summary>
        /// Read from the optional tbwff column, with 0 when absent.
        /// </summary>
        public double TbwFootFoot
        {
            get { return _tbwFF; }
            set { _tbwFF = value; }
        }
        public double Ecw
        {
            get { return _ecw; }
            set { _ecw = value; }
        }
        public double Icw
        {
            get { return _icw; }
            set { _icw = value; }
        }
        public double Bcm
        {
            get { return _bcm; }
            set { _bcm = value; }
        }
        public double Zellanteil
        {
            get { return _zellanteil; }
            set { _zellanteil = value; }
        }
        public double Bmi
        {
            get { return _bmi; }
            set { _bmi = value; }
        }
        public double Ecm
        {
            get { return _ecm; }
            set { _ecm = value; }
        }
        /// <summary>
        /// Read from the bcmi column without a fallback, so a row missing that column cannot be
        /// loaded.
        /// </summary>
        [Obsolete("Durch FFM/FM ersetzten!")]
        public double Bcmi
        {
            get { return _bcmi; }
            set { _bcmi = value; }
        }
        public double Bmr
        {
            get { return _bmr; }
            set { _bmr = value; }
        }
        /// <summary>
        /// None of the constructors, Clone or ToAnalysisMeasureInfo set the Df* and Dl* values, so
        /// they start at 0 and change only through their setters.
        /// </summary>
        public double Dftbw { get; set; }
        public double Dfffmk { get; set; }
        public double Dffmk { get; set; }
        public double Dfffm_std { get; set; }
        public double Dffm_std { get; set; }
        public double Dftage { get; set; }
        public double Dfgewicht { get; set; }
        public double Dfffm { get; set; }
        public double Dffm { get; set; }
        public double Dfecw { get; set; }
        public double Dfbcm { get; set; }
        public double Dfecm { get; set; }
        public double Dltage { get; set; }
        public double Dlbcm { get; set; }
        public double Dlecm { get; set; }
        public double Dlecw { get; set; }
        public double Dlffm { get; set; }
        public double Dlffmk { get; set; }
        public double Dlfm { get; set; }
        public double Dlfmk { get; set; }
        public double Dltbw { get; set; }
        public double Dlgewicht { get; set; }
        public double Dlffm_std { get; set; }
        public double Dlfm_std { get; set; }
        public double EcwPercent
        {
            get { return _ecwpercent; }
            set { _ecwpercent = value; }
        }
        public double IcwPercent
        {
            get { return _icwpercent; }
            set { _icwpercent = value; }
        }
        public double BcmPercent
        {
            get { return _bcmpercent; }
            set { _bcmpercent = value; }
        }
        public double EcmPercent
        {
            get { return _ecmpercent; }
            set { _ecmpercent = value; }
        }
        public double TbwPercent
        {
            get { return _tbwpercent; }
            set { _tbwpercent = value; }
        }
        public double FmPercent
        {
            get { return _fmpercent; }
            set { _fmpercent = value; }
        }
        public double FfmPercent
        {
            get { return _ffmpercent; }
            set { _ffmpercent = value; }
        }
        public double EcmDivBcm
        {
            get { return _ecmdivbcm; }
            set { _ecmdivbcm = value; }
        }
        public double Calcfunction
        {
            get { return _calcfunction; }
            set { _calcfunction = value; }
        }
        public double Ffmk
        {
            get { return _ffmk; }
            set { _ffmk = value; }
        }
        public double Fmk
        {
            get { return _fmk; }
            set { _fmk = value; }
        }
        public double FmkPercent
        {
            get { return _fmkpercent; }
            set { _fmkpercent = value; }
        }
        public double FfmkPercent
        {
            get { return _ffmkpercent; }
            set { _ffmkpercent = value; }
        }
        public double Rdna
        {
            get { return _rdna; }
            set { _rdna = value; }
        }
        public double Bcm_relativ
        {
            get { return _bcm_relativ; }
            set { _bcm_relativ = value; }
        }
        public double Ecm_relativ
        {
            get { return _ecm_relativ; }
            set { _ecm_relativ = value; }
        }
        public double Ffm_hydration
        {
            get { return _ffm_hydration; }
            set { _ffm_hydration = value; }
        }
        public double Ffm_std
        {
            get { return _ffm_std; }
            set { _ffm_std = value; }
        }
        public double Fm_std
        {
            get { return _fm_std; }
            set { _fm_std = value; }
        }
        public double Ffm_fm_std
        {
            get { return _ffm_fm_std; }
            set { _ffm_fm_std = value; }
        }
        public double Fmpercent_std
        {
            get { return _fmpercent_std; }
            set { _fmpercent_std = value; }
        }
        public double Ffmpercent_std
        {
            get { return _ffmpercent_std; }
            set { _ffmpercent_std = value; }
        }
        /// <summary>
        /// Set to 1 by both positional constructors and read from the required record_status
        /// column; the parameterless constructor leaves it at 0.
        /// </summary>
        public int Record_Status
        {
            get { return _record_status; }
            set { _record_status = value; }
        }
        /// <summary>
        /// Feeds the age gate in Is4ChannelMeasurementAndAnalysis and is passed into
        /// AnalysisMeasureInfo; the row constructor uses 0 when the column is absent.
        /// </summary>
        public int Age
        {
            get { return _age; }
            set { _age = value; }
        }
        public double RFactor
        {
            get { return _rFactor; }
            set { _rFactor = value; }
        }
        public double XFactor
        {
            get { return _xFactor; }
            set { _xFactor = value; }
        }
        /// <summary>
        /// Built by the row constructor from the whole row. It is null when that construction
        /// throws ArgumentException, and it stays null after the other constructors, which never
        /// assign it.
        /// </summary>
        public NomogramInfo CrdeNomogram
        {
            get { return _crdeNomogram; }
            set { _crdeNomogram = value; }
        }
        /// <summary>
        /// Starts with the default from the parameterless constructor and is copied into
        /// AnalysisMeasureInfo; Clone does not carry it over.
        /// </summary>
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
        public string MeterType
        {
            get { return _meterType; }
            set { _meterType = value; }
        }
        public string MeterId { get; set; }
        public string MeterFw { get; set; }
        /// <summary>
        /// The row constructor stores 2 when the issuer_fkey column is absent; the positional
        /// constructors leave it at 0.
        /// </summary>
        [Nullable(false)]
        public uint Issuer_fkey
        {
            get { return _issuer_fkey; }
            set { _issuer_fkey = value; }
        }
        public double AF
        {
            get { return _af; }
            set { _af = value; }
        }
        public double EnergySurcharge
        {
            get { return _energySurcharge; }
            set { _energySurcharge = value; }
        }
        public bool Fever
        {
            get { return _fever; }
            set { _fever = value; }
        }
        /// <summary>
        /// Obsolete with the error flag set, so any use of this property fails to build; only the
        /// row constructor touches the backing field.
        /// </summary>
        [Obsolete("Anwendung ist zu heikel.", true)]
        public bool Geriatric
        {
            get { return _geriatric; }
            set { _geriatric = value; }
        }
        [Obsolete("Kann raus? (Pflegeversion ersetzt es)")]
        public bool Tumor
        {
            get { return _tumor; }
            set { _tumor = value; }
        }
        [Obsolete("Kann raus? (Pflegeversion ersetzt es)")]
        public bool Decubitus
        {
            get { return _decubitus; }
            set { _decubitus = value; }
        }
        public double DrinkFood
        {
            get { return _drinkFood; }
            set { _drinkFood = value; }
        }
        public double Waterbalance
        {
            get { return _waterbalance; }
            set { _waterbalance = value; }
        }
        public double HydratationIndex
        {
            get { return _hydratationIndex; }
            set { _hydratationIndex = value; }
        }
        /// <summary>
        /// Starts as an empty string from its field initializer, and the row constructor falls back
        /// to empty when the calc column is absent.
        /// </summary>
        public string Calc
        {
            get { return _calc; }
            set { _calc = value; }
        }
        /// <summary>
        /// The four answers are read as short from the metabolicCheck_1 to metabolicCheck_4
        /// columns, with 0 when a column is absent; Clone copies all four.
        /// </summary>
        public short MetabolicCheckAnswer_1
        {
            get { return _metabolicCheckAnswer_1; }
            set { _metabolicCheckAnswer_1 = value; }
        }
        public short MetabolicCheckAnswer_2
        {
            get { return _metabolicCheckAnswer_2; }
            set { _metabolicCheckAnswer_2 = value; }
        }
        public short MetabolicCheckAnswer_3
        {
            get { return _metabolicCheckAnswer_3; }
            set { _metabolicCheckAnswer_3 = value; }
        }
        public short MetabolicCheckAnswer_4
        {
            get { return _metabolicCheckAnswer_4; }
            set { _metabolicCheckAnswer_4 = value; }
        }
        /// <summary>
        /// The row constructor calls ToString on the raw cell, so a DBNull cell becomes an empty
        /// string rather than null.
        /// </summary>
        [MaxLength(255)]
        public string Notiz { get; set; }
        /// <summary>
        /// The setter stores any value, but the getter accepts only 40 through 50 inclusive and
        /// throws ArgumentException for anything else, including the 0 that marks the factor unset.
        /// A stored 45 is returned, while 39 or 51 throw on read.
        /// </summary>
        public int CarbsFactor
        {
            get
            {
                if (40 > _carbsFactor || 50 < _carbsFactor)
                {
                    throw new ArgumentException("Carbs Factor not set.");
                }

                return _carbsFactor;
            }
            set
            {
                _carbsFactor = value;
            }
        }
        /// <summary>
        /// The getter throws ArgumentException for 0 or any negative value, so 0 serves as the
        /// unset marker; a stored 1.4 is returned and 0 throws.
        /// </summary>
        public double ActivityFactor
        {
            get
            {
                if (0d >= _activityFactor)
                {
                    throw new ArgumentException("Activity Factor not set.");
                }

                return _activityFactor;
            }
            set
            {
                _activityFactor = value;
            }
        }
        public double FFMI { get; set; }
        /// <summary>
        /// These four properties are obsolete with the error flag set, so any use fails to build,
        /// and no constructor assigns them.
        /// </summary>
        [Obsolete("Wird mit neuer Pflegeversion nicht mehr benötigt.", true)]
        public double WeightChange { get; set; }
        [Obsolete("Wird mit neuer Pflegeversion nicht mehr benötigt.", true)]
        public double WeightChangeInWeeks { get; set; }
        [Obsolete("Wird mit neuer Pflegeversion nicht mehr benötigt.", true)]
        public string Dialysate { get; set; }
        [Obsolete("Wird mit neuer Pflegeversion nicht mehr benötigt.", true)]
        public double BloodVolume { get; set; }

        /// <summary>
        /// Every constructor ends by assigning a new PflegeFaktorInfo, so it is never null right
        /// after construction.
        /// </summary>
        public PflegeFaktorInfo PflegeFaktor { get; set; }

        public double SMM { get; set; }
        public double SMI { get; set; }
        /// <summary>
        /// Nullable, so it stays null until assigned; no constructor sets it.
        /// </summary>
        public double? SDS { get; set; }
        public double ASMM { get; set; }
        /// <summary>
        /// ASMM divided by the squared height in metres; ASMM 20 at 170 cm gives 20 / 2.89 ≈ 6.92.
        /// With Groesse 0 the divisor is 0, which double division turns into infinity or NaN.
        /// </summary>
        public double ASMI
        {
            get
            {
                try
                {
                    return ASMM / (GroesseM * GroesseM);
                }
                catch
                {
                    return 0D;
                }
            }
        }
        public string AttendingDoctor { get; set; }
        public string Hospital { get; set; }
        public string HospitalWard { get; set; }
        public string HospitalRoom { get; set; }
        public string MeasuringPerson { get; set; }
        /// <summary>
        /// No constructor sets it; Clone passes the same value on to the copy.
        /// </summary>
        public MultiDataInfo MultiData { get; set; }

        // ############################################################
        // ##### Declarations

        private double _underskinfat;
        /// <summary>
        /// Backing fields for the wrapper properties above. The row constructor and Clone write
        /// many of them directly and bypass the setters.
        /// </summary>
        private FoodTypes _foodtype;
        private double _ffm;
        private double _fm;
        private double _ffm_fm;
        private double _tbw;
        private double _tbwFF;
        private double _ecw;
        private double _icw;
        private double _bcm;
        private double _zellanteil;
        private double _bmi;
        private double _ecm;
        private double _bcmi;
        private double _bmr;
        private double _ecwpercent;
        private double _icwpercent;
        private double _bcmpercent;
        private double _ecmpercent;
        private double _tbwpercent;
        private double _fmpercent;
        private double _ffmpercent;
        private double _ecmdivbcm;
        private double _calcfunction;
        private double _ffmk;
        private double _fmk;
        private double _fmkpercent;
        private double _ffmkpercent;
        private double _rdna;
        private double _bcm_relativ;
        private double _ecm_relativ;
        private double _ffm_hydration;
        private double _ffm_std;
        private double _fm_std;
        private double _ffm_fm_std;
        private double _fmpercent_std;
        private double _ffmpercent_std;
        private int _record_status;
        /// <summary>
        /// Read by Is4ChannelMeasurementAndAnalysis and passed into AnalysisMeasureInfo; Clone
        /// leaves it at 0.
        /// </summary>
        private int _age;
        private double _rFactor;
        private double _xFactor;
        private NomogramInfo _crdeNomogram;
        private string _country;
        private string _meterType;
        private uint _issuer_fkey;
        private double _af;
        private double _energySurcharge;
        private bool _fever;
        private bool _geriatric;
        private bool _tumor;
        private bool _decubitus;
        private double _drinkFood;
        private double _waterbalance;
        private double _hydratationIndex;
        private short _metabolicCheckAnswer_1;
        private short _metabolicCheckAnswer_2;
        private short _metabolicCheckAnswer_3;
        private short _metabolicCheckAnswer_4;
        /// <summary>
        /// Stays 0 until set, and reading CarbsFactor in that state throws.
        /// </summary>
        private int _carbsFactor;
        /// <summary>
        /// Stays 0 until set, and reading ActivityFactor in that state throws.
        /// </summary>
        private double _activityFactor;

        private string _calc = string.Empty;
        /// <summary>
        /// Each channel gets a SkinResistanceInfo created with the instance. This lets the nested
        /// initializers in Clone fill these existing objects rather than replace them.
        /// </summary>
        public SkinResistanceInfo SkinRARB = new SkinResistanceInfo();
        public SkinResistanceInfo SkinRALA = new SkinResistanceInfo();
        public SkinResistanceInfo SkinRBLB = new SkinResistanceInfo();
        public SkinResistanceInfo SkinLALB = new SkinResistanceInfo();
        public SkinResistanceInfo SkinRALB = new SkinResistanceInfo();
        public SkinResistanceInfo SkinRBLA = new SkinResistanceInfo();

        // ############################################################
        // ##### Constructors

        public MeasureInfo()
        {
            // Messung_ID starts empty and Measure_Guid mirrors it as text; the row constructor
            // overwrites both.
            Messung_ID = Guid.Empty;
            Measure_Guid = Messung_ID.ToString();

            // On a new instance the auto-properties still hold DateTime.MinValue, so both
            // timestamps take the current local time; the row constructor later replaces them with
            // stored or Datum-based values.
            if (DateTime.MinValue == Created_at)
            {
                Created_at = DateTime.Now;
            }
            if (DateTime.MinValue == Changed_at)
            {
                Changed_at = DateTime.Now;
            }

            // "D" and "GALLERIA" are the defaults when no country or meter type is known. The row
            // constructor uses the same values when those columns are missing.
            _country = "D";
            _meterType = "GALLERIA";

            // The positional and row constructors chain through here and then assign PflegeFaktor
            // again.
            PflegeFaktor = new PflegeFaktorInfo();
        }

        /// <summary>
        /// Four-channel constructor. The rz/xc pair fills RARB, rzLALB/xcLALB fill LALB,
        /// rzLARA/xcLARA fill the RALA properties and rzLBRB/xcLBRB fill RBLB. Phase values are not
        /// taken and stay 0.
        /// </summary>
        public MeasureInfo(Guid patient_fkey, int sitzung_nr, DateTime datum, int groesse_cm, double gewicht_kg, int rz, int xc,
            int rzLALB, int xcLALB, int rzLARA, int xcLARA,
            int rzLBRB, int xcLBRB) : this()
        {
            Patient_FK = patient_fkey;
            Sitzung_Nr = sitzung_nr;
            Datum = datum;
            Groesse = groesse_cm;
            Gewicht = gewicht_kg;
            RzRARB = rz;
            XcRARB = xc;
            // These casts turn the int arguments into the uint properties, which is why the LALB
            // and RALA inputs must not be negative.
            RzLALB = (uint)rzLALB;
            XcLALB = (uint)xcLALB;
            RzRALA = (uint)rzLARA;
            XcRALA = (uint)xcLARA;
            XcRBLB = xcLBRB;
            RzRBLB = rzLBRB;
            // Marks the record with status 1; the parameterless constructor leaves 0.
            _record_status = 1;

            PflegeFaktor = new PflegeFaktorInfo();
        }
        /// <summary>
        /// Constructor for a RARB reading plus an ff pair. xc/rz fill RARB, ffxc/ffrz fill RBLB,
        /// and pa is stored only as PaRARB. Here xc comes before rz, the reverse of the
        /// four-channel constructor, so argument order matters.
        /// </summary>
        public MeasureInfo(Guid patient_fkey, int sitzung_nr, DateTime datum, DialysisTypeEnum dialysis_status, double filtrationQuantity, double dryWeight, int groesse_cm, double gewicht_kg, int xc, int rz, int ffxc, int ffrz, double pa)
            : this()
        {
            Patient_FK = patient_fkey;
            Sitzung_Nr = sitzung_nr;
            Datum = datum;

            // The dialysis status passed in is kept only when the IsCalneviaDialyse license flag
            // is set; otherwise it is forced to Without, whatever the argument.
            if (LicenseController.Licenser.IsCalneviaDialyse)
            {
                Dialysis_status = dialysis_status;
            }
            else
            {
                Dialysis_status = DialysisTypeEnum.Without;
            }

            FiltrationQuantity = filtrationQuantity;
            DryWeight = dryWeight;
            Groesse = groesse_cm;
            Gewicht = gewicht_kg;
            XcRARB = xc;
            RzRARB = rz;
            XcRBLB = ffxc;
            RzRBLB = ffrz;
            PaRARB = pa;
            _record_status = 1;

            PflegeFaktor = new PflegeFaktorInfo();
        }
        /// <summary>
        /// Row constructor. Columns read outside a try are required: if one is missing the
        /// exception escapes and construction fails. Optional columns sit in try/catch for
        /// ArgumentException, which DataRow's name indexer throws for an unknown column, and fall
        /// back to a default.
        /// </summary>
        public MeasureInfo(DataRow row)
            : this()
        {
            // A missing measure_guid column yields a new random Guid string.
            try
            {
                Measure_Guid = Converter.ToString(row["measure_guid"]);
            }
            catch (ArgumentException)
            {
                Measure_Guid = Guid.NewGuid().ToString();
            }

            // An empty or null stored value is also replaced, so Measure_Guid is non-empty once
            // this step ends.
            if (string.IsNullOrEmpty(Measure_Guid))
            {
                Measure_Guid = Guid.NewGuid().ToString();
            }

            Messung_ID = Converter.ToGuid(row["messung_pk"]);
            Patient_FK = Converter.ToGuid(row["patient_fk"]);
            Sitzung_Nr = Converter.ToInt32(row["sitzung_nr"]);
            Deleted = Converter.ToInt32(row["deleted"]);
            // Datum is read before the timestamp blocks, which fall back to it when created_at or
            // changed_at is absent; moving it later would leave those fallbacks with
            // DateTime.MinValue.
            Datum = Converter.ToDateTime(row["datum"]);
            try
            {
                Created_at = Converter.ToDateTime(row["created_at"]);
            }
            catch (ArgumentException)
            {
                Created_at = Datum;
            }
            try
            {
                Changed_at = Converter.ToDateTime(row["changed_at"]);
            }
            catch (ArgumentException)
            {
                Changed_at = Datum;
            }
            try
            {
                Is_manual_Sta = Converter.ToBool(row["is_manual_sta"]);
            }
            catch (ArgumentException)
            {
                Is_manual_Sta = false;
            }
            try
            {
                // The stored int is cast to the enum without a range check, so an undefined number
                // is kept as is; only a missing column yields Without.
                Dialysis_status = (DialysisTypeEnum)Converter.ToInt32(row["dialysis_status"]);
            }
            catch (ArgumentException)
            {
                Dialysis_status = DialysisTypeEnum.Without;
            }
            try
            {
                FiltrationQuantity = Converter.ToDouble(row["filtrationQuantity"]);
            }
            catch (ArgumentException)
            {
                FiltrationQuantity = 0D;
            }
            try
            {
                DryWeight = Converter.ToDouble(row["DryWeight"]);
            }
            catch (ArgumentException)
            {
                DryWeight = 0D;
            }
            // Required columns: a missing groesse, gewicht, xc or rz column ends construction with
            // an exception.
            Groesse = Converter.ToInt32(row["groesse"]);
            Gewicht = Converter.ToDouble(row["gewicht"]);
            XcRARB = Converter.ToInt32(row["xc"]);
            RzRARB = Converter.ToInt32(row["rz"]);
            try
            {
                _underskinfat = Converter.ToDouble(row["underskinfat"]);
            }
            catch (ArgumentException)
            {
                _underskinfat = 0D;
            }
            // Both ff readings share one try block. If ffrz is missing after ffxc was read, the
            // catch resets both, so the RBLB pair is either fully loaded or zeroed.
            try
            {
                XcRBLB = Converter.ToInt32(row["ffxc"]);
                RzRBLB = Converter.ToInt32(row["ffrz"]);
            }
            catch (ArgumentException)
            {
                XcRBLB = 0;
                RzRBLB = 0;
            }
            // belly_length is required even though it feeds no computation in this class.
            Belly_length = Converter.ToDouble(row["belly_length"]);
            try
            {
                // A missing foodtype column defaults to SpaghettiType, while a present but empty,
                // DBNull or unrecognised value becomes None through getFoodType.
                _foodtype = getFoodType(row["foodtype"]);
            }
            catch (ArgumentException)
            {
                _foodtype = FoodTypes.SpaghettiType;
            }
            // pa fills only PaRARB; the other channels' phase values come from separate optional
            // columns further down.
            PaRARB = Converter.ToDouble(row["pa"]);
            _ffm = Converter.ToDouble(row["ffm"]);
            _fm = Converter.ToDouble(row["fm"]);
            try
            {
                _ffm_fm = Converter.ToDouble(row["ffm_fm"]);
            }
            catch (ArgumentException)
            {
                _ffm_fm = 0D;
            }
            _tbw = Converter.ToDouble(row["tbw"]);
            _ecw = Converter.ToDouble(row["ecw"]);
            _icw = Converter.ToDouble(row["icw"]);
            _bcm = Converter.ToDouble(row["bcm"]);
            _zellanteil = Converter.ToDouble(row["zellanteil"]);
            _bmi = Converter.ToDouble(row["bmi"]);
            _ecm = Converter.ToDouble(row["ecm"]);
            _bcmi = Converter.ToDouble(row["bcmi"]);
            _bmr = Converter.ToDouble(row["bmr"]);
            _ecwpercent = Converter.ToDouble(row["ecwpercent"]);
            _icwpercent = Converter.ToDouble(row["icwpercent"]);
            _bcmpercent = Converter.ToDouble(row["bcmpercent"]);
            _ecmpercent = Converter.ToDouble(row["ecmpercent"]);
            _tbwpercent = Converter.ToDouble(row["tbwpercent"]);
            _fmpercent = Converter.ToDouble(row["fmpercent"]);
            _ffmpercent = Converter.ToDouble(row["ffmpercent"]);
            _ecmdivbcm = Converter.ToDouble(row["ecmdivbcm"]);
            _calcfunction = Converter.ToDouble(row["calcfunction"]);
            _ffmk = Converter.ToDouble(row["ffmk"]);
            _fmk = Converter.ToDouble(row["fmk"]);
            _fmkpercent = Converter.ToDouble(row["fmkpercent"]);
            _ffmkpercent = Converter.ToDouble(row["ffmkpercent"]);
            _rdna = Converter.ToDouble(row["rdna"]);
            _bcm_relativ = Converter.ToDouble(row["bcm_relativ"]);
            _ecm_relativ = Converter.ToDouble(row["ecm_relativ"]);
            _ffm_hydration = Converter.ToDouble(row["ffm_hydration"]);
            _ffm_std = Converter.ToDouble(row["ffm_std"]);
            _fm_std = Converter.ToDouble(row["fm_std"]);
            try
            {
                _ffm_fm_std = Converter.ToDouble(row["ffm_fm_std"]);
            }
            catch (ArgumentException)
            {
                _ffm_fm_std = 0D;
            }
            _fmpercent_std = Converter.ToDouble(row["fmpercent_std"]);
            _ffmpercent_std = Converter.ToDouble(row["ffmpercent_std"]);
            // record_status is required; a row without it cannot be loaded.
            _record_status = Converter.ToInt32(row["record_status"]);
            try
            {
                _age = Converter.ToInt32(row["age"]);
            }
            catch (ArgumentException)
            {
                _age = 0;
            }
            try
            {
                _rFactor = Converter.ToDouble(row["rfactor"]);
            }
            catch (ArgumentException)
            {
                _rFactor = 0D;
            }
            try
            {
                _xFactor = Converter.ToDouble(row["xfactor"]);
            }
            catch (ArgumentException)
            {
                _xFactor = 0D;
            }
            try
            {
                // NomogramInfo reads its own columns from the same row. Only an ArgumentException
                // from it is caught, leaving the nomogram null; other exception types escape.
                _crdeNomogram = new NomogramInfo(row);
            }
            catch (ArgumentException)
            {
                _crdeNomogram = null;
            }
            try
            {
                _country = Converter.ToString(row["country"]);
            }
            catch (ArgumentException)
            {
                _country = "D";
            }
            try
            {
                _meterType = Converter.ToString(row["meterType"]);
            }
            catch (ArgumentException)
            {
                _meterType = "GALLERIA";
            }
            try
            {
                _tbwFF = Converter.ToDouble(row["tbwff"]);
            }
            catch (ArgumentException)
            {
                _tbwFF = 0;
            }
            try
            {
                // 2 is the fallback when issuer_fkey is absent.
                _issuer_fkey = Converter.ToUint(row["issuer_fkey"]);
            }
            catch (ArgumentException)
            {
                _issuer_fkey = 2;
            }
            try
            {
                _af = Converter.ToDouble(row["af"]);
            }
            catch (ArgumentException)
            {
                _af = 0;
            }
            try
            {
                _energySurcharge = Converter.ToDouble(row["energySurcharge"]);
            }
            catch (ArgumentException)
            {
                _energySurcharge = 0;
            }
            try
            {
                _fever = Converter.ToBool(row["fever"]);
            }
            catch (ArgumentException)
            {
                _fever = false;
            }
            try
            {
                _geriatric = Converter.ToBool(row["geriatric"]);
            }
            catch (ArgumentException)
            {
                _geriatric = false;
            }
            try
            {
                _tumor = Converter.ToBool(row["tumor"]);
            }
            catch (ArgumentException)
            {
                _tumor = false;
            }
            try
            {
                _decubitus = Converter.ToBool(row["decubitus"]);
            }
            catch (ArgumentException)
            {
                _decubitus = false;
            }
            try
            {
                _drinkFood = Converter.ToDouble(row["drinkfood"]);
            }
            catch (ArgumentException)
            {
                _drinkFood = 0;
            }
            // Column names differ from property names here: RzLARA and XcLARA fill the RALA
            // properties, RzLARB, XcLARB and PaLARB fill RBLA, PaLARA fills PaRALA and PaLBRB
            // fills PaRBLB.
            try
            {
                RzRALA = Converter.ToUint(row["RzLARA"]);
            }
            catch (ArgumentException)
            {
                RzRALA = 0;
            }
            try
            {
                XcRALA = Converter.ToUint(row["XcLARA"]);
            }
            catch (ArgumentException)
            {
                XcRALA = 0;
            }
            try
            {
                RzLALB = Converter.ToUint(row["RzLALB"]);
            }
            catch (ArgumentException)
            {
                RzLALB = 0;
            }
            try
            {
                XcLALB = Converter.ToUint(row["XcLALB"]);
            }
            catch (ArgumentException)
            {
                XcLALB = 0;
            }
            try
            {
                RzRALB = Converter.ToUint(row["RzRALB"]);
            }
            catch (ArgumentException)
            {
                RzRALB = 0;
            }
            try
            {
                XcRALB = Converter.ToUint(row["XcRALB"]);
            }
            catch (ArgumentException)
            {
                XcRALB = 0;
            }

            try
            {
                PaRALB = Converter.ToDouble(row["PaRALB"]);
            }
            catch (ArgumentException)
            {
                PaRALB = 0;
            }

            try
            {
                RzRBLA = Converter.ToUint(row["RzLARB"]);
            }
            catch (ArgumentException)
            {
                RzRBLA = 0;
            }
            try
            {
                XcRBLA = Converter.ToUint(row["XcLARB"]);
            }
            catch (ArgumentException)
            {
                XcRBLA = 0;
            }

            try
            {
                PaRBLA = Converter.ToDouble(row["PaLARB"]);
            }
            catch (ArgumentException)
            {
                PaRBLA = 0;
            }

            try
            {
                PaRALA = Converter.ToDouble(row["PaLARA"]);
            }
            catch (ArgumentException)
            {
                PaRALA = 0;
            }

            try
            {
                PaLALB = Converter.ToDouble(row["PaLALB"]);
            }
            catch (ArgumentException)
            {
                PaLALB = 0;
            }

            try
            {
                PaRBLB = Converter.ToDouble(row["PaLBRB"]);
            }
            catch (ArgumentException)
            {
                PaRBLB = 0;
            }

            try
            {
                _waterbalance = Converter.ToDouble(row["waterbalance"]);
            }
            catch (ArgumentException)
            {
                _waterbalance = 0;
            }
            try
            {
                _hydratationIndex = Converter.ToDouble(row["hydratationIndex"]);
            }
            catch (ArgumentException)
            {
                _hydratationIndex = 0;
            }
            try
            {
                _calc = Converter.ToString(row["calc"]);
            }
            catch (ArgumentException)
            {
                _calc = string.Empty;
            }
            try
            {
                _metabolicCheckAnswer_1 = Converter.ToShort(row["metabolicCheck_1"]);
            }
            catch (ArgumentException)
            {
                _metabolicCheckAnswer_1 = 0;
            }
            try
            {
                _metabolicCheckAnswer_2 = Converter.ToShort(row["metabolicCheck_2"]);
            }
            catch (ArgumentException)
            {
                _metabolicCheckAnswer_2 = 0;
            }
            try
            {
                _metabolicCheckAnswer_3 = Converter.ToShort(row["metabolicCheck_3"]);
            }
            catch (ArgumentException)
            {
                _metabolicCheckAnswer_3 = 0;
            }
            try
            {
                _metabolicCheckAnswer_4 = Converter.ToShort(row["metabolicCheck_4"]);
            }
            catch (ArgumentException)
            {
                _metabolicCheckAnswer_4 = 0;
            }
            try
            {
                Notiz = row["notiz"].ToString();
            }
            catch (ArgumentException)
            {
                Notiz = string.Empty;
            }
            try
            {
                // Reading CarbsFactor back runs its getter, which throws ArgumentException for a
                // value outside 40 through 50, and so does the explicit check. The catch then
                // stores 0, leaving the factor unset so that later reads throw.
                CarbsFactor = Converter.ToInt32(row["CarbsFactor"]);
                if (40 > CarbsFactor || 50 < CarbsFactor)
                {
                    throw new ArgumentException();
                }
            }
            catch (ArgumentException)
            {
                CarbsFactor = 0;
            }
            try
            {
                // The setter accepts anything, so a stored 0 or negative value is kept here and
                // only surfaces when a later read of the getter throws.
                ActivityFactor = Converter.ToDouble(row["ActivityFactor"]);
            }
            catch (ArgumentException)
            {
                ActivityFactor = 0;
            }
            // Unlike the other blocks, a bare catch handles any exception and zeroes all four
            // values of the channel together, so one bad or missing column discards the whole
            // channel.
            try
            {
                SkinRARB.Rh1 = Converter.ToDouble(row["rh1RARB"]);
                SkinRARB.Xh1 = Converter.ToDouble(row["xh1RARB"]);
                SkinRARB.Rh2 = Converter.ToDouble(row["rh2RARB"]);
                SkinRARB.Xh2 = Converter.ToDouble(row["xh2RARB"]);
            }
            catch
            {
                SkinRARB.Rh1 = 0;
                SkinRARB.Xh1 = 0;
                SkinRARB.Rh2 = 0;
                SkinRARB.Xh2 = 0;
            }
            try
            {
                SkinRALA.Rh1 = Converter.ToDouble(row["rh1RALA"]);
                SkinRALA.Xh1 = Converter.ToDouble(row["xh1RALA"]);
                SkinRALA.Rh2 = Converter.ToDouble(row["rh2RALA"]);
                SkinRALA.Xh2 = Converter.ToDouble(row["xh2RALA"]);
            }
            catch
            {
                SkinRALA.Rh1 = 0;
                SkinRALA.Xh1 = 0;
                SkinRALA.Rh2 = 0;
                SkinRALA.Xh2 = 0;
            }
            try
            {
                SkinRBLB.Rh1 = Converter.ToDouble(row["rh1RBLB"]);
                SkinRBLB.Xh1 = Converter.ToDouble(row["xh1RBLB"]);
                SkinRBLB.Rh2 = Converter.ToDouble(row["rh2RBLB"]);
                SkinRBLB.Xh2 = Converter.ToDouble(row["xh2RBLB"]);
            }
            catch
            {
                SkinRBLB.Rh1 = 0;
                SkinRBLB.Xh1 = 0;
                SkinRBLB.Rh2 = 0;
                SkinRBLB.Xh2 = 0;
            }
            try
            {
                SkinLALB.Rh1 = Converter.ToDouble(row["rh1LALB"]);
                SkinLALB.Xh1 = Converter.ToDouble(row["xh1LALB"]);
                SkinLALB.Rh2 = Converter.ToDouble(row["rh2LALB"]);
                SkinLALB.Xh2 = Converter.ToDouble(row["xh2LALB"]);
            }
            catch
            {
                SkinLALB.Rh1 = 0;
                SkinLALB.Xh1 = 0;
                SkinLALB.Rh2 = 0;
                SkinLALB.Xh2 = 0;
            }
            try
            {
                SkinRALB.Rh1 = Converter.ToDouble(row["rh1RALB"]);
                SkinRALB.Xh1 = Converter.ToDouble(row["xh1RALB"]);
                SkinRALB.Rh2 = Converter.ToDouble(row["rh2RALB"]);
                SkinRALB.Xh2 = Converter.ToDouble(row["xh2RALB"]);
            }
            catch
            {
                SkinRALB.Rh1 = 0;
                SkinRALB.Xh1 = 0;
                SkinRALB.Rh2 = 0;
                SkinRALB.Xh2 = 0;
            }
            try
            {
                SkinRBLA.Rh1 = Converter.ToDouble(row["rh1RBLA"]);
                SkinRBLA.Xh1 = Converter.ToDouble(row["xh1RBLA"]);
                SkinRBLA.Rh2 = Converter.ToDouble(row["rh2RBLA"]);
                SkinRBLA.Xh2 = Converter.ToDouble(row["xh2RBLA"]);
            }
            catch
            {
                SkinRBLA.Rh1 = 0;
                SkinRBLA.Xh1 = 0;
                SkinRBLA.Rh2 = 0;
                SkinRBLA.Xh2 = 0;
            }
            try
            {
                // The meter and staff strings fall back to empty strings when their columns are
                // absent, so code that reads them after row construction does not see null from a
                // missing column.
                MeterId = Converter.ToString(row["meterId"]);
            }
            catch (ArgumentException)
            {
                MeterId = string.Empty;
            }
            try
            {
                MeterFw = Converter.ToString(row["meterFw"]);
            }
            catch (ArgumentException)
            {
                MeterFw = string.Empty;
            }
            try
            {
                AttendingDoctor = Converter.ToString(row["AttendingDoctor"]);
            }
            catch (ArgumentException)
            {
                AttendingDoctor = string.Empty;
            }
            try
            {
                Hospital = Converter.ToString(row["Hospital"]);
            }
            catch (ArgumentException)
            {
                Hospital = string.Empty;
            }
            try
            {
                HospitalWard = Converter.ToString(row["HospitalWard"]);
            }
            catch (ArgumentException)
            {
                HospitalWard = string.Empty;
            }
            try
            {
                HospitalRoom = Converter.ToString(row["HospitalRoom"]);
            }
            catch (ArgumentException)
            {
                HospitalRoom = string.Empty;
            }
            try
            {
                MeasuringPerson = Converter.ToString(row["MeasuringPerson"]);
            }
            catch (ArgumentException)
            {
                MeasuringPerson = string.Empty;
            }

            // ##### PflegeFaktoren #####
            PflegeFaktor = new PflegeFaktorInfo();
        }
        
        /// <summary>
        /// Maps a raw cell to FoodTypes. DBNull or a value with empty text gives None. Matching
        /// runs through ToLower, so "SteakType" and "steaktype" both give SteakType, and any other
        /// text also gives None.
        /// </summary>
        protected FoodTypes getFoodType(object obj)
        {
            FoodTypes ft = FoodTypes.None;

            if (DBNull.Value == obj || 0 == obj.ToString().Length)
            {
                return ft;
            }

            switch (obj.ToString().ToLower())
            {
                case "steaktype":
                    ft = FoodTypes.SteakType;
                    break;
                case "spaghettitype":
                    ft = FoodTypes.SpaghettiType;
                    break;
                default:
                    ft = FoodTypes.None;
                    break;
            }

            return ft;
        }

        // ############################################################
        // ##### Methods

        public override bool Equals(object obj)
        {
            // Only an object whose runtime type is exactly MeasureInfo can be equal. A derived
            // instance with the same Messung_ID returns false, as does null.
            bool result = false;
            MeasureInfo info = obj as MeasureInfo;

            if (null != info)
            {
                if (typeof(MeasureInfo) == info.GetType())
                {
                    result = info.Messung_ID == Messung_ID;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the copy through the parameterless constructor, so unlisted members keep that
        /// constructor's defaults. Messung_ID, Measure_Guid, Patient_FK, Age, Country and most
        /// stored results are not carried over, and the copy does not take the original's
        /// Messung_ID. The nested Skin* initializers set values on the copy's own
        /// SkinResistanceInfo objects rather than sharing the original's. The private fields on the
        /// right-hand side refer to this instance.
        /// </summary>
        public object Clone()
        {
            return new MeasureInfo
            {
                Sitzung_Nr = this.Sitzung_Nr,
                RzRARB = this.RzRARB,
                XcRARB = this.XcRARB,
                PaRARB = this.PaRARB,

                SkinRARB =
                {
                    Rh1 = this.SkinRARB.Rh1,
                    Xh1 = this.SkinRARB.Xh1,
                    Rh2 = this.SkinRARB.Rh2,
                    Xh2 = this.SkinRARB.Xh2,
                },

                RzRALA = this.RzRALA,
                XcRALA = this.XcRALA,
                PaRALA = this.PaRALA,
                SkinRALA =
                {
                    Rh1 = this.SkinRALA.Rh1,
                    Xh1 = this.SkinRALA.Xh1,
                    Rh2 = this.SkinRALA.Rh2,
                    Xh2 = this.SkinRALA.Xh2,
                },

                RzRBLB = this.RzRBLB,
                XcRBLB = this.XcRBLB,
                PaRBLB = this.PaRBLB,
                SkinRBLB =
                {
                    Rh1 = this.SkinRBLB.Rh1,
                    Xh1 = this.SkinRBLB.Xh1,
                    Rh2 = this.SkinRBLB.Rh2,
                    Xh2 = this.SkinRBLB.Xh2,
                },

                RzLALB = this.RzLALB,
                XcLALB = this.XcLALB,
                PaLALB = this.PaLALB,
                SkinLALB =
                {
                    Rh1 = this.SkinLALB.Rh1,
                    Xh1 = this.SkinLALB.Xh1,
                    Rh2 = this.SkinLALB.Rh2,
                    Xh2 = this.SkinLALB.Xh2,
                },

                RzRALB = this.RzRALB,
                XcRALB = this.XcRALB,
                PaRALB = this.PaRALB,
                SkinRALB =
                {
                    Rh1 = this.SkinRALB.Rh1,
                    Xh1 = this.SkinRALB.Xh1,
                    Rh2 = this.SkinRALB.Rh2,
                    Xh2 = this.SkinRALB.Xh2,
                },

                RzRBLA = this.RzRBLA,
                XcRBLA = this.XcRBLA,
                PaRBLA = this.PaRBLA,
                SkinRBLA =
                {
                    Rh1 = this.SkinRBLA.Rh1,
                    Xh1 = this.SkinRBLA.Xh1,
                    Rh2 = this.SkinRBLA.Rh2,
                    Xh2 = this.SkinRBLA.Xh2,
                },

                Groesse = this.Groesse,
                Gewicht = this.Gewicht,
                Datum = this.Datum,
                Created_at = this.Created_at,
                Changed_at = this.Changed_at,

                _bmi = _bmi,
                _bcm = _bcm,
                _fm = _fm,
                _ecwpercent = _ecwpercent,
                _waterbalance = _waterbalance,
                _hydratationIndex = _hydratationIndex,
                _calc = _calc,
                _metabolicCheckAnswer_1 = _metabolicCheckAnswer_1,
                _metabolicCheckAnswer_2 = _metabolicCheckAnswer_2,
                _metabolicCheckAnswer_3 = _metabolicCheckAnswer_3,
                _metabolicCheckAnswer_4 = _metabolicCheckAnswer_4,

                Notiz = Notiz,
                PflegeFaktor = PflegeFaktor,
                MultiData = this.MultiData,

                MeterType = this._meterType,
                MeterId = this.MeterId,
                MeterFw = this.MeterFw,

                AttendingDoctor = this.AttendingDoctor,
                Hospital = this.Hospital,
                HospitalWard = this.HospitalWard,
                HospitalRoom = this.HospitalRoom,
                MeasuringPerson = this.MeasuringPerson
            };
        }

        /// <summary>
        /// A null patient returns null rather than throwing; otherwise the call delegates using the
        /// patient's GESCHLECHT.
        /// </summary>
        public AnalysisMeasureInfo ToAnalysisMeasureInfo(PatientInfo patientInfo)
        {
            if (null == patientInfo)
            {
                return null;
            }

            return ToAnalysisMeasureInfo(patientInfo.GESCHLECHT);
        }
        /// <summary>
        /// new Guid(Measure_Guid) throws FormatException when Measure_Guid is not a Guid string.
        /// Only the RARB channel's Rz, Xc and phase go in, together with age, height, weight and
        /// the listed results. Country and MeterType are set through the object initializer after
        /// the constructor runs.
        /// </summary>
        public AnalysisMeasureInfo ToAnalysisMeasureInfo(SexEnum sex)
        {
            return new AnalysisMeasureInfo(new Guid(Measure_Guid), Datum, sex, _age, Groesse,
                Gewicht, RzRARB, XcRARB, PaRARB, _ffm, _fm,
                _fmpercent, _bcm, _ecwpercent, _tbw, _bmi)
            {
                Country = _country,
                MeterType = _meterType
            };
        }
    }
}
