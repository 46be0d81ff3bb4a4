/*
 * Holds one patient row read from a DataTable as plain properties. The constructor fills identity,
 * contact, date and starting-measurement values from named columns. Names, title, address, town
 * and remarks pass through PdxHelper.ConvertString, while sex, postcode, phone, fax and e-mail are
 * copied as the row's text. The remaining fields, from health flags to goal values, are not read
 * from the row and keep their defaults until a setter is used.
 */
using System;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
    public class PdxPatient : BelvaLor.Info.Model
    {
        /// <summary>
        /// Parsed with int.Parse, so an empty or non-numeric id column makes the constructor throw.
        /// </summary>
        private int _id;
        private bool _deleted;
        private string _titel;
        private string _geschlecht;
        private string _name;
        private string _vorname;
        private string _anschrift;
        private string _plz;
        private string _ort;
        private string _telefon;
        private string _fax;
        private DateTime _geb_datum;
        private DateTime _auf_datum;
        private DateTime _last_inv;
        private string _bemerk;
        private int _anz_messung;
        private double _st_gew;
        private double _st_groesse;
        /// <summary>
        /// From here down, the constructor fills only _gruppe_id and _e_mail; the other fields stay
        /// null, 0 or false.
        /// </summary>
        private string _bluthodr;
        private bool _diabetes1;
        private bool _diabetes2b;
        private bool _er_cholesterin;
        private string _schilddruese;
        private bool _er_harnsaeure;
        private bool _er_blutfett;
        private string _gesundhzst;
        private string _allergien;
        private string _medikament;
        private int _anz_diaet;
        private double _gewicht_w;
        private double _uebgew_seit;
        private string _uebgew_grund;
        private bool _fam_uebg_v;
        private bool _fam_uebg_m;
        private bool _fam_uebg_p;
        private bool _fam_uebg_b;
        private bool _fam_uebg_s;
        private double _zielbmi;
        private int _calcfunction;
        /// <summary>
        /// An int group key, read from the gruppe_id column through Converter.ToInt.
        /// </summary>
        private int _gruppe_id;
        private string _alkohol;
        private string _verstopfung;
        private string _e_mail;
        private int _pal;
        private string _arzt;
        private double _ziel_fm;
        private double _ziel_bcm;
        private bool _newsletter;
        private bool _erstmessungmobil;

        /// <summary>
        /// Source row id, taken from the id column in the constructor.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value;}
        }

        /// <summary>
        /// From the deleted column through Converter.ToBool.
        /// </summary>
        public bool Deleted
        {
            get { return _deleted;}
            set { _deleted = value;}
        }

        /// <summary>
        /// From titel, first through Converter.ToString and then through PdxHelper.ConvertString;
        /// the other converted texts are read with ToString instead.
        /// </summary>
        public string Titel
        {
            get { return _titel;}
            set { _titel = value;}
        }

        /// <summary>
        /// Raw text of the geschlecht column; no mapping to the application's sex values takes
        /// place here.
        /// </summary>
        public string Geschlecht
        {
            get { return _geschlecht;}
            set { _geschlecht = value; }
        }

        /// <summary>
        /// Surname from the name column, converted by PdxHelper.ConvertString like Vorname,
        /// Anschrift, Ort and Bemerk.
        /// </summary>
        public string Name
        {
            get { return _name;}
            set { _name = value;}
        }

        public string Vorname
        {
            get { return _vorname;}
            set { _vorname = value;}
        }

        public string Anschrift
        {
            get { return _anschrift;}
            set { _anschrift = value;}
        }

        /// <summary>
        /// Copied unconverted from plz, in the same way as Telefon and Fax.
        /// </summary>
        public string Plz
        {
            get { return _plz;}
            set { _plz = value;}
        }

        public string Ort
        {
            get { return _ort;}
            set { _ort = value;}
        }
        public string Telefon
        {
            get { return _telefon;}
            set { _telefon = value;}
        }
        public string Fax
        {
            get { return _fax;}
            set { _fax = value;}
        }
        /// <summary>
        /// From geb_datum through Converter.ToDateTime; Auf_datum and Last_inv are read the same
        /// way from auf_datum and last_inv.
        /// </summary>
        public DateTime Geb_datum
        {
            get {return _geb_datum;}
            set { _geb_datum = value;}
        }
        public DateTime Auf_datum
        {
            get { return _auf_datum; }
            set { _auf_datum = value; }
        }

        public DateTime Last_inv
        {
            get { return _last_inv; }
            set { _last_inv = value; }
        }

        public string Bemerk
        {
            get { return _bemerk; }
            set { _bemerk = value; }
        }

        /// <summary>
        /// Number taken from anz_messung through Converter.ToInt.
        /// </summary>
        public int Anz_messung
        {
            get { return _anz_messung; }
            set { _anz_messung = value; }
        }

        public double St_gew
        {
            get { return _st_gew; }
            set { _st_gew = value; }
        }

        public double St_groesse
        {
            get { return _st_groesse; }
            set { _st_groesse = value; }
        }

        /// <summary>
        /// Not read by the constructor, so it holds null until set.
        /// </summary>
        public string Bluthodr
        {
            get { return _bluthodr; }
            set { _bluthodr = value; }
        }

        /// <summary>
        /// This and the other yes/no health fields below are not read by the constructor and stay
        /// false until set.
        /// </summary>
        public bool Diabetes1
        {
            get { return _diabetes1; }
            set { _diabetes1 = value; }
        }

        public bool Diabetes2b
        {
            get { return _diabetes2b; }
            set { _diabetes2b = value; }
        }

        public bool Er_cholesterin
        {
            get { return _er_cholesterin; }
            set { _er_cholesterin = value; }
        }

        /// <summary>
        /// Not read by the constructor; stays null until set, like Gesundhzst, Allergien and
        /// Medikament.
        /// </summary>
        public string Schilddruese
        {
            get { return _schilddruese; }
            set { _schilddruese = value; }
        }

        public bool Er_harnsaeure
        {
            get { return _er_harnsaeure; }
            set { _er_harnsaeure = value; }
        }

        public bool Er_blutfett
        {
            get { return _er_blutfett; }
            set { _er_blutfett = value; }
        }

        public string Gesundhzst
        {
            get { return _gesundhzst; }
            set { _gesundhzst = value; }
        }

        public string Allergien
        {
            get { return _allergien; }
            set { _allergien = value; }
        }

        public string Medikament
        {
            get { return _medikament; }
            set { _medikament = value; }
        }

        /// <summary>
        /// Not read by the constructor; stays 0 until set, like Gewicht_w and Uebgew_seit.
        /// </summary>
        public int Anz_diaet
        {
            get { return _anz_diaet; }
            set { _anz_diaet = value; }
        }

        public double Gewicht_w
        {
            get { return _gewicht_w; }
            set { _gewicht_w = value; }
        }

        public double Uebgew_seit
        {
            get { return _uebgew_seit; }
            set { _uebgew_seit = value; }
        }

        public string Uebgew_grund
        {
            get { return _uebgew_grund; }
            set { _uebgew_grund = value; }
        }

        /// <summary>
        /// The Fam_uebg flags are not read by the constructor and default to false.
        /// </summary>
        public bool Fam_uebg_v
        {
            get { return _fam_uebg_v; }
            set { _fam_uebg_v = value; }
        }

        public bool Fam_uebg_m
        {
            get { return _fam_uebg_m; }
            set { _fam_uebg_m = value; }
        }

        public bool Fam_uebg_p
        {
            get { return _fam_uebg_p; }
            set { _fam_uebg_p = value; }
        }

        public bool Fam_uebg_b
        {
            get { return _fam_uebg_b; }
            set { _fam_uebg_b = value; }
        }

        public bool Fam_uebg_s
        {
            get { return _fam_uebg_s; }
            set { _fam_uebg_s = value; }
        }

        /// <summary>
        /// Not read by the constructor; stays 0, as do Calcfunction, Pal, Ziel_fm and Ziel_bcm.
        /// </summary>
        public double Zielbmi
        {
            get { return _zielbmi; }
            set { _zielbmi = value; }
        }

        public int Calcfunction
        {
            get { return _calcfunction; }
            set { _calcfunction = value; }
        }

        /// <summary>
        /// The only value in this part of the class that the constructor fills, apart from E_mail.
        /// </summary>
        public int Gruppe_id
        {
            get { return _gruppe_id; }
            set { _gruppe_id = value; }
        }

        /// <summary>
        /// Not read by the constructor; stays null, as do Verstopfung and Arzt.
        /// </summary>
        public string Alkohol
        {
            get { return _alkohol; }
            set { _alkohol = value; }
        }

        public string Verstopfung
        {
            get { return _verstopfung; }
            set { _verstopfung = value; }
        }

        /// <summary>
        /// Copied from the e_mail column without conversion.
        /// </summary>
        public string E_mail
        {
            get { return _e_mail; }
            set { _e_mail = value; }
        }

        public int Pal
        {
            get { return _pal; }
            set { _pal = value; }
        }

        public string Arzt
        {
            get { return _arzt; }
            set { _arzt = value; }
        }

        public double Ziel_fm
        {
            get { return _ziel_fm; }
            set { _ziel_fm = value; }
        }

        public double Ziel_bcm
        {
            get { return _ziel_bcm; }
            set { _ziel_bcm = value; }
        }

        /// <summary>
        /// Not read by the constructor; stays false, as does Erstmessungmobil.
        /// </summary>
        public bool Newsletter
        {
            get { return _newsletter; }
            set { _newsletter = value; }
        }

        public bool Erstmessungmobil
        {
            get { return _erstmessungmobil; }
            set { _erstmessungmobil = value; }
        }

        /// <summary>
        /// Every column named here must exist in the row's table, because indexing a missing column
        /// throws; only id is parsed strictly, and the rest go through Converter or ToString.
        /// </summary>
        public PdxPatient(DataRow row)
        {
            _id = int.Parse(row["id"].ToString());
            _deleted = Converter.ToBool(row["deleted"]);
            _titel = PdxHelper.ConvertString(Converter.ToString(row["titel"]));
            _geschlecht = row["geschlecht"].ToString();
            _name = PdxHelper.ConvertString(row["name"].ToString());
            _vorname = PdxHelper.ConvertString(row["vorname"].ToString());
            _anschrift = PdxHelper.ConvertString(row["anschrift"].ToString());
            _plz = row["plz"].ToString();
            _ort = PdxHelper.ConvertString(row["ort"].ToString());
            _telefon = row["telefon"].ToString();
            _fax = row["fax"].ToString();
            _geb_datum = Converter.ToDateTime(row["geb_datum"]);
            _auf_datum = Converter.ToDateTime(row["auf_datum"]);
            _last_inv = Converter.ToDateTime(row["last_inv"]);
            _bemerk = PdxHelper.ConvertString(row["bemerk"].ToString());
            _anz_messung = Converter.ToInt(row["anz_messung"]);
            _st_gew = Converter.ToDouble(row["st_gew"]);
            _st_groesse = Converter.ToDouble(row["st_groesse"]);
            _gruppe_id = Converter.ToInt(row["gruppe_id"]);
            _e_mail = row["e_mail"].ToString();
        }
    }
}
