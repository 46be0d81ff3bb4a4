/*
 * Moves one patient and their measurements between the database and an XML file whose path is
 * fixed at construction. ReadPatient streams the file and collects patient fields from element
 * text into locals. On reaching the measures element it finds or creates the patient, then turns
 * each measure element's attributes into a MeasureInfo. It recalculates the patient and either
 * updates or creates them. SavePatient writes the reverse layout, adding derived and, when
 * licensed, segmental values plus spectral measures that import ignores. The two sides share
 * formats: birth and admission dates use de-DE text, while last_inv and each measure's datetime
 * use tick counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Core.Logging;
using BelvaLor.Utils;
using BelvaLor.BusinessLogic.Segmental;
using BelvaLor.DataAccess;
using BelvaLor.Licensing;


namespace BelvaLor.Exchange
{
    public class XmlWorker
    {
        /// <summary>
        /// Name of the root element written by SavePatient; ReadPatient never checks the root name
        /// and matches only the element names it knows.
        /// </summary>
        private const string C_MAIN_TAG = "document";
        /// <summary>
        /// Single path used both as the import source and the export target.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Set as soon as the patient is found or created at the measures element, so it stays set
        /// even when a later measure cancels the import or saving fails. It stays null when name,
        /// first name or birth date are missing.
        /// </summary>
        public PatientInfo ImportedPatient { get; private set; }

        /// <summary>
        /// Handed to Recalculation.Recalculate on import; export does not use it.
        /// </summary>
        private bool _calculateSegmentalMeasureWithSun;
        /// <summary>
        /// Value for PRINT_LANG when the file has no print_lang element.
        /// </summary>
        private string _defaultPrintLanguage;

        /// <summary>
        /// An empty or null file name is rejected here, so the import and export paths never have
        /// to check it. useSun chooses the formula of the recalculation on import.
        /// </summary>
        public XmlWorker(bool useSun, string fileName, string defaultPrintLanguage)
        {
            if (fileName == null || fileName.Length == 0)
            {
                throw new ArgumentException("Filename expected!", "fileName");
            }

            _fileName = fileName;
            _calculateSegmentalMeasureWithSun = useSun;
            _defaultPrintLanguage = defaultPrintLanguage;

        }

        #region import
        /// <summary>
        /// Returns true for any non-null, non-empty text, so a whitespace-only name still counts as
        /// present.
        /// </summary>
        private bool checkValue(string text)
        {
            if (String.IsNullOrEmpty(text))
                return false;

            return true;
        }

        /// <summary>
        /// Returns the Guid that CategoryDB reports for the name; the caller treats Guid.Empty as
        /// no such category.
        /// </summary>
        private Guid existCategory(string name)
        {
            CategoryDB database = new CategoryDB();
            return database.CategoryExist(name);
        }

        /// <summary>
        /// Returns null when name or first name is empty or the birth date is MinValue, meaning
        /// absent or unparseable. A patient matched by name, first name and birth date gets only
        /// DELETED, group and issuer changed, and every other field from the file is left aside. A
        /// new patient gets all fields, IMPORT_REF 1 and ManualTargetWeight 0. Nothing is saved
        /// here, so ReadPatient does the saving.
        /// </summary>
        private PatientInfo getPatientOrCreate(uint issuerId, string name, string vorname, DateTime geb_datum, string versicherungsNr, string title, 
                                                string anschrift, string country, string plz, string ort, string telefon, string fax, 
                                                short anz_messung, int groesse, DateTime auf_datum, string e_mail, string bemerk, double zielgewicht, 
                                                SexEnum sex, short herz_sch, short defibrilator, double zielBMI, DateTime last_inv, string print_lang)
        {
            if (!checkValue(name) || !checkValue(vorname) || DateTime.MinValue == geb_datum)
                return null;

            // The XML-Import category is created under the root category on the first import, and
            // every imported patient, found or new, is moved into it.
            Guid categID = existCategory("XML-Import");
            if (Guid.Empty == categID)
            {
                // new category
                categID = Category.ImportCategory("XML-Import", "", Category.RootCategory.Category_PK, 0);
            }

            PatientManager patientManager = new PatientManager();

            // A found patient is restored by clearing DELETED, so an import can bring back a
            // deleted record.
            PatientInfo patient = PatientManager.GetPatientByNameBirthdate(name, vorname, geb_datum, true);
            if (null != patient)
            {
                patient.DELETED = 0;
                patient.GRUPPE_ID = categID;
                patient.Issuer_fkey = issuerId;

                return patient;
            }

            //create new patient
            patient = new PatientInfo();

            patient.Issuer_fkey = issuerId;

            patient.GRUPPE_ID = categID;
            patient.NAME = name;
            patient.VORNAME = vorname;
            patient.GEB_DATUM = geb_datum;

            patient.VersicherungsNr = versicherungsNr;

            patient.IMPORT_REF = 1;
            patient.DELETED = 0;

            patient.TITEL = title;
            patient.ANSCHRIFT = anschrift;
            patient.Country = country;
            patient.PLZ = plz;
            patient.ORT = ort;
            patient.TELEFON = telefon;
            patient.FAX = fax;
            patient.ANZ_MESSUNG = anz_messung;
            patient.ST_GROESSE = groesse;
            patient.AUF_DATUM = auf_datum;
            patient.E_MAIL = e_mail;
            patient.BEMERK = bemerk;
             patient.ZIELGEWICHT = zielgewicht;
            patient.ManualTargetWeight = 0;
            patient.GESCHLECHT = sex;
            patient.HERZ_SCH = herz_sch;
            patient.DEFIBRILATOR = defibrilator;
            patient.ZIELBMI = zielBMI;
            patient.LAST_INV = last_inv;
            patient.PRINT_LANG = print_lang;

            return patient;
        }

        /// <summary>
        /// Yields 0 for null, empty or any text Int32.Parse rejects, including overflow, so a
        /// failed parse cannot be told apart from a real 0.
        /// </summary>
        private int getInt(string wert)
        {
            int y = 0;
            if ((wert != null) && (0 < wert.Length))
            {
                try
                {
                    y = Int32.Parse(wert);
                }
                catch { }
            }
            return y;
        }

        /// <summary>
        /// Same as getInt but limited to -32768..32767, so "40000" gives 0.
        /// </summary>
        private Int16 getShort(string wert)
        {
            Int16 y = 0;
            if ((wert != null) && (0 < wert.Length)) 
            {
                try
                {
                    y = Int16.Parse(wert);
                }
                catch { }
            }
            return y;
        }

        /// <summary>
        /// When the separator reported for the text differs from the application's, every
        /// occurrence is swapped before parsing, so "72,5" can be read where the application uses a
        /// point. AllowDecimalPoint alone permits no sign, group separator or surrounding
        /// whitespace, so "-1.5" or "1,234.5" yields 0.
        /// </summary>
        private double getDouble(string wert)
        {
            double y = 0.0;
            if ((wert != null) && (0 < wert.Length)) 
            {
                try
                {
                    if (wert.Length > 1)
                    {
                        char inFile = Sys.GetCommaSeperator(wert);
                        char inApp = Sys.GetCommaSeperator();

                        if (inFile != inApp)
                        {
                            wert = wert.Replace(inFile, inApp);
                        }

                    }
                    y = Double.Parse(wert, System.Globalization.NumberStyles.AllowDecimalPoint);
                }
                catch { }
            }
            return y;
        }

        /// <summary>
        /// A missing or unreadable value gives false.
        /// </summary>
        private bool getBool(string wert)
        {
            return getBool(wert, false);
        }

        /// <summary>
        /// Boolean.Parse accepts "True" or "False" in any case, which matches what bool.ToString
        /// writes on export; any other text returns defaultValue.
        /// </summary>
        private bool getBool(string wert, bool defaultValue)
        {
            bool y = defaultValue;
            if ((wert != null) && (0 < wert.Length))
            {
                try
                {
                    y = System.Boolean.Parse(wert);
                }
                catch { }
            }
            return y;
        }

        /// <summary>
        /// Dates are always parsed as de-DE (day.month.year) whatever the machine culture is, as the
        /// export writes them.
        /// </summary>
        private DateTime getDateTime(string wert)
        {
            // MinValue is the result for empty or unparseable text, and getPatientOrCreate treats
            // it as a missing birth date.
            DateTime y = DateTime.MinValue;
            if ((wert != null) && (0 < wert.Length)) 
            {
                try
                {
                    y = DateTime.Parse(wert, new System.Globalization.CultureInfo("de-DE"));
                }
                catch { }
            }
            return y;

        }

        /// <summary>
        /// Reverses the Ticks.ToString written for last_inv, so the value returns exactly. Text
        /// that is not a number, or ticks outside DateTime's range, give MinValue.
        /// </summary>
        private DateTime getDateTimeFromTicks(string wert)
        {
            DateTime y = DateTime.MinValue;

            if ((wert != null) && (0 < wert.Length))
            {
                try
                {
                    y = new DateTime(long.Parse(wert));
                }
                catch
                { }
            }
            return y;
        }

        /// <summary>
        /// Returns true only when the patient was identified, every measure was read, and the
        /// update succeeded or Create returned a non-empty Guid. Exceptions from Recalculate or
        /// Create are not caught here; they leave the method after the finally block closes the
        /// reader.
        /// </summary>
        public bool ReadPatient(uint issuerId)
        {
            bool retVal = false;

            if (!File.Exists(_fileName))
                return retVal;

            PatientManager pm = new PatientManager();
            XmlTextReader reader = new XmlTextReader(_fileName);
            // With no resolver, external resources such as DTDs referenced by the file are not
            // fetched.
            reader.XmlResolver = null;
            PatientInfo patient = null;
            try
            {
                bool patienten_geladen = false;
                bool cancel = false;

                // nn keeps the name of the last element start and val the last text, across all
                // nodes. The switch below runs after every node, including whitespace and end
                // tags, so a field's case can run several times and the last assignment wins.
                string nn = string.Empty;
                string val = string.Empty;

                //PATIENT
                SexEnum geschlecht = SexEnum.Male;
                string patient_name = string.Empty;
                string patient_vorname = string.Empty;
                string patient_title = string.Empty; ;
                DateTime patient_gebDatum = DateTime.MinValue; ;
                string patient_versicherungsNr = string.Empty;
                DateTime patient_aufDatum = DateTime.MinValue; ;
                string patient_anschrift = string.Empty; ;
                string patient_country = string.Empty;
                string patient_plz = string.Empty;
                string patient_ort = string.Empty; ;
                string patient_telefon = string.Empty; ;
                string patient_fax = string.Empty; ;
                Int16 patient_anzMess = 0;
                int patient_groesse = 0;
                string patient_e_mail = string.Empty; ;
                string patient_bemerk = string.Empty; ;
                double patient_zielGewicht = 0.0; ;
                Int16 patient_herz_sch = 0;
                Int16 patient_defibrilator = 0;
                double patient_zielBmi = 0.0; ;
                DateTime patient_lastInv = DateTime.MinValue; ;
                // Starts from the configured default, so a file without print_lang keeps it.
                string patient_print_lang = _defaultPrintLanguage;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            nn = reader.Name;

                            // A self-closing element clears val so it reads as empty rather than
                            // keeping the previous element's text.
                            if (reader.IsEmptyElement)
                                val = string.Empty;
                            break;

                        case XmlNodeType.Text:
                            val = reader.Value;
                            break;
                    }

                    // Element names are matched case-insensitively, so "Name" and "name" both fill
                    // patient_name. Exported elements not listed here, such as alter and
                    // spectralmeasures, are ignored.
                    switch (nn.ToLower())
                    {
                        case "geschlecht":
                            // Only "male", in any case, gives Male; every other value, including
                            // the export's "Female", gives Female.
                            if (val.ToLower().Equals("male"))
                                geschlecht = SexEnum.Male;
                            else
                                geschlecht = SexEnum.Female;
                            break;

                        case "name":
                            patient_name = val;
                            break;

                        case "vorname":
                            patient_vorname = val;
                            break;

                        case "title":
                            patient_title = val;
                            break;

                        case "geb_datum":
                            patient_gebDatum = getDateTime(val);
                            break;

                        case "versicherungsnr":
                            patient_versicherungsNr = val;
                            break;

                        case "auf_datum":
                            patient_aufDatum = getDateTime(val);
                            break;

                        case "anschrift":
                            patient_anschrift = val;
                            break;

                        case "country":
                            patient_country = val;
                            break;

                        case "plz":
                            patient_plz = val;
                            break;

                        case "ort":
                            patient_ort = val;
                            break;

                        case "telefon":
                            patient_telefon = val;
                            break;

                        case "fax":
                            patient_fax = val;
                            break;

                        case "anz_messung":
                            patient_anzMess = getShort(val);
                            break;

                        case "groesse":
                            // This height becomes the patient's ST_GROESSE because the patient is
                            // built before any measure; each measure's own groesse attribute only
                            // overwrites the local afterwards.
                            patient_groesse = getInt(val);
                            break;

                        case "e_mail":
                            patient_e_mail = val;
                            break;

                        case "bemerk":
                            patient_bemerk = val;
                            break;

                        case "zielgewicht":
                            patient_zielGewicht = getDouble(val);
                            break;

                        case "herz_sch":
                            patient_herz_sch = getShort(val);
                            break;

                        case "defibrilator":
                            patient_defibrilator = getShort(val);
                            break;

                        case "zielbmi":
                            patient_zielBmi = getDouble(val);
                            break;

                        case "last_inv":
                            // last_inv is read as ticks, not as de-DE text like the other dates.
                            patient_lastInv = getDateTimeFromTicks(val);
                            break;

                        case "print_lang":
                            patient_print_lang = val;
                            break;



                        // The patient is built once, on the first node after the measures start
                        // tag, so patient fields appearing after measures in the file are read but
                        // never applied. The break inside the else leaves the switch, and the
                        // cancel check below then ends the loop.
                        case "measures":
                            // patient can only be loaded/created if he contains measures !
                            if (!patienten_geladen)
                            {
                                patient = getPatientOrCreate(issuerId, patient_name, patient_vorname, patient_gebDatum, patient_versicherungsNr, patient_title, 
                                                                patient_anschrift, patient_country, patient_plz, patient_ort, patient_telefon, patient_fax, 
                                                                patient_anzMess, patient_groesse, patient_aufDatum, patient_e_mail, patient_bemerk, patient_zielGewicht,
                                                                geschlecht, patient_herz_sch, patient_defibrilator, patient_zielBmi, patient_lastInv, patient_print_lang);
                                if (null != patient)
                                    ImportedPatient = patient;
                                else
                                {
                                    cancel = true;
                                    break;
                                }
                                patienten_geladen = true;
                            }
                            break;

                        case "measure":
                            // nn stays "measure" through the following whitespace and end nodes,
                            // so the element check makes each measure element produce exactly one
                            // MeasureInfo and ensures its attributes are available.
                            if (XmlNodeType.Element == reader.NodeType)
                            {
                                // Any exception in this block cancels the whole import, including
                                // a null patient when a measure appears before any measures
                                // element.
                                try
                                {
                                    int messungId = 0;
                                    Guid messungGuid = Guid.Empty;

                                    // An integer id leaves messungGuid as Guid.Empty. Any other id
                                    // must be a GUID, as the export writes, or the constructor
                                    // throws and the import is cancelled.
                                    if (!Int32.TryParse(reader.GetAttribute("id"), out messungId))
                                    {
                                        messungGuid = new Guid(reader.GetAttribute("id"));
                                    }

                                    // sitzung_nr, datetime, groesse and b use throwing parses, so
                                    // a missing or malformed value in any of them cancels the
                                    // whole import.
                                    int sitzung_nr = Int32.Parse(reader.GetAttribute("sitzung_nr"));
                                    DateTime datum = new DateTime(long.Parse(reader.GetAttribute("datetime")));

                                    // RzRARB wins; when it is 0, missing or unparseable, the
                                    // lower-case rz attribute is used instead, so a file with only
                                    // rz="512" gives 512.
                                    Int16 rzRARB = getShort(reader.GetAttribute("RzRARB"));
                                    if (rzRARB == 0) rzRARB = getShort(reader.GetAttribute("rz"));

                                    Int16 xcRARB = getShort(reader.GetAttribute("XcRARB"));
                                    if (xcRARB == 0) xcRARB = getShort(reader.GetAttribute("xc"));

                                    // The phase is parsed as a double and truncated, so "6.3"
                                    // becomes 6. The pa fallback goes through getShort, which
                                    // turns "6.3" into 0.
                                    Int16 PaRARB = (Int16)getDouble(reader.GetAttribute("PaRARB"));
                                    if (PaRARB == 0) PaRARB = getShort(reader.GetAttribute("pa"));

                                    // The other segments have no fallback attribute; a missing
                                    // value becomes 0.
                                    Int16 rzLALB = getShort(reader.GetAttribute("RzLALB"));
                                    Int16 xcLALB = getShort(reader.GetAttribute("XcLALB"));

                                    Int16 rzLARA = getShort(reader.GetAttribute("RzLARA"));
                                    Int16 xcLARA = getShort(reader.GetAttribute("XcLARA"));

                                    Int16 rzLBRB = getShort(reader.GetAttribute("RzLBRB"));
                                    Int16 xcLBRB = getShort(reader.GetAttribute("XcLBRB"));

                                    patient_groesse = Int32.Parse(reader.GetAttribute("groesse"));
                                    double gewicht = getDouble(reader.GetAttribute("gewicht"));

                                    int belly = Int32.Parse(reader.GetAttribute("b"));
                                    // A missing f leaves foodType null, which the switch below
                                    // maps to FoodTypes.None.
                                    string foodType = reader.GetAttribute("f");

                                    double af = getDouble(reader.GetAttribute("af"));
                                    double energySurcharge = getDouble(reader.GetAttribute("energysurcharge"));
                                    bool fever = getBool(reader.GetAttribute("fever"));
                                    bool tumor = getBool(reader.GetAttribute("tumor"));
                                    bool decubitus = getBool(reader.GetAttribute("decubitus"));
                                    double drinkFood = getDouble(reader.GetAttribute("drinkfood"));

                                    // Unlike PaRARB, these phases keep their decimals. The PaLARA
                                    // attribute fills the PaRALA property, matching how the export
                                    // names it.
                                    double paRaLa = getDouble(reader.GetAttribute("PaLARA"));
                                    double paLaLb = getDouble(reader.GetAttribute("PaLALB"));
                                    double paRbLb = getDouble(reader.GetAttribute("PaLBRB"));

                                    string notizTxt = string.Empty;

                                    try
                                    {
                                        // GetAttribute returns null for a missing attribute
                                        // instead of throwing, so notizTxt can end up null.
                                        notizTxt = reader.GetAttribute("notiz");
                                    }
                                    catch
                                    {
                                        notizTxt = "";
                                    }


                                    MeasureInfo measure = new MeasureInfo(
                                        patient.PATIENT_ID,
                                        sitzung_nr,
                                        datum,
                                        patient_groesse,
                                        gewicht,
                                        rzRARB,
                                        xcRARB,
                                        rzLALB,
                                        xcLALB,
                                        rzLARA,
                                        xcLARA,
                                        rzLBRB,
                                        xcLBRB);

                                    // Both identifiers come from the id attribute, so an integer
                                    // id gives Guid.Empty for both.
                                    measure.Messung_ID = messungGuid;
                                    measure.Measure_Guid = messungGuid.ToString();

                                    measure.Issuer_fkey = issuerId;

                                    measure.AF = af;
                                    measure.EnergySurcharge = energySurcharge;
                                    measure.Fever = fever;
                                    measure.Tumor = tumor;
                                    measure.Decubitus = decubitus;
                                    measure.DrinkFood = drinkFood;
                                    measure.PaRALA = paRaLa;
                                    measure.PaLALB = paLaLb;
                                    measure.PaRBLB = paRbLb;
                                    measure.Notiz = notizTxt;

                                    // Compared case-sensitively with the enum names the export
                                    // writes via FoodType.ToString(); anything else falls to None.
                                    switch (foodType)
                                    {
                                        case "SpaghettiType":
                                            measure.FoodType = FoodTypes.SpaghettiType;
                                            break;

                                        case "SteakType":
                                            measure.FoodType = FoodTypes.SteakType;
                                            break;

                                        default:
                                            measure.FoodType = FoodTypes.None;
                                            break;
                                    }

                                    measure.Belly_length = belly;

                                    // Measures are appended in file order to whatever the
                                    // patient's MeasureList already holds.
                                    patient.MeasureList.Add(measure);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Instance.Write("XmlImport.Measures", ex);
                                    cancel = true;
                                }
                            }
                            break;



                    }

                    // The reader is closed early here, and the finally block calls Close again.
                    if (cancel)
                    {
                        reader.Close();
                        break;
                    }
                }


                if (!cancel && null != patient)
                {
                    // Derived values are recomputed before saving, using the formula chosen by
                    // useSun; the derived attributes in the file are never read.
                    Recalculation.Recalculate(patient, _calculateSegmentalMeasureWithSun);

                    // A non-empty PATIENT_ID marks a patient found by getPatientOrCreate, which is
                    // updated; otherwise the patient is created.
                    if (Guid.Empty != patient.PATIENT_ID)
                    {
                        try
                        {
                            pm.Update(patient);
                            retVal = true;
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.Write("Xml-Import: Error on updating patient " + patient.PATIENT_ID.ToString(), ex);
                            retVal = false;
                        }
                    }
                    else
                    {
                        // Create returning Guid.Empty leaves retVal false.
                        if (Guid.Empty != pm.Create(patient))
                            retVal = true;
                    }
                }
            }
            finally
            {
                reader.Close();
            }

            return retVal;
        }


        #endregion

        #region export

        /// <summary>
        /// save single patient with only the measures
        /// </summary>
        /// <param name="patient"></param>
        public bool SavePatient(PatientInfo patient)
        {
            // A null patient is the only case that returns false; every other outcome returns true
            // or throws.
            if (null == patient)
                return false;

            // The writer targets _fileName, so any existing file there is replaced.
            XmlTextWriter writer = getXmlWriter();

            // Passing true writes standalone="yes" into the XML declaration.
            writer.WriteStartDocument(true);

            #region Main
            writer.WriteStartElement(C_MAIN_TAG);

            #region patients
            writer.WriteStartElement("Patients");

            #region study

            writer.WriteStartElement("Patient");

            // The enum name is written, and import reads "Male" back through its lower-case
            // comparison.
            writer.WriteElementString("geschlecht", patient.GESCHLECHT.ToString());
            writer.WriteElementString("name", patient.NAME);
            writer.WriteElementString("vorname", patient.VORNAME);
            writer.WriteElementString("title", patient.TITEL);
            // Both dates are written in de-DE's short format, as ReadPatient parses them, whatever
            // the culture. Birth date is required on import, so this format matters.
            writer.WriteElementString("geb_datum", patient.GEB_DATUM.ToString("d", new System.Globalization.CultureInfo("de-DE")));
            // alter is written for readers of the file only; import has no case for it.
            writer.WriteElementString("alter", patient.Age.ToString("N0"));
            writer.WriteElementString("versicherungsnr", patient.VersicherungsNr);
            writer.WriteElementString("auf_datum", patient.AUF_DATUM.ToString("d", new System.Globalization.CultureInfo("de-DE")));
            writer.WriteElementString("country", patient.Country);
            writer.WriteElementString("plz", patient.PLZ);
            writer.WriteElementString("ort", patient.ORT);
            writer.WriteElementString("anschrift", patient.ANSCHRIFT);
            writer.WriteElementString("telefon", patient.TELEFON);
            writer.WriteElementString("fax", patient.FAX);
            writer.WriteElementString("e_mail", patient.E_MAIL);
            writer.WriteElementString("bemerk", patient.BEMERK);
            // These numbers use the current culture's ToString; on import, getDouble adjusts the
            // decimal separator for zielgewicht and zielbmi.
            writer.WriteElementString("groesse", patient.ST_GROESSE.ToString());
            writer.WriteElementString("anz_messung", patient.ANZ_MESSUNG.ToString());
            writer.WriteElementString("zielgewicht", patient.ZIELGEWICHT.ToString());
            writer.WriteElementString("zielbmi", patient.ZIELBMI.ToString());
            writer.WriteElementString("herz_sch", patient.HERZ_SCH.ToString());
            writer.WriteElementString("defibrilator", patient.DEFIBRILATOR.ToString());
            // Written as ticks so getDateTimeFromTicks restores the exact value.
            writer.WriteElementString("last_inv", patient.LAST_INV.Ticks.ToString());
            writer.WriteElementString("print_lang", patient.PRINT_LANG);


            #region measures
            // messung
            writer.WriteStartElement("measures");

            Measure manager = new Measure();
            // A null list still produces an empty measures element.
            ArrayList list = manager.GetMeasurements(patient.PATIENT_ID);
            if (list != null)
            {
                foreach (MeasureInfo m in list)
                {

                    writer.WriteStartElement("measure");

                    // Messung_ID is written in GUID text form, which import parses back as a Guid.
                    writer.WriteAttributeString("id", m.Messung_ID.ToString());
                    writer.WriteAttributeString("sitzung_nr", m.Sitzung_Nr.ToString());
                    // Only datetime, as ticks, is read on import; the culture-dependent datum text
                    // is for display.
                    string datetime = m.Datum.Ticks.ToString();
                    writer.WriteAttributeString("datetime", datetime);

                    string datum = m.Datum.ToShortDateString() + " " + m.Datum.ToShortTimeString();
                    writer.WriteAttributeString("datum", datum);
                    writer.WriteAttributeString("alter", m.Age.ToString("N0"));
                    writer.WriteAttributeString("groesse", m.Groesse.ToString("N0"));
                    // One decimal in the current culture, for example 72.5 or 72,5, which import's
                    // getDouble accepts either way.
                    writer.WriteAttributeString("gewicht", m.Gewicht.ToString("N1"));

                    writer.WriteAttributeString("RzRARB", m.RzRARB.ToString("N0"));
                    writer.WriteAttributeString("XcRARB", m.XcRARB.ToString("N0"));
                    // A NaN phase is written as "0". On import a 0 makes PaRARB fall back to the
                    // pa attribute.
                    writer.WriteAttributeString("PaRARB", !double.IsNaN(m.PaRARB) ? m.PaRARB.ToString("N1") : "0");

                    writer.WriteAttributeString("RzLALB", m.RzLALB.ToString("N0"));
                    writer.WriteAttributeString("XcLALB", m.XcLALB.ToString("N0"));
                    writer.WriteAttributeString("PaLALB", !double.IsNaN(m.PaLALB) ? m.PaLALB.ToString("N1") : "0");

                    // The LARA attributes carry the RALA properties and the LBRB attributes below
                    // carry RBLB. Import reads them back under the same attribute names.
                    writer.WriteAttributeString("RzLARA", m.RzRALA.ToString("N0"));
                    writer.WriteAttributeString("XcLARA", m.XcRALA.ToString("N0"));
                    writer.WriteAttributeString("PaLARA", !double.IsNaN(m.PaRALA) ? m.PaRALA.ToString("N1") : "0");

                    writer.WriteAttributeString("RzLBRB", m.RzRBLB.ToString("N0"));
                    writer.WriteAttributeString("XcLBRB", m.XcRBLB.ToString("N0"));
                    writer.WriteAttributeString("PaLBRB", !double.IsNaN(m.PaRBLB) ? m.PaRBLB.ToString("N1") : "0");

                    // From here to wb the values are derived and written for export only; import
                    // recomputes them through Recalculate.
                    writer.WriteAttributeString("fm_percent", m.FmPercent.ToString("N1"));
                    writer.WriteAttributeString("fm_kg", m.Fm.ToString("N1"));
                    writer.WriteAttributeString("bcm", m.Bcm.ToString("N1"));
                    writer.WriteAttributeString("cellshare", m.Zellanteil.ToString("N1"));
                    writer.WriteAttributeString("ecw_l", m.Ecw.ToString("N1"));
                    writer.WriteAttributeString("ecw_percent", m.EcwPercent.ToString("N1"));
                    writer.WriteAttributeString("ffm", m.Ffm.ToString("N1"));
                    writer.WriteAttributeString("bmi", m.Bmi.ToString("N1"));
                    writer.WriteAttributeString("bcmi", m.Bcmi.ToString("N1"));

                    writer.WriteAttributeString("tbw", m.Tbw.ToString("N1"));
                    writer.WriteAttributeString("bmr", m.Bmr.ToString("N1"));
                    writer.WriteAttributeString("wb", m.Waterbalance.ToString("N1"));

                    // Segmental attributes appear only under a segmental license, and only when
                    // CalcSegments succeeds with a non-NaN right-arm fat percentage. Otherwise the
                    // measure has none of them.
                    if (LicenseController.Licenser.IsSegmental)
                    {
                        SegmentalValues si = null;
                        if (SegmentalController.CalcSegments(patient, m, ref si) && !double.IsNaN(si.FmPercentRA))
                        {
                            // Copies the measure's raw values into si, with the measure's B names
                            // (RARB, LALB, RBLB) going to si's F names (RARF, LALF, RFLF).
                            si.RzRARF = m.RzRARB;
                            si.XcRARF = m.XcRARB;
                            si.PaRARF = m.PaRARB;

                            si.RzRALA = (int)m.RzRALA;
                            si.XcRALA = (int)m.XcRALA;
                            si.PaRALA = m.PaRALA;

                            si.RzRFLF = m.RzRBLB;
                            si.XcRFLF = m.XcRBLB;
                            si.PaRFLF = m.PaRBLB;

                            si.RzLALF = (int)m.RzLALB;
                            si.XcLALF = (int)m.XcLALB;
                            si.PaLALF = m.PaLALB;

                            writer.WriteAttributeString("RA_FMpercent", si.FmPercentRA.ToString("N1"));
                            writer.WriteAttributeString("RA_FM", si.FmKgRA.ToString("N1"));
                            writer.WriteAttributeString("RA_FFM", si.FfmKgRA.ToString("N1"));
                            writer.WriteAttributeString("LA_FMpercent", si.FmPercentLA.ToString("N1"));
                            writer.WriteAttributeString("LA_FM", si.FmKgLA.ToString("N1"));
                            writer.WriteAttributeString("LA_FFM", si.FfmKgLA.ToString("N1"));
                            writer.WriteAttributeString("Body_FMpercent", si.FmPercentBody.ToString("N1"));
                            writer.WriteAttributeString("Body_FM", si.FmKgBody.ToString("N1"));
                            writer.WriteAttributeString("Body_FFM", si.FfmKgBody.ToString("N1"));
                            writer.WriteAttributeString("RF_FMpercent", si.FmPercentRB.ToString("N1"));
                            writer.WriteAttributeString("RF_FM", si.FmKgRB.ToString("N1"));
                            writer.WriteAttributeString("RF_FFM", si.FfmKgRB.ToString("N1"));
                            writer.WriteAttributeString("LF_FMpercent", si.FmPercentLB.ToString("N1"));
                            writer.WriteAttributeString("LF_FM", si.FmKgLB.ToString("N1"));
                            writer.WriteAttributeString("LF_FFM", si.FfmKgLB.ToString("N1"));
                        }
                    }


                    // These are the attributes ReadPatient reads back: b is required on import, f
                    // must match a FoodTypes name, and the booleans are written as "True" or
                    // "False".
                    writer.WriteAttributeString("b", m.Belly_length.ToString());
                    writer.WriteAttributeString("f", m.FoodType.ToString());
                    writer.WriteAttributeString("af", m.AF.ToString());
                    writer.WriteAttributeString("energysurcharge", m.EnergySurcharge.ToString());
                    writer.WriteAttributeString("fever", m.Fever.ToString());
                    writer.WriteAttributeString("tumor", m.Tumor.ToString());
                    writer.WriteAttributeString("decubitus", m.Decubitus.ToString());
                    writer.WriteAttributeString("drinkfood", m.DrinkFood.ToString());
                    writer.WriteAttributeString("notiz", m.Notiz);

                    writer.WriteEndElement(); // /measures/measure

                }
            }


            writer.WriteEndElement(); // /measures
            #endregion



            #region spectral measures
            // spectral measures
            writer.WriteStartElement("spectralmeasures");

            // Spectral measures are export-only, since ReadPatient has no case for them.
            List<SMeasureInfo> sMeasures = (List<SMeasureInfo>)SMeasureManager.List(patient.PATIENT_ID);
            foreach (SMeasureInfo m in sMeasures)
            {
                
            writer.WriteStartElement("spectralmeasure");
                    writer.WriteAttributeString("id", m.SmeasurePk.ToString());
                    writer.WriteAttributeString("datetime", m.SmeasureDate.Ticks.ToString());
                    writer.WriteAttributeString("date", m.SmeasureDate.ToShortDateString());
                    writer.WriteAttributeString("height", m.Height.ToString("N0"));
                    
                    writer.WriteAttributeString("weight", m.Weight.ToString("N1"));

                    writer.WriteAttributeString("FMax0", m.FMax0.ToString("N1"));
                    writer.WriteAttributeString("FMax1", m.FMax1.ToString("N1"));
                    writer.WriteAttributeString("FMax2", m.FMax2.ToString("N1"));
                    writer.WriteAttributeString("FMax3", m.FMax3.ToString("N1"));
                   
                    writer.WriteAttributeString("PaMax0", m.PaMax0.ToString("N1"));
                    writer.WriteAttributeString("PaMax1", m.PaMax1.ToString("N1"));
                    writer.WriteAttributeString("PaMax2", m.PaMax2.ToString("N1"));
                    writer.WriteAttributeString("PaMax3", m.PaMax3.ToString("N1"));
                    
                                  
                writer.WriteEndElement(); // /spectralmeasures/spectralmeasure

            }
            writer.WriteEndElement(); // /spectralmeasures
            #endregion



            writer.WriteEndElement(); // /patient
            #endregion

            writer.WriteEndElement(); // /patienten
            #endregion

            // end main
            writer.WriteEndElement();

            #endregion

            // Closes any elements still open.
            writer.WriteEndDocument();

            // Flushing and closing release the file before returning true.
            writer.Flush();
            writer.Close();

            return true;
        }


        /// <summary>
        /// Opens the export file as UTF-8, indented by four spaces, with namespace handling off.
        /// </summary>
        private XmlTextWriter getXmlWriter()
        {
            XmlTextWriter writer = new XmlTextWriter(_fileName, System.Text.Encoding.UTF8);

            writer.Indentation = 4;
            writer.Formatting = Formatting.Indented;
            writer.Namespaces = false;
            writer.IndentChar = ' ';

            return writer;
        }
        #endregion
    }
}
