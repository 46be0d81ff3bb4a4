/*
 * Holds one record as a flat, mutable set of private fields, each read and written through a plain
 * property that stores and returns the value unchanged. An instance is filled in one of three
 * ways: the parameterless constructor keeps every declared default, the positional constructor
 * copies one argument per field, and the DataRow constructor reads one named column per field.
 * Most values are int or string, while the key, the Patient_FK link and the creation time use
 * uint, Guid and DateTime. A field added, removed or retyped must be changed in the field list,
 * its property, the positional constructor and the DataRow reader together, or one of the three
 * ways of filling the object falls out of step.
 */
using System;
using System.Data;

namespace BelvaLor.Info
{
    /// <summary>
    /// The class is mutable and does not override Equals or GetHashCode, so two instances with
    /// identical values are still unequal under == and Equals. Code that has to match records must
    /// compare Anamnese_key or individual properties itself.
    /// </summary>
    public class AnamneseInfo
    {
        /// <summary>
        /// Stays 0 after the parameterless constructor. The positional constructor and the setter
        /// store any uint given to them. The DataRow constructor parses it from text instead of
        /// using the shared converter the other fields go through.
        /// </summary>
        private uint _anamnese_key = default(uint);
        /// <summary>
        /// The positional constructor fills this from a parameter named patient_fkey, the only
        /// parameter whose name differs from its field. The DataRow constructor reads it from the
        /// column patient_fk through BelvaLor.Utils.Converter.ToGuid.
        /// </summary>
        private Guid _patient_FK = default(Guid);
        /// <summary>
        /// Starts as DateTime.MinValue, the default for the struct. Nothing in this class stamps
        /// the current time, so the value is whatever the caller or the source row supplies.
        /// </summary>
        private DateTime _created_at = default(DateTime);
        /// <summary>
        /// Every field declared with default(string) starts as null, not as an empty string. Code
        /// reading an instance that was built with the parameterless constructor has to expect null
        /// in any string property it has not set.
        /// </summary>
        private string _uebergewichtseit = default(string);
        /// <summary>
        /// Every field declared with default(int) starts at 0. The class keeps no flag of its own,
        /// so a 0 that was never set looks the same as a 0 that was stored on purpose.
        /// </summary>
        private int _nachkinder = default(int);
        private int _nachmenopause = default(int);
        private int _nachunfall = default(int);
        private string _entbindungvor = default(string);
        private int _schwanger = default(int);
        private int _stillend = default(int);
        private int _blutspender = default(int);
        private int _uebergewichtvater = default(int);
        private int _uebergewichtmutter = default(int);
        private int _uebergewichtgeschwister = default(int);
        private int _uebergewichtpartner = default(int);
        private int _uebergewichtkinder = default(int);
        /// <summary>
        /// These three, like the other weight-named fields around them, are strings rather than
        /// numbers. Any arithmetic on them needs parsing elsewhere, and the class accepts any text,
        /// including text that does not parse.
        /// </summary>
        private string _niedrigstesgewicht = default(string);
        private string _hoechstesgewicht = default(string);
        private string _wohlfuehlgewicht = default(string);
        /// <summary>
        /// Numbered slots 1 to 3 are three separate scalar fields, not a collection. The slot count
        /// is fixed by the declarations, and code that walks the slots has to name each property in
        /// turn.
        /// </summary>
        private string _gewichtlaenger1 = default(string);
        private string _gewichtlaenger2 = default(string);
        private string _gewichtlaenger3 = default(string);
        private int _diaeten = default(int);
        /// <summary>
        /// Diaetenwelche1 to 3 are int, while the Diaetengewichthalten1 to 3 fields a few lines
        /// below are string. The two triples share suffixes but not types, so a value cannot be
        /// moved between them without conversion.
        /// </summary>
        private int _diaetenwelche1 = default(int);
        private int _diaetenwelche2 = default(int);
        private int _diaetenwelche3 = default(int);
        private string _diaetengewichthalten1 = default(string);
        private string _diaetengewichthalten2 = default(string);
        private string _diaetengewichthalten3 = default(string);
        private string _beruf = default(string);
        /// <summary>
        /// The four Arbeitszeit fields are independent ints. No code here keeps them mutually
        /// exclusive, so any combination of values, including several non-zero at once, can be
        /// stored.
        /// </summary>
        private int _arbeitszeitvormittags = default(int);
        private int _arbeitszeitabends = default(int);
        private int _arbeitszeitschicht = default(int);
        private int _arbeitszeitaussendienst = default(int);
        /// <summary>
        /// The three Mahlzeitwichtig fields are likewise separate ints with no cross-check between
        /// them.
        /// </summary>
        private int _mahlzeitwichtigmorgens = default(int);
        private int _mahlzeitwichtigmittags = default(int);
        private int _mahlzeitwichtigabends = default(int);
        /// <summary>
        /// This numbered group has three slots, while the Trinkenkaffee group right after it has
        /// two. Each count is fixed by the fields declared here.
        /// </summary>
        private int _trinkenprotag1 = default(int);
        private int _trinkenprotag2 = default(int);
        private int _trinkenprotag3 = default(int);
        private int _trinkenkaffee1 = default(int);
        private int _trinkenkaffee2 = default(int);
        /// <summary>
        /// The Trinkenalkohol1 to 3 slots hold text, while the Trinkenalkoholprotag and
        /// Trinkenalkoholprowoche fields just after them are int. The numbered group and the
        /// per-day and per-week values differ in type.
        /// </summary>
        private string _trinkenalkohol1 = default(string);
        private string _trinkenalkohol2 = default(string);
        private string _trinkenalkohol3 = default(string);
        private int _trinkenalkoholprotag = default(int);
        private int _trinkenalkoholprowoche = default(int);
        /// <summary>
        /// Rauchen is an int while its companion Rauchenprotag is a string, so the two are read and
        /// converted with different methods in the DataRow constructor.
        /// </summary>
        private int _rauchen = default(int);
        private string _rauchenprotag = default(string);
        /// <summary>
        /// One of only two string fields whose property carries no MaxLength attribute. Einnahmevon
        /// at the end of the list is the other.
        /// </summary>
        private string _bemerkungen = default(string);
        private int _essenzwischendurch = default(int);
        private int _naschen = default(int);
        private int _essenalsbelohnung = default(int);
        private int _essenalsbelohnungsuess = default(int);
        private int _essenalsbelohnungsalzig = default(int);
        private int _essenaufhoeren = default(int);
        private int _essenachdenken = default(int);
        private int _essenzaehlenkalorien = default(int);
        private int _essenprotag = default(int);
        private int _leistungsdruck = default(int);
        private int _bewegung = default(int);
        /// <summary>
        /// Sportart_0 to Sportart_6 are int, but Sportart_7 is a string. The _anz fields run from 1
        /// to 7, so Sportart_0 has no _anz partner, and the partner of the string Sportart_7 is an
        /// int.
        /// </summary>
        private int _sportart_0 = default(int);
        private int _sportart_1 = default(int);
        private int _sportart_2 = default(int);
        private int _sportart_3 = default(int);
        private int _sportart_4 = default(int);
        private int _sportart_5 = default(int);
        private int _sportart_6 = default(int);
        private string _sportart_7 = default(string);
        /// <summary>
        /// Each _anz value is a plain int with no link enforced to the Sportart field of the same
        /// number. A non-zero count can sit beside a zero Sportart value and the class will keep
        /// both.
        /// </summary>
        private int _sportart_1_anz = default(int);
        private int _sportart_2_anz = default(int);
        private int _sportart_3_anz = default(int);
        private int _sportart_4_anz = default(int);
        private int _sportart_5_anz = default(int);
        private int _sportart_6_anz = default(int);
        private int _sportart_7_anz = default(int);
        private int _sportfrueher = default(int);
        private string _sportfrueherwelche = default(string);
        private int _diabetes1 = default(int);
        private int _diabetes2 = default(int);
        private int _diabetes3 = default(int);
        private int _diabetes_medikamentation = default(int);
        private int _herz = default(int);
        private int _herz_medikamentation = default(int);
        private int _herzinfarktfamilie = default(int);
        private int _nieren = default(int);
        private int _harnsauere = default(int);
        private int _schilddruese = default(int);
        /// <summary>
        /// Schilddruese_tyroxin and Schilddruese_tsh are strings next to the int Schilddruese, so
        /// they hold free text, not numbers.
        /// </summary>
        private string _schilddruese_tyroxin = default(string);
        private string _schilddruese_tsh = default(string);
        private int _rheuma = default(int);
        private string _rheuma_medikamente = default(string);
        private int _darm_1 = default(int);
        private int _darm_2 = default(int);
        private int _darm_3 = default(int);
        private int _psychosomatische_1 = default(int);
        private int _psychosomatische_2 = default(int);
        private int _psychosomatische_3 = default(int);
        private string _psychosomatische_medikamente = default(string);
        /// <summary>
        /// Allergien_1 to 3 are int, but Allergien_4 is a string. The numbered group mixes types,
        /// much like the Sportart group.
        /// </summary>
        private int _allergien_1 = default(int);
        private int _allergien_2 = default(int);
        private int _allergien_3 = default(int);
        private string _allergien_4 = default(string);
        /// <summary>
        /// Hormonbehandlung_1 and 2 are int, and Hormonbehandlung_3 is a string with a MaxLength
        /// attribute on its property.
        /// </summary>
        private int _hormonbehandlung_1 = default(int);
        private int _hormonbehandlung_2 = default(int);
        private string _hormonbehandlung_3 = default(string);
        private string _einnahmevon = default(string);

        /// <summary>
        /// Unlike Patient_FK and Created_at, this property carries no NullableAttribute. As a uint
        /// it cannot hold null in C# either way.
        /// </summary>
        public uint Anamnese_key
        {
            get { return _anamnese_key; }
            set { _anamnese_key = value; }
        }

        /// <summary>
        /// This is metadata only. Guid is a struct and cannot be null, and the setter does no
        /// check, so any effect of the attribute comes from code that reads it through reflection.
        /// Inside this class it changes nothing.
        /// </summary>
        [NullableAttribute(false)]
        public Guid Patient_FK
        {
            get { return _patient_FK; }
            set { _patient_FK = value; }
        }

        /// <summary>
        /// As with Patient_FK, the attribute adds no runtime check here. The setter takes any
        /// DateTime, including DateTime.MinValue.
        /// </summary>
        [NullableAttribute(false)]
        public DateTime Created_at
        {
            get { return _created_at; }
            set { _created_at = value; }
        }

        /// <summary>
        /// The 255 limit is declared, not enforced. The setter stores a string of any length or
        /// null, and only code that reads the attribute can act on the limit. The argument is
        /// written as a uint literal.
        /// </summary>
        [MaxLength(255u)]
        public string Uebergewichtseit
        {
            get { return _uebergewichtseit; }
            set { _uebergewichtseit = value; }
        }

        /// <summary>
        /// Like every int property in the class, this one accepts any int, including negative
        /// numbers and values outside whatever range its answers are meant to use. No range is
        /// checked anywhere in this class.
        /// </summary>
        public int Nachkinder
        {
            get { return _nachkinder; }
            set { _nachkinder = value; }
        }

        public int Nachmenopause
        {
            get { return _nachmenopause; }
            set { _nachmenopause = value; }
        }

        public int Nachunfall
        {
            get { return _nachunfall; }
            set { _nachunfall = value; }
        }

        [MaxLength(255u)]
        public string Entbindungvor
        {
            get { return _entbindungvor; }
            set { _entbindungvor = value; }
        }

        public int Schwanger
        {
            get { return _schwanger; }
            set { _schwanger = value; }
        }

        public int Stillend
        {
            get { return _stillend; }
            set { _stillend = value; }
        }

        public int Blutspender
        {
            get { return _blutspender; }
            set { _blutspender = value; }
        }

        public int Uebergewichtvater
        {
            get { return _uebergewichtvater; }
            set { _uebergewichtvater = value; }
        }

        public int Uebergewichtmutter
        {
            get { return _uebergewichtmutter; }
            set { _uebergewichtmutter = value; }
        }

        public int Uebergewichtgeschwister
        {
            get { return _uebergewichtgeschwister; }
            set { _uebergewichtgeschwister = value; }
        }

        public int Uebergewichtpartner
        {
            get { return _uebergewichtpartner; }
            set { _uebergewichtpartner = value; }
        }

        public int Uebergewichtkinder
        {
            get { return _uebergewichtkinder; }
            set { _uebergewichtkinder = value; }
        }

        [MaxLength(255u)]
        public string Niedrigstesgewicht
        {
            get { return _niedrigstesgewicht; }
            set { _niedrigstesgewicht = value; }
        }

        [MaxLength(255u)]
        public string Hoechstesgewicht
        {
            get { return _hoechstesgewicht; }
            set { _hoechstesgewicht = value; }
        }

        [MaxLength(255u)]
        public string Wohlfuehlgewicht
        {
            get { return _wohlfuehlgewicht; }
            set { _wohlfuehlgewicht = value; }
        }

        [MaxLength(255u)]
        public string Gewichtlaenger1
        {
            get { return _gewichtlaenger1; }
            set { _gewichtlaenger1 = value; }
        }

        [MaxLength(255u)]
        public string Gewichtlaenger2
        {
            get { return _gewichtlaenger2; }
            set { _gewichtlaenger2 = value; }
        }

        [MaxLength(255u)]
        public string Gewichtlaenger3
        {
            get { return _gewichtlaenger3; }
            set { _gewichtlaenger3 = value; }
        }

        /// <summary>
        /// Property reads and writes go straight to the backing field, with no change notification.
        /// A UI bound to this object will not see updates made through the setters unless it
        /// refreshes itself.
        /// </summary>
        public int Diaeten
        {
            get { return _diaeten; }
            set { _diaeten = value; }
        }

        public int Diaetenwelche1
        {
            get { return _diaetenwelche1; }
            set { _diaetenwelche1 = value; }
        }

        public int Diaetenwelche2
        {
            get { return _diaetenwelche2; }
            set { _diaetenwelche2 = value; }
        }

        public int Diaetenwelche3
        {
            get { return _diaetenwelche3; }
            set { _diaetenwelche3 = value; }
        }

        [MaxLength(255u)]
        public string Diaetengewichthalten1
        {
            get { return _diaetengewichthalten1; }
            set { _diaetengewichthalten1 = value; }
        }

        [MaxLength(255u)]
        public string Diaetengewichthalten2
        {
            get { return _diaetengewichthalten2; }
            set { _diaetengewichthalten2 = value; }
        }

        [MaxLength(255u)]
        public string Diaetengewichthalten3
        {
            get { return _diaetengewichthalten3; }
            set { _diaetengewichthalten3 = value; }
        }

        [MaxLength(255u)]
        public string Beruf
        {
            get { return _beruf; }
            set { _beruf = value; }
        }

        /// <summary>
        /// These setters act alone. Setting one Arbeitszeit property does not clear or adjust the
        /// others.
        /// </summary>
        public int Arbeitszeitvormittags
        {
            get { return _arbeitszeitvormittags; }
            set { _arbeitszeitvormittags = value; }
        }

        public int Arbeitszeitabends
        {
            get { return _arbeitszeitabends; }
            set { _arbeitszeitabends = value; }
        }

        public int Arbeitszeitschicht
        {
            get { return _arbeitszeitschicht; }
            set { _arbeitszeitschicht = value; }
        }

        public int Arbeitszeitaussendienst
        {
            get { return _arbeitszeitaussendienst; }
            set { _arbeitszeitaussendienst = value; }
        }

        public int Mahlzeitwichtigmorgens
        {
            get { return _mahlzeitwichtigmorgens; }
            set { _mahlzeitwichtigmorgens = value; }
        }

        public int Mahlzeitwichtigmittags
        {
            get { return _mahlzeitwichtigmittags; }
            set { _mahlzeitwichtigmittags = value; }
        }

        public int Mahlzeitwichtigabends
        {
            get { return _mahlzeitwichtigabends; }
            set { _mahlzeitwichtigabends = value; }
        }

        /// <summary>
        /// Each numbered property maps one-to-one to its own field. Renaming one also needs the
        /// matching parameter and DataRow column renamed, or the DataRow constructor will index a
        /// column that no longer exists.
        /// </summary>
        public int Trinkenprotag1
        {
            get { return _trinkenprotag1; }
            set { _trinkenprotag1 = value; }
        }

        public int Trinkenprotag2
        {
            get { return _trinkenprotag2; }
            set { _trinkenprotag2 = value; }
        }

        public int Trinkenprotag3
        {
            get { return _trinkenprotag3; }
            set { _trinkenprotag3 = value; }
        }

        public int Trinkenkaffee1
        {
            get { return _trinkenkaffee1; }
            set { _trinkenkaffee1 = value; }
        }

        public int Trinkenkaffee2
        {
            get { return _trinkenkaffee2; }
            set { _trinkenkaffee2 = value; }
        }

        [MaxLength(255u)]
        public string Trinkenalkohol1
        {
            get { return _trinkenalkohol1; }
            set { _trinkenalkohol1 = value; }
        }

        [MaxLength(255u)]
        public string Trinkenalkohol2
        {
            get { return _trinkenalkohol2; }
            set { _trinkenalkohol2 = value; }
        }

        [MaxLength(255u)]
        public string Trinkenalkohol3
        {
            get { return _trinkenalkohol3; }
            set { _trinkenalkohol3 = value; }
        }

        public int Trinkenalkoholprotag
        {
            get { return _trinkenalkoholprotag; }
            set { _trinkenalkoholprotag = value; }
        }

        public int Trinkenalkoholprowoche
        {
            get { return _trinkenalkoholprowoche; }
            set { _trinkenalkoholprowoche = value; }
        }

        /// <summary>
        /// Rauchen and Rauchenprotag are set independently, so a caller can store text in
        /// Rauchenprotag while Rauchen stays 0.
        /// </summary>
        public int Rauchen
        {
            get { return _rauchen; }
            set { _rauchen = value; }
        }

        [MaxLength(255u)]
        public string Rauchenprotag
        {
            get { return _rauchenprotag; }
            set { _rauchenprotag = value; }
        }

        /// <summary>
        /// Has no MaxLength attribute, so code that reads length limits through reflection gets no
        /// limit for this property.
        /// </summary>
        public string Bemerkungen
        {
            get { return _bemerkungen; }
            set { _bemerkungen = value; }
        }

        public int Essenzwischendurch
        {
            get { return _essenzwischendurch; }
            set { _essenzwischendurch = value; }
        }

        public int Naschen
        {
            get { return _naschen; }
            set { _naschen = value; }
        }

        public int Essenalsbelohnung
        {
            get { return _essenalsbelohnung; }
            set { _essenalsbelohnung = value; }
        }

        public int Essenalsbelohnungsuess
        {
            get { return _essenalsbelohnungsuess; }
            set { _essenalsbelohnungsuess = value; }
        }

        public int Essenalsbelohnungsalzig
        {
            get { return _essenalsbelohnungsalzig; }
            set { _essenalsbelohnungsalzig = value; }
        }

        public int Essenaufhoeren
        {
            get { return _essenaufhoeren; }
            set { _essenaufhoeren = value; }
        }

        public int Essenachdenken
        {
            get { return _essenachdenken; }
            set { _essenachdenken = value; }
        }

        public int Essenzaehlenkalorien
        {
            get { return _essenzaehlenkalorien; }
            set { _essenzaehlenkalorien = value; }
        }

        public int Essenprotag
        {
            get { return _essenprotag; }
            set { _essenprotag = value; }
        }

        public int Leistungsdruck
        {
            get { return _leistungsdruck; }
            set { _leistungsdruck = value; }
        }

        public int Bewegung
        {
            get { return _bewegung; }
            set { _bewegung = value; }
        }

        /// <summary>
        /// The Sportart_0 to Sportart_6 properties are int and pass values straight through,
        /// exactly like the non-numbered int properties.
        /// </summary>
        public int Sportart_0
        {
            get { return _sportart_0; }
            set { _sportart_0 = value; }
        }

        public int Sportart_1
        {
            get { return _sportart_1; }
            set { _sportart_1 = value; }
        }

        public int Sportart_2
        {
            get { return _sportart_2; }
            set { _sportart_2 = value; }
        }

        public int Sportart_3
        {
            get { return _sportart_3; }
            set { _sportart_3 = value; }
        }

        public int Sportart_4
        {
            get { return _sportart_4; }
            set { _sportart_4 = value; }
        }

        public int Sportart_5
        {
            get { return _sportart_5; }
            set { _sportart_5 = value; }
        }

        public int Sportart_6
        {
            get { return _sportart_6; }
            set { _sportart_6 = value; }
        }

        /// <summary>
        /// The only string property in the Sportart group. Code that loops over Sportart_0 to
        /// Sportart_7 expecting ints has to treat this one separately.
        /// </summary>
        [MaxLength(255u)]
        public string Sportart_7
        {
            get { return _sportart_7; }
            set { _sportart_7 = value; }
        }

        public int Sportart_1_anz
        {
            get { return _sportart_1_anz; }
            set { _sportart_1_anz = value; }
        }

        public int Sportart_2_anz
        {
            get { return _sportart_2_anz; }
            set { _sportart_2_anz = value; }
        }

        public int Sportart_3_anz
        {
            get { return _sportart_3_anz; }
            set { _sportart_3_anz = value; }
        }

        public int Sportart_4_anz
        {
            get { return _sportart_4_anz; }
            set { _sportart_4_anz = value; }
        }

        public int Sportart_5_anz
        {
            get { return _sportart_5_anz; }
            set { _sportart_5_anz = value; }
        }

        public int Sportart_6_anz
        {
            get { return _sportart_6_anz; }
            set { _sportart_6_anz = value; }
        }

        /// <summary>
        /// The last _anz property. The group starts at 1, not 0, so there is no Sportart_0_anz to
        /// read.
        /// </summary>
        public int Sportart_7_anz
        {
            get { return _sportart_7_anz; }
            set { _sportart_7_anz = value; }
        }

        public int Sportfrueher
        {
            get { return _sportfrueher; }
            set { _sportfrueher = value; }
        }

        [MaxLength(255u)]
        public string Sportfrueherwelche
        {
            get { return _sportfrueherwelche; }
            set { _sportfrueherwelche = value; }
        }

        /// <summary>
        /// Diabetes1 to 3 and Diabetes_medikamentation are four independent ints. No rule here ties
        /// the medication value to the three numbered ones.
        /// </summary>
        public int Diabetes1
        {
            get { return _diabetes1; }
            set { _diabetes1 = value; }
        }

        public int Diabetes2
        {
            get { return _diabetes2; }
            set { _diabetes2 = value; }
        }

        public int Diabetes3
        {
            get { return _diabetes3; }
            set { _diabetes3 = value; }
        }

        public int Diabetes_medikamentation
        {
            get { return _diabetes_medikamentation; }
            set { _diabetes_medikamentation = value; }
        }

        public int Herz
        {
            get { return _herz; }
            set { _herz = value; }
        }

        public int Herz_medikamentation
        {
            get { return _herz_medikamentation; }
            set { _herz_medikamentation = value; }
        }

        public int Herzinfarktfamilie
        {
            get { return _herzinfarktfamilie; }
            set { _herzinfarktfamilie = value; }
        }

        public int Nieren
        {
            get { return _nieren; }
            set { _nieren = value; }
        }

        public int Harnsauere
        {
            get { return _harnsauere; }
            set { _harnsauere = value; }
        }

        public int Schilddruese
        {
            get { return _schilddruese; }
            set { _schilddruese = value; }
        }

        /// <summary>
        /// Both Schilddruese string properties carry the same 255 limit as the other bounded
        /// strings, and neither enforces it.
        /// </summary>
        [MaxLength(255u)]
        public string Schilddruese_tyroxin
        {
            get { return _schilddruese_tyroxin; }
            set { _schilddruese_tyroxin = value; }
        }

        [MaxLength(255u)]
        public string Schilddruese_tsh
        {
            get { return _schilddruese_tsh; }
            set { _schilddruese_tsh = value; }
        }

        public int Rheuma
        {
            get { return _rheuma; }
            set { _rheuma = value; }
        }

        [MaxLength(255u)]
        public string Rheuma_medikamente
        {
            get { return _rheuma_medikamente; }
            set { _rheuma_medikamente = value; }
        }

        /// <summary>
        /// Darm_1 to 3 and Psychosomatische_1 to 3 follow the same numbered-int pattern. Each slot
        /// is set and read on its own.
        /// </summary>
        public int Darm_1
        {
            get { return _darm_1; }
            set { _darm_1 = value; }
        }

        public int Darm_2
        {
            get { return _darm_2; }
            set { _darm_2 = value; }
        }

        public int Darm_3
        {
            get { return _darm_3; }
            set { _darm_3 = value; }
        }

        public int Psychosomatische_1
        {
            get { return _psychosomatische_1; }
            set { _psychosomatische_1 = value; }
        }

        public int Psychosomatische_2
        {
            get { return _psychosomatische_2; }
            set { _psychosomatische_2 = value; }
        }

        public int Psychosomatische_3
        {
            get { return _psychosomatische_3; }
            set { _psychosomatische_3 = value; }
        }

        [MaxLength(255u)]
        public string Psychosomatische_medikamente
        {
            get { return _psychosomatische_medikamente; }
            set { _psychosomatische_medikamente = value; }
        }

        public int Allergien_1
        {
            get { return _allergien_1; }
            set { _allergien_1 = value; }
        }

        public int Allergien_2
        {
            get { return _allergien_2; }
            set { _allergien_2 = value; }
        }

        public int Allergien_3
        {
            get { return _allergien_3; }
            set { _allergien_3 = value; }
        }

        /// <summary>
        /// Declared as a string with a length limit, unlike the int Allergien_1 to 3 above it.
        /// </summary>
        [MaxLength(255u)]
        public string Allergien_4
        {
            get { return _allergien_4; }
            set { _allergien_4 = value; }
        }

        public int Hormonbehandlung_1
        {
            get { return _hormonbehandlung_1; }
            set { _hormonbehandlung_1 = value; }
        }

        public int Hormonbehandlung_2
        {
            get { return _hormonbehandlung_2; }
            set { _hormonbehandlung_2 = value; }
        }

        [MaxLength(255u)]
        public string Hormonbehandlung_3
        {
            get { return _hormonbehandlung_3; }
            set { _hormonbehandlung_3 = value; }
        }

        /// <summary>
        /// The last property, and the second string without MaxLength. Its field is also the last
        /// argument of the positional constructor and the last column read from the DataRow.
        /// </summary>
        public string Einnahmevon
        {
            get { return _einnahmevon; }
            set { _einnahmevon = value; }
        }

        #region "Constructor"

        /// <summary>
        /// Leaves every field at its declared default: null strings, zero ints, a zero key, the
        /// default Guid and DateTime.MinValue. This suits filling the object through its setters,
        /// for example with an object initializer.
        /// </summary>
        public AnamneseInfo()
        {
        }

        /// <summary>
        /// Takes one argument per field, in the same order as the field declarations, and copies
        /// each one unchecked. Long runs of adjacent int parameters mean two swapped arguments at a
        /// call site still compile and silently land in the wrong fields. Named arguments at the
        /// call site guard against that.
        /// </summary>
        public AnamneseInfo(uint anamnese_key, Guid patient_fkey, DateTime created_at, string uebergewichtseit, int nachkinder, int nachmenopause, int nachunfall, string entbindungvor, int schwanger, int stillend, int blutspender, int uebergewichtvater, int uebergewichtmutter, int uebergewichtgeschwister, int uebergewichtpartner, int uebergewichtkinder, string niedrigstesgewicht, string hoechstesgewicht, string wohlfuehlgewicht, string gewichtlaenger1, string gewichtlaenger2, string gewichtlaenger3, int diaeten, int diaetenwelche1, int diaetenwelche2, int diaetenwelche3, string diaetengewichthalten1, string diaetengewichthalten2, string diaetengewichthalten3, string beruf, int arbeitszeitvormittags, int arbeitszeitabends, int arbeitszeitschicht, int arbeitszeitaussendienst, int mahlzeitwichtigmorgens, int mahlzeitwichtigmittags, int mahlzeitwichtigabends, int trinkenprotag1, int trinkenprotag2, int trinkenprotag3, int trinkenkaffee1, int trinkenkaffee2, string trinkenalkohol1, string trinkenalkohol2, string trinkenalkohol3, int trinkenalkoholprotag, int trinkenalkoholprowoche, int rauchen, string rauchenprotag, string bemerkungen, int essenzwischendurch, int naschen, int essenalsbelohnung, int essenalsbelohnungsuess, int essenalsbelohnungsalzig, int essenaufhoeren, int essenachdenken, int essenzaehlenkalorien, int essenprotag, int leistungsdruck, int bewegung, int sportart_0, int sportart_1, int sportart_2, int sportart_3, int sportart_4, int sportart_5, int sportart_6, string sportart_7, int sportart_1_anz, int sportart_2_anz, int sportart_3_anz, int sportart_4_anz, int sportart_5_anz, int sportart_6_anz, int sportart_7_anz, int sportfrueher, string sportfrueherwelche, int diabetes1, int diabetes2, int diabetes3, int diabetes_medikamentation, int herz, int herz_medikamentation, int herzinfarktfamilie, int nieren, int harnsauere, int schilddruese, string schilddruese_tyroxin, string schilddruese_tsh, int rheuma, string rheuma_medikamente, int darm_1, int darm_2, int darm_3, int psychosomatische_1, int psychosomatische_2, int psychosomatische_3, string psychosomatische_medikamente, int allergien_1, int allergien_2, int allergien_3, string allergien_4, int hormonbehandlung_1, int hormonbehandlung_2, string hormonbehandlung_3, string einnahmevon)
        {
            // The assignments follow the parameter order one for one. Strings are stored as given,
            // so a null argument becomes a null field.
            _anamnese_key = anamnese_key;
            // The parameter is named patient_fkey, not patient_fk. Callers that pass named
            // arguments must use this spelling.
            _patient_FK = patient_fkey;
            _created_at = created_at;
            _uebergewichtseit = uebergewichtseit;
            _nachkinder = nachkinder;
            _nachmenopause = nachmenopause;
            _nachunfall = nachunfall;
            _entbindungvor = entbindungvor;
            _schwanger = schwanger;
            _stillend = stillend;
            _blutspender = blutspender;
            _uebergewichtvater = uebergewichtvater;
            _uebergewichtmutter = uebergewichtmutter;
            _uebergewichtgeschwister = uebergewichtgeschwister;
            _uebergewichtpartner = uebergewichtpartner;
            _uebergewichtkinder = uebergewichtkinder;
            _niedrigstesgewicht = niedrigstesgewicht;
            _hoechstesgewicht = hoechstesgewicht;
            _wohlfuehlgewicht = wohlfuehlgewicht;
            _gewichtlaenger1 = gewichtlaenger1;
            _gewichtlaenger2 = gewichtlaenger2;
            _gewichtlaenger3 = gewichtlaenger3;
            _diaeten = diaeten;
            _diaetenwelche1 = diaetenwelche1;
            _diaetenwelche2 = diaetenwelche2;
            _diaetenwelche3 = diaetenwelche3;
            _diaetengewichthalten1 = diaetengewichthalten1;
            _diaetengewichthalten2 = diaetengewichthalten2;
            _diaetengewichthalten3 = diaetengewichthalten3;
            _beruf = beruf;
            _arbeitszeitvormittags = arbeitszeitvormittags;
            _arbeitszeitabends = arbeitszeitabends;
            _arbeitszeitschicht = arbeitszeitschicht;
            _arbeitszeitaussendienst = arbeitszeitaussendienst;
            _mahlzeitwichtigmorgens = mahlzeitwichtigmorgens;
            _mahlzeitwichtigmittags = mahlzeitwichtigmittags;
            _mahlzeitwichtigabends = mahlzeitwichtigabends;
            _trinkenprotag1 = trinkenprotag1;
            _trinkenprotag2 = trinkenprotag2;
            _trinkenprotag3 = trinkenprotag3;
            _trinkenkaffee1 = trinkenkaffee1;
            _trinkenkaffee2 = trinkenkaffee2;
            _trinkenalkohol1 = trinkenalkohol1;
            _trinkenalkohol2 = trinkenalkohol2;
            _trinkenalkohol3 = trinkenalkohol3;
            _trinkenalkoholprotag = trinkenalkoholprotag;
            _trinkenalkoholprowoche = trinkenalkoholprowoche;
            _rauchen = rauchen;
            _rauchenprotag = rauchenprotag;
            // No length or null handling is done on the way in. Whatever string or null the caller
            // passes is what Bemerkungen later returns.
            _bemerkungen = bemerkungen;
            _essenzwischendurch = essenzwischendurch;
            _naschen = naschen;
            _essenalsbelohnung = essenalsbelohnung;
            _essenalsbelohnungsuess = essenalsbelohnungsuess;
            _essenalsbelohnungsalzig = essenalsbelohnungsalzig;
            _essenaufhoeren = essenaufhoeren;
            _essenachdenken = essenachdenken;
            _essenzaehlenkalorien = essenzaehlenkalorien;
            _essenprotag = essenprotag;
            _leistungsdruck = leistungsdruck;
            _bewegung = bewegung;
            // Sportart_0 to Sportart_6 take ints and Sportart_7 a string, matching the mixed field
            // types. Both orders must stay aligned with the parameter list.
            _sportart_0 = sportart_0;
            _sportart_1 = sportart_1;
            _sportart_2 = sportart_2;
            _sportart_3 = sportart_3;
            _sportart_4 = sportart_4;
            _sportart_5 = sportart_5;
            _sportart_6 = sportart_6;
            _sportart_7 = sportart_7;
            _sportart_1_anz = sportart_1_anz;
            _sportart_2_anz = sportart_2_anz;
            _sportart_3_anz = sportart_3_anz;
            _sportart_4_anz = sportart_4_anz;
            _sportart_5_anz = sportart_5_anz;
            _sportart_6_anz = sportart_6_anz;
            _sportart_7_anz = sportart_7_anz;
            _sportfrueher = sportfrueher;
            _sportfrueherwelche = sportfrueherwelche;
            _diabetes1 = diabetes1;
            _diabetes2 = diabetes2;
            _diabetes3 = diabetes3;
            _diabetes_medikamentation = diabetes_medikamentation;
            _herz = herz;
            _herz_medikamentation = herz_medikamentation;
            _herzinfarktfamilie = herzinfarktfamilie;
            _nieren = nieren;
            _harnsauere = harnsauere;
            _schilddruese = schilddruese;
            _schilddruese_tyroxin = schilddruese_tyroxin;
            _schilddruese_tsh = schilddruese_tsh;
            _rheuma = rheuma;
            _rheuma_medikamente = rheuma_medikamente;
            _darm_1 = darm_1;
            _darm_2 = darm_2;
            _darm_3 = darm_3;
            _psychosomatische_1 = psychosomatische_1;
            _psychosomatische_2 = psychosomatische_2;
            _psychosomatische_3 = psychosomatische_3;
            _psychosomatische_medikamente = psychosomatische_medikamente;
            _allergien_1 = allergien_1;
            _allergien_2 = allergien_2;
            _allergien_3 = allergien_3;
            _allergien_4 = allergien_4;
            _hormonbehandlung_1 = hormonbehandlung_1;
            _hormonbehandlung_2 = hormonbehandlung_2;
            _hormonbehandlung_3 = hormonbehandlung_3;
            // The final assignment. No step after it derives or normalises any field, so the
            // object holds exactly the argument values.
            _einnahmevon = einnahmevon;
        }

        /// <summary>
        /// Reads every field from a column named after it in lowercase without the underscore
        /// prefix, for example _patient_FK from patient_fk. Indexing a DataRow by a name its table
        /// lacks throws ArgumentException, so the source table must contain every column read
        /// below, even ones a caller never uses.
        /// </summary>
        public AnamneseInfo(DataRow row)
        {
            // Goes through ToString and uint.Parse rather than the shared converter. A stored 42
            // becomes "42" and then 42u. DBNull gives an empty string, so uint.Parse throws
            // FormatException, and a stored -1 makes it throw OverflowException. The row therefore
            // needs a non-null, non-negative key within uint range.
            _anamnese_key = uint.Parse(row["anamnese_key"].ToString());
            // How BelvaLor.Utils.Converter handles DBNull or malformed values here and in the
            // lines below decides what lands in each field. This constructor adds no handling of
            // its own.
            _patient_FK = BelvaLor.Utils.Converter.ToGuid(row["patient_fk"]);
            _created_at = BelvaLor.Utils.Converter.ToDateTime(row["created_at"]);
            // The converter method on each line matches the declared type of its field: ToString
            // for strings and ToInt32 for ints. Retyping a field means changing its converter call
            // here as well as its declaration.
            _uebergewichtseit = BelvaLor.Utils.Converter.ToString(row["uebergewichtseit"]);
            _nachkinder = BelvaLor.Utils.Converter.ToInt32(row["nachkinder"]);
            _nachmenopause = BelvaLor.Utils.Converter.ToInt32(row["nachmenopause"]);
            _nachunfall = BelvaLor.Utils.Converter.ToInt32(row["nachunfall"]);
            _entbindungvor = BelvaLor.Utils.Converter.ToString(row["entbindungvor"]);
            _schwanger = BelvaLor.Utils.Converter.ToInt32(row["schwanger"]);
            _stillend = BelvaLor.Utils.Converter.ToInt32(row["stillend"]);
            _blutspender = BelvaLor.Utils.Converter.ToInt32(row["blutspender"]);
            _uebergewichtvater = BelvaLor.Utils.Converter.ToInt32(row["uebergewichtvater"]);
            _uebergewichtmutter = BelvaLor.Utils.Converter.ToInt32(row["uebergewichtmutter"]);
            _uebergewichtgeschwister = BelvaLor.Utils.Converter.ToInt32(row["uebergewichtgeschwister"]);
            _uebergewichtpartner = BelvaLor.Utils.Converter.ToInt32(row["uebergewichtpartner"]);
            _uebergewichtkinder = BelvaLor.Utils.Converter.ToInt32(row["uebergewichtkinder"]);
            _niedrigstesgewicht = BelvaLor.Utils.Converter.ToString(row["niedrigstesgewicht"]);
            _hoechstesgewicht = BelvaLor.Utils.Converter.ToString(row["hoechstesgewicht"]);
            _wohlfuehlgewicht = BelvaLor.Utils.Converter.ToString(row["wohlfuehlgewicht"]);
            _gewichtlaenger1 = BelvaLor.Utils.Converter.ToString(row["gewichtlaenger1"]);
            _gewichtlaenger2 = BelvaLor.Utils.Converter.ToString(row["gewichtlaenger2"]);
            _gewichtlaenger3 = BelvaLor.Utils.Converter.ToString(row["gewichtlaenger3"]);
            _diaeten = BelvaLor.Utils.Converter.ToInt32(row["diaeten"]);
            _diaetenwelche1 = BelvaLor.Utils.Converter.ToInt32(row["diaetenwelche1"]);
            _diaetenwelche2 = BelvaLor.Utils.Converter.ToInt32(row["diaetenwelche2"]);
            _diaetenwelche3 = BelvaLor.Utils.Converter.ToInt32(row["diaetenwelche3"]);
            _diaetengewichthalten1 = BelvaLor.Utils.Converter.ToString(row["diaetengewichthalten1"]);
            _diaetengewichthalten2 = BelvaLor.Utils.Converter.ToString(row["diaetengewichthalten2"]);
            _diaetengewichthalten3 = BelvaLor.Utils.Converter.ToString(row["diaetengewichthalten3"]);
            _beruf = BelvaLor.Utils.Converter.ToString(row["beruf"]);
            _arbeitszeitvormittags = BelvaLor.Utils.Converter.ToInt32(row["arbeitszeitvormittags"]);
            _arbeitszeitabends = BelvaLor.Utils.Converter.ToInt32(row["arbeitszeitabends"]);
            _arbeitszeitschicht = BelvaLor.Utils.Converter.ToInt32(row["arbeitszeitschicht"]);
            _arbeitszeitaussendienst = BelvaLor.Utils.Converter.ToInt32(row["arbeitszeitaussendienst"]);
            _mahlzeitwichtigmorgens = BelvaLor.Utils.Converter.ToInt32(row["mahlzeitwichtigmorgens"]);
            _mahlzeitwichtigmittags = BelvaLor.Utils.Converter.ToInt32(row["mahlzeitwichtigmittags"]);
            _mahlzeitwichtigabends = BelvaLor.Utils.Converter.ToInt32(row["mahlzeitwichtigabends"]);
            // Column names here repeat the numeric suffixes of the fields, so trinkenprotag1 to 3
            // must all exist in the row, even when a caller only fills one slot.
            _trinkenprotag1 = BelvaLor.Utils.Converter.ToInt32(row["trinkenprotag1"]);
            _trinkenprotag2 = BelvaLor.Utils.Converter.ToInt32(row["trinkenprotag2"]);
            _trinkenprotag3 = BelvaLor.Utils.Converter.ToInt32(row["trinkenprotag3"]);
            _trinkenkaffee1 = BelvaLor.Utils.Converter.ToInt32(row["trinkenkaffee1"]);
            _trinkenkaffee2 = BelvaLor.Utils.Converter.ToInt32(row["trinkenkaffee2"]);
            _trinkenalkohol1 = BelvaLor.Utils.Converter.ToString(row["trinkenalkohol1"]);
            _trinkenalkohol2 = BelvaLor.Utils.Converter.ToString(row["trinkenalkohol2"]);
            _trinkenalkohol3 = BelvaLor.Utils.Converter.ToString(row["trinkenalkohol3"]);
            _trinkenalkoholprotag = BelvaLor.Utils.Converter.ToInt32(row["trinkenalkoholprotag"]);
            _trinkenalkoholprowoche = BelvaLor.Utils.Converter.ToInt32(row["trinkenalkoholprowoche"]);
            _rauchen = BelvaLor.Utils.Converter.ToInt32(row["rauchen"]);
            _rauchenprotag = BelvaLor.Utils.Converter.ToString(row["rauchenprotag"]);
            // Read with ToString like the other strings. No MaxLength applies to this field, so no
            // length bound is implied by this class.
            _bemerkungen = BelvaLor.Utils.Converter.ToString(row["bemerkungen"]);
            _essenzwischendurch = BelvaLor.Utils.Converter.ToInt32(row["essenzwischendurch"]);
            _naschen = BelvaLor.Utils.Converter.ToInt32(row["naschen"]);
            _essenalsbelohnung = BelvaLor.Utils.Converter.ToInt32(row["essenalsbelohnung"]);
            _essenalsbelohnungsuess = BelvaLor.Utils.Converter.ToInt32(row["essenalsbelohnungsuess"]);
            _essenalsbelohnungsalzig = BelvaLor.Utils.Converter.ToInt32(row["essenalsbelohnungsalzig"]);
            _essenaufhoeren = BelvaLor.Utils.Converter.ToInt32(row["essenaufhoeren"]);
            _essenachdenken = BelvaLor.Utils.Converter.ToInt32(row["essenachdenken"]);
            _essenzaehlenkalorien = BelvaLor.Utils.Converter.ToInt32(row["essenzaehlenkalorien"]);
            _essenprotag = BelvaLor.Utils.Converter.ToInt32(row["essenprotag"]);
            _leistungsdruck = BelvaLor.Utils.Converter.ToInt32(row["leistungsdruck"]);
            _bewegung = BelvaLor.Utils.Converter.ToInt32(row["bewegung"]);
            _sportart_0 = BelvaLor.Utils.Converter.ToInt32(row["sportart_0"]);
            _sportart_1 = BelvaLor.Utils.Converter.ToInt32(row["sportart_1"]);
            _sportart_2 = BelvaLor.Utils.Converter.ToInt32(row["sportart_2"]);
            _sportart_3 = BelvaLor.Utils.Converter.ToInt32(row["sportart_3"]);
            _sportart_4 = BelvaLor.Utils.Converter.ToInt32(row["sportart_4"]);
            _sportart_5 = BelvaLor.Utils.Converter.ToInt32(row["sportart_5"]);
            _sportart_6 = BelvaLor.Utils.Converter.ToInt32(row["sportart_6"]);
            // The only Sportart column read with ToString. Reading it with ToInt32 would not match
            // the string field's type.
            _sportart_7 = BelvaLor.Utils.Converter.ToString(row["sportart_7"]);
            // The _anz columns are read from sportart_1_anz up to sportart_7_anz. No
            // sportart_0_anz column is read, which matches the fields.
            _sportart_1_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_1_anz"]);
            _sportart_2_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_2_anz"]);
            _sportart_3_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_3_anz"]);
            _sportart_4_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_4_anz"]);
            _sportart_5_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_5_anz"]);
            _sportart_6_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_6_anz"]);
            _sportart_7_anz = BelvaLor.Utils.Converter.ToInt32(row["sportart_7_anz"]);
            _sportfrueher = BelvaLor.Utils.Converter.ToInt32(row["sportfrueher"]);
            _sportfrueherwelche = BelvaLor.Utils.Converter.ToString(row["sportfrueherwelche"]);
            _diabetes1 = BelvaLor.Utils.Converter.ToInt32(row["diabetes1"]);
            _diabetes2 = BelvaLor.Utils.Converter.ToInt32(row["diabetes2"]);
            _diabetes3 = BelvaLor.Utils.Converter.ToInt32(row["diabetes3"]);
            _diabetes_medikamentation = BelvaLor.Utils.Converter.ToInt32(row["diabetes_medikamentation"]);
            _herz = BelvaLor.Utils.Converter.ToInt32(row["herz"]);
            _herz_medikamentation = BelvaLor.Utils.Converter.ToInt32(row["herz_medikamentation"]);
            _herzinfarktfamilie = BelvaLor.Utils.Converter.ToInt32(row["herzinfarktfamilie"]);
            _nieren = BelvaLor.Utils.Converter.ToInt32(row["nieren"]);
            _harnsauere = BelvaLor.Utils.Converter.ToInt32(row["harnsauere"]);
            _schilddruese = BelvaLor.Utils.Converter.ToInt32(row["schilddruese"]);
            _schilddruese_tyroxin = BelvaLor.Utils.Converter.ToString(row["schilddruese_tyroxin"]);
            _schilddruese_tsh = BelvaLor.Utils.Converter.ToString(row["schilddruese_tsh"]);
            _rheuma = BelvaLor.Utils.Converter.ToInt32(row["rheuma"]);
            _rheuma_medikamente = BelvaLor.Utils.Converter.ToString(row["rheuma_medikamente"]);
            _darm_1 = BelvaLor.Utils.Converter.ToInt32(row["darm_1"]);
            _darm_2 = BelvaLor.Utils.Converter.ToInt32(row["darm_2"]);
            _darm_3 = BelvaLor.Utils.Converter.ToInt32(row["darm_3"]);
            _psychosomatische_1 = BelvaLor.Utils.Converter.ToInt32(row["psychosomatische_1"]);
            _psychosomatische_2 = BelvaLor.Utils.Converter.ToInt32(row["psychosomatische_2"]);
            _psychosomatische_3 = BelvaLor.Utils.Converter.ToInt32(row["psychosomatische_3"]);
            _psychosomatische_medikamente = BelvaLor.Utils.Converter.ToString(row["psychosomatische_medikamente"]);
            _allergien_1 = BelvaLor.Utils.Converter.ToInt32(row["allergien_1"]);
            _allergien_2 = BelvaLor.Utils.Converter.ToInt32(row["allergien_2"]);
            _allergien_3 = BelvaLor.Utils.Converter.ToInt32(row["allergien_3"]);
            _allergien_4 = BelvaLor.Utils.Converter.ToString(row["allergien_4"]);
            _hormonbehandlung_1 = BelvaLor.Utils.Converter.ToInt32(row["hormonbehandlung_1"]);
            _hormonbehandlung_2 = BelvaLor.Utils.Converter.ToInt32(row["hormonbehandlung_2"]);
            _hormonbehandlung_3 = BelvaLor.Utils.Converter.ToString(row["hormonbehandlung_3"]);
            // The last column read. If any earlier column is missing, the ArgumentException stops
            // the constructor there and the half-filled object is never returned.
            _einnahmevon = BelvaLor.Utils.Converter.ToString(row["einnahmevon"]);
        }
        #endregion
    }
}
