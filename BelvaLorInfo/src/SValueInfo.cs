using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Klasse die für einen Spektraleintrag steht.
    /// </summary>
    public class SValueInfo
    {
        /// <summary>
        ///     Der Primary Key der Measure.
        /// </summary>
        public Guid SvaluePk { get; set; }

        /// <summary>
        ///     Der Foreign Key der Originalmeasure.
        /// </summary>
        public Guid SmeasureFk { get; set; }

        /// <summary>
        ///     Die Frequenz des gesendeten Stromes.
        /// </summary>
        public int F { get; set; }

        /// <summary>
        ///     kann ignoriert werden.
        /// </summary>
        public int Ch { get; set; }

        /// <summary>
        ///     realer Anteil des Widerstandes.
        /// </summary>
        public double Rz { get; set; }

        /// <summary>
        ///     imaginärer Anteil des Widerstandes.
        /// </summary>
        public double Xc { get; set; }

        /// <summary>
        ///     realer Anteil des Hautwiderstands 1.
        /// </summary>
        public double Rh1 { get; set; }

        /// <summary>
        ///     imaginärer Anteil des Hautwiderstands 1.
        /// </summary>
        public double Xh1 { get; set; }

        /// <summary>
        ///     realer Anteil des Hautwiderstands 2.
        /// </summary>
        public double Rh2 { get; set; }

        /// <summary>
        ///     imaginärer Anteil des Hautwiderstands 2.
        /// </summary>
        public double Xh2 { get; set; }

        /// <summary>
        ///     Accuracy Wert.
        /// </summary>
        public int Chk { get; set; }

        /// <summary>
        ///     Statusflag.
        /// </summary>
        public SpectralMeasureStatus Status { get; set; }

        /// <summary>
        ///     Der Phasenwinkel des Wertes.
        /// </summary>
        public double Pa => Math.Atan(Xc / Rz) * (180 / Math.PI);

        /// <summary>
        /// A new entry gets a fresh key at once, so it has an identity before it is stored. All
        /// readings start at zero, and Status starts as Ok (0).
        /// </summary>
        public SValueInfo()
        {
            this.SvaluePk = Guid.NewGuid();
        }

        /// <summary>
        /// Reads one row by column name. Every column named here must exist in the row's table, or
        /// the indexer throws.
        /// </summary>
        public SValueInfo(DataRow row)
        {
            this.SvaluePk = Converter.ToGuid(row["SValue_pk"]);
            this.SmeasureFk = Converter.ToGuid(row["SMeasure_fk"]);
            this.F = Converter.ToInt(row["F"]);
            this.Ch = Converter.ToInt(row["CH"]);
            this.Rz = Converter.ToDouble(row["Rz"]);
            this.Xc = Converter.ToDouble(row["Xc"]);
            this.Rh1 = Converter.ToDouble(row["Rh1"]);
            this.Xh1 = Converter.ToDouble(row["Xh1"]);
            this.Rh2 = Converter.ToDouble(row["Rh2"]);
            this.Xh2 = Converter.ToDouble(row["Xh2"]);
            // Status is read on its own. Any exception from reading or converting that column
            // leaves the entry as Ok, so rows without a usable status still load.
            try
            {
                // The unsigned value is cast straight to the enum. Values other than 0 and 1 are
                // kept as unnamed statuses.
                this.Status = (SpectralMeasureStatus) Converter.ToUint(row["status"]);
            }
            catch (Exception)
            {
                this.Status = SpectralMeasureStatus.Ok;
            }
        }
    }
}
