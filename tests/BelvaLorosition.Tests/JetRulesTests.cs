/*
 * Pins down the Jet SQL behaviour the program's queries depend on, run through OleDbStaticHelper
 * against a freshly reset test database. It covers positional parameters, TOP, LIKE, True/False
 * and GUID literals, date ordering, updates over joined tables, and the error for a missing file.
 * The OleDb types are taken from the assembly referenced under the alias app.
 */
extern alias app;
using System;
using System.Data;
using System.Linq;
using BelvaLor.DataAccess;
using Xunit;
using OleDbCommand = app::System.Data.OleDb.OleDbCommand;
using OleDbConnection = app::System.Data.OleDb.OleDbConnection;
using OleDbException = app::System.Data.OleDb.OleDbException;
using OleDbParameter = app::System.Data.OleDb.OleDbParameter;
using OleDbType = app::System.Data.OleDb.OleDbType;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// The Jet rules of the OLE DB stand-in that the program's SQL relies on.
	/// </summary>
	public class JetRulesTests
	{
		/// <summary>
		/// Adds one parameter per value, in order. DateTime values get an explicit Date type, and
		/// every other value lets the parameter infer its type. The parameter names play no part,
		/// because binding is by position.
		/// </summary>
		private static DataTable query(string sql, params object[] values)
		{
			using (OleDbCommand command = new OleDbCommand(sql))
			{
				foreach (object value in values)
					command.Parameters.Add(value is DateTime ? new OleDbParameter("@d", OleDbType.Date) { Value = value } : new OleDbParameter("@x", value));
				return OleDbStaticHelper.GetInstance().GetData(command);
			}
		}

		/// <summary>
		/// Unlike query, gives every value an untyped parameter, so any value passed here relies on
		/// the inferred type.
		/// </summary>
		private static void execute(string sql, params object[] values)
		{
			using (OleDbCommand command = new OleDbCommand(sql))
			{
				foreach (object value in values)
					command.Parameters.Add(new OleDbParameter("@x", value));
				OleDbStaticHelper.GetInstance().ExecuteNonQuery(command);
			}
		}

		private static string[] names(DataTable table)
		{
			// Takes the first column of each row as text, which is what every assertion in this
			// class compares.
			return table.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
		}

		[Fact]
		public void ParametersBindByPositionOfTheirFirstAppearance()
		{
			TestDatabase.Fresh();
			// Two values fill three placeholders: @b and the bracketed [@b] count as one parameter
			// bound to "eins", and @a gets "1". The later query finds the row by description =
			// "eins".
			execute("INSERT INTO OptionTable (optionName, optionValue, description) VALUES (@b, @a, [@b])", "eins", "1");

			// the names given to the parameters don't matter; a repeated name is one parameter
			Assert.Equal(new[] { "1" }, names(query("SELECT optionValue FROM OptionTable WHERE description = @name AND (optionName = @name OR @none IS NULL)", "eins", "ignored")));
			// One value for two distinct parameters raises OleDbException instead of leaving the
			// second one unbound.
			Assert.Throws<OleDbException>(() => query("SELECT * FROM OptionTable WHERE optionName = @a AND optionValue = @b", "eins"));
		}

		[Fact]
		public void TopLikeTrueFalseAndGuidLiterals()
		{
			TestDatabase.Fresh();
			int key = 10;
			foreach (string name in new[] { "Cora", "anna", "Berta" })
				execute("INSERT INTO issuer (issuer_key, username, isactive) VALUES (@k, @n, True)", key++, name);

			// ORDER BY ignores case, so "anna" sorts before "Berta" and "Cora", and TOP 2 keeps
			// the first two.
			Assert.Equal(new[] { "anna", "Berta" }, names(query("SELECT TOP 2 username FROM issuer WHERE isactive = True AND username <> 'Standard' ORDER BY username")));
			// LIKE 'c%' matches "Cora" regardless of case. isadmin = False also holds for a row
			// inserted without isadmin.
			Assert.Equal(new[] { "Cora" }, names(query("SELECT username FROM issuer WHERE username LIKE 'c%' AND isadmin = False")));
			// A literal in the {guid {...}} form matches the seeded Category row by its key.
			Assert.Equal(new[] { "Papierkorb" }, names(query("SELECT categoryname FROM Category WHERE category_pk = {guid {34C0D984-C85E-4173-89F1-616845865D80}}")));
		}

		[Fact]
		public void DatesCompareInOrder()
		{
			TestDatabase.Fresh();
			// The key of each row is its month, so the rows get keys 10, 9 and 12.
			foreach (DateTime date in new[] { new DateTime(2024, 10, 2), new DateTime(2024, 9, 30, 23, 0, 0), new DateTime(2023, 12, 31) })
				execute("INSERT INTO findrisk (findrisk_key, datum) VALUES (@k, @d)", date.Month, date);

			// Dates compare as points in time: 23:00 on 30 September lies before 1 October, and
			// the 2023 date is earlier still. Ordered by date, that gives keys 12 then 9.
			Assert.Equal(new[] { "12", "9" }, names(query("SELECT findrisk_key FROM findrisk WHERE datum < @d ORDER BY datum", new DateTime(2024, 10, 1))));
			// MAX over the date column returns the latest value, 2 October 2024, converted back by
			// the program's converter.
			Assert.Equal(new DateTime(2024, 10, 2), BelvaLor.Utils.Converter.ToDateTime(query("SELECT MAX(datum) FROM findrisk").Rows[0][0]));
		}

		[Fact]
		public void UpdateOverJoinedTablesChangesTheTableItSets()
		{
			TestDatabase.Fresh();
			// One measurement belongs to the new patient; the other points to a random patient id
			// with no Patient row.
			Guid patient = DataProviderTests.NewPatient("Muster").PATIENT_ID;
			execute("INSERT INTO Messung (messung_pk, patient_fk, deleted) VALUES (@m, @p, 0)", Guid.NewGuid(), patient);
			execute("INSERT INTO Messung (messung_pk, patient_fk, deleted) VALUES (@m, @p, 0)", Guid.NewGuid(), Guid.NewGuid());

			// Only a Messung row reached through both joins into the given category is set to 2.
			// The row whose patient_fk matches no patient drops out of the inner join and stays 0.
			execute("UPDATE Category INNER JOIN (Patient INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk) ON Category.Category_pk = Patient.Category_fk SET Messung.DELETED = 2 WHERE (((Category.Category_pk)=@categoryID));", new Guid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}"));

			Assert.Equal(new[] { "0", "2" }, names(query("SELECT deleted FROM Messung ORDER BY deleted")));
		}

		[Fact]
		public void AMissingDatabaseFileIsAnError()
		{
			// Opening a connection to a path with no file throws OleDbException at Open.
			using (OleDbConnection connection = new OleDbConnection(TestDatabase.ConnectionString("/nowhere/belvalor.mdb")))
				Assert.Throws<OleDbException>(() => connection.Open());
		}
	}
}
