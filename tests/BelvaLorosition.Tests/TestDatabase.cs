using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// A fresh copy of the build's empty belvalor.mdb, with the program's data helpers pointed at it
	/// and its default user working.
	/// </summary>
	static class TestDatabase
	{
		public static string Fresh()
		{
			TestLicence.Demo();
			string file = Path.Combine(Path.GetTempPath(), "belvalor-" + Guid.NewGuid() + ".mdb");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belvalor.mdb"), file);
			BelvaLor.Program.UseDatabase(ConnectionString(file));
			// The default user works, as at the program's start.
			BelvaLor.BusinessLogic.IssuerController.ChangeToDefaultIssuer();
			return file;
		}

		/// <summary>
		/// The text of a file in Data/.
		/// </summary>
		public static string Data(string name)
		{
			return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name));
		}

		/// <summary>
		/// A database file made from SQL, as another program's database the imports read.
		/// </summary>
		public static string FromScript(string file, string sql)
		{
			using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + file))
			using (Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand(sql, connection))
			{
				connection.Open();
				command.ExecuteNonQuery();
			}
			return file;
		}

		public static string ConnectionString(string file)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=geheim;";
		}
	}
}
