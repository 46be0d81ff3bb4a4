using System.Data.OleDb;
using BelvaLor.Info;

namespace BelvaLor.DataAccess
{
	/// <summary>
	/// Stores the analysis (CRDE) nomogram of a measurement in its Messung row, in the columns
	/// NomogramInfo reads back.
	/// </summary>
	public class CrdeMeasurementDataProvider
	{
		private const string updateCommandText = "UPDATE messung SET crdeCount = @crdeCount, crdeMeanX = @crdeMeanX, crdeMeanY = @crdeMeanY, "
			+ "StdDevX = @StdDevX, StdDevY = @StdDevY, crdeRadius95X = @crdeRadius95X, crdeRadius95Y = @crdeRadius95Y, "
			+ "crdeRadius75X = @crdeRadius75X, crdeRadius75Y = @crdeRadius75Y, crdeRadius50X = @crdeRadius50X, crdeRadius50Y = @crdeRadius50Y, "
			+ "crdeAlpha = @crdeAlpha WHERE messung_pk = @messung_id";

		/// <summary>
		/// Writes the measurement's nomogram; a measurement without one is left as it is (0 rows).
		/// </summary>
		public int Create(OleDbTransaction transaction, MeasureInfo item)
		{
			NomogramInfo nomogram = item.CrdeNomogram;
			if (nomogram == null)
				return 0;

			using (OleDbCommand command = new OleDbCommand(updateCommandText))
			{
				command.Parameters.AddWithValue("@crdeCount", nomogram.N);
				addVector(command, "crdeMean", nomogram.Center);
				addVector(command, "StdDev", nomogram.StdDev);
				addVector(command, "crdeRadius95", nomogram.Radius95);
				addVector(command, "crdeRadius75", nomogram.Radius75);
				addVector(command, "crdeRadius50", nomogram.Radius50);
				command.Parameters.AddWithValue("@crdeAlpha", nomogram.Alpha);
				command.Parameters.AddWithValue("@messung_id", item.Messung_ID);
				return OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
			}
		}

		private static void addVector(OleDbCommand command, string name, Vector vector)
		{
			vector = vector ?? new Vector();
			command.Parameters.AddWithValue("@" + name + "X", vector.X);
			command.Parameters.AddWithValue("@" + name + "Y", vector.Y);
		}
	}
}
