using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Spezielle Informationsklasse für die Tabelle Texte (Translations)
    /// </summary>
    public class TexteInfo
    {
        /// <summary>
        ///     Der Schlüssel der zu übersetzenden Bezeichnung.
        /// </summary>
        [MaxLength(50)]
        public string Id { get; set; }

        /// <summary>
        ///     Kommentar zur Translation.
        /// </summary>
        [Nullable(false)]
        [MaxLength(50)]
        public string Kommentar { get; set; }

        /// <summary>
        ///     Maximale Zeichen bei der Vergabe des Übersetzungstextes.
        ///     -1 = unbegrenzt.
        /// </summary>
        [Nullable(false)]
        public int Maxzeichen { get; set; }

        /// <summary>
        /// Unlike the text columns, this one carries no length or nullability attribute.
        /// </summary>
        public string ApplicationType { get; set; }

        /// <summary>
        ///     Ersetzungstext in Deutsch.
        /// </summary>
        [Nullable(false)]
        public string De_de { get; set; }

        /// <summary>
        ///     Ersetzungstext in Englisch.
        /// </summary>
        [Nullable(false)]
        public string En_us { get; set; }

        /// <summary>
        ///     Ersetzungstext in Französisch.
        /// </summary>
        [Nullable(false)]
        public string Fr_fr { get; set; }

        /// <summary>
        ///     Ersetzungstext in Italienisch.
        /// </summary>
        [Nullable(false)]
        public string It_it { get; set; }

        /// <summary>
        ///     Ersetzungstext in Spannisch.
        /// </summary>
        [Nullable(false)]
        public string Es_es { get; set; }

        /// <summary>
        ///     Ersetzungstext in Österreichisch-Deutsch.
        /// </summary>
        [Nullable(false)]
        public string De_at { get; set; }

        /// <summary>
        ///     Ersetzungstext in Schweizerisch-Deutsch.
        /// </summary>
        [Nullable(false)]
        public string De_ch { get; set; }

        /// <summary>
        ///     Ersetzungstext in Ungarisch.
        /// </summary>
        [Nullable(false)]
        public string Hu_hu { get; set; }

        /// <summary>
        ///     Ersetzungstext in Niederländisch.
        /// </summary>
        public string Nl_nl { get; set; }

        /// <summary>
        ///     Parameterloser Kontruktor.
        /// </summary>
        public TexteInfo()
        {
        }

        /// <summary>
        ///     Standardkonstruktor.
        /// </summary>
        /// <param name="row">Zeilensatz der Daten.</param>
        public TexteInfo(IDataRecord row)
        {
            // Column names in the record are lower case and must all be present, or the indexer
            // throws. The constructor takes an IDataRecord, so it works with a reader positioned
            // on a row.
            this.Id = Converter.ToString(row["id"]);
            this.Kommentar = Converter.ToString(row["kommentar"]);
            // Maxzeichen is the only numeric column. A value of -1 is kept as is and means no
            // limit, per the property comment.
            this.Maxzeichen = Converter.ToInt32(row["maxzeichen"]);
            this.ApplicationType = Converter.ToString(row["applicationType"]);
            this.De_de = Converter.ToString(row["de_de"]);
            this.En_us = Converter.ToString(row["en_us"]);
            this.Fr_fr = Converter.ToString(row["fr_fr"]);
            this.It_it = Converter.ToString(row["it_it"]);
            this.Es_es = Converter.ToString(row["es_es"]);
            this.De_at = Converter.ToString(row["de_at"]);
            this.De_ch = Converter.ToString(row["de_ch"]);
            this.Hu_hu = Converter.ToString(row["hu_hu"]);
            // Nl_nl is read like the others but has no Nullable(false) attribute.
            this.Nl_nl = Converter.ToString(row["nl_nl"]);
        }
    }
}
