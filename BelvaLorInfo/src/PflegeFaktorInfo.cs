/*
 * Holds ten double values and four int values: five factors, four further values and five vital
 * readings. The parameterless constructor leaves every value at 0. The DataRow constructor reads
 * each property from its own column inside its own try block. A column the table lacks, for which
 * the DataRow indexer throws ArgumentException, sets only that property to 0, and the remaining
 * properties are still read.
 */
using System;
using System.Data;

using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// PflegeFaktorInfo の概要の説明です。
	/// </summary>
	public class PflegeFaktorInfo
    {
        /// <summary>
        /// The five Faktor values are read from lower-case columns named after the property, for
        /// example tumorfaktor.
        /// </summary>
        public double TumorFaktor { get; set; }
        public double FrakturFaktor { get; set; }
        public double DekubitusFaktor { get; set; }
        public double SepsisFaktor { get; set; }
        public double PalFaktor { get; set; }

        public double Energiezuschlaege { get; set; }
        public double ProteinzufuhrGProKg { get; set; }
        /// <summary>
        /// Unlike its neighbours, this property is read from the column trinkvolumenMl, not from
        /// one named after the property.
        /// </summary>
        public double TrinkvolumenMlPerSonde { get; set; }
        public double TrinkvolumenMlkg { get; set; }

        /// <summary>
        /// These four ints come from the columns bloodpressure1, bloodpressure2, pulse and spo2,
        /// and an absent column leaves 0.
        /// </summary>
        public int Bloodpressure1 { get; set; }
        public int Bloodpressure2 { get; set; }
        public int Pulse { get; set; }
        public int SpO2 { get; set; }
        public double BodyTemperature { get; set; }


		public PflegeFaktorInfo() { }


		/// <summary>
		/// Catches only ArgumentException; any other exception from a conversion propagates to the
		/// caller and ends the constructor.
		/// </summary>
		public PflegeFaktorInfo( DataRow row )
		{
			try
			{
                TumorFaktor = Converter.ToDouble( row[ "tumorfaktor" ] );
			}
			catch ( ArgumentException )
			{
                TumorFaktor = 0;
			}

			try
			{
				FrakturFaktor = Converter.ToDouble( row[ "frakturfaktor" ] );
			}
			catch ( ArgumentException )
			{
				FrakturFaktor = 0;
			}

			try
			{
				DekubitusFaktor = Converter.ToDouble( row[ "dekubitusfaktor" ] );
			}
			catch ( ArgumentException )
			{
				DekubitusFaktor = 0;
			}

			try
			{
				SepsisFaktor = Converter.ToDouble( row[ "sepsisfaktor" ] );
			}
			catch ( ArgumentException )
			{
				SepsisFaktor = 0;
			}

			try
			{
				PalFaktor = Converter.ToDouble( row[ "palfaktor" ] );
			}
			catch ( ArgumentException )
			{
				PalFaktor = 0;
			}

            try
            {
                Energiezuschlaege = Converter.ToDouble(row["energiezuschlaege"]);
            }
            catch (ArgumentException)
            {
                Energiezuschlaege = 0;
            }

            try
            {
                ProteinzufuhrGProKg = Converter.ToDouble(row["proteinzufuhrGProKg"]);
            }
            catch (ArgumentException)
            {
                ProteinzufuhrGProKg = 0;
            }

            try
            {
                TrinkvolumenMlPerSonde = Converter.ToDouble(row["trinkvolumenMl"]);
            }
            catch (ArgumentException)
            {
                TrinkvolumenMlPerSonde = 0;
            }

            try
            {
                TrinkvolumenMlkg = Converter.ToDouble(row["trinkvolumenMlkg"]);
            }
            catch (ArgumentException)
            {
                TrinkvolumenMlkg = 0;
            }

            try
            {
                Bloodpressure1 = Converter.ToInt(row["bloodpressure1"]);
            }
            catch (ArgumentException)
            {
                Bloodpressure1 = 0;
            }

            try
            {
                Bloodpressure2 = Converter.ToInt(row["bloodpressure2"]);
            }
            catch (ArgumentException)
            {
                Bloodpressure2 = 0;
            }

            try
            {
                Pulse = Converter.ToInt(row["pulse"]);
            }
            catch (ArgumentException)
            {
                Pulse = 0;
            }

            try
            {
                SpO2 = Converter.ToInt(row["spo2"]);
            }
            catch (ArgumentException)
            {
                SpO2 = 0;
            }

            try
            {
                BodyTemperature = Converter.ToDouble(row["bodytemperature"]);
            }
            catch (ArgumentException)
            {
                BodyTemperature = 0;
            }
		}
	}
}
