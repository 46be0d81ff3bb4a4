using System;
using System.Data;
using System.Data.OleDb;

using BelvaLor.DataAccess;

using BelvaLor.Info;
using BelvaLor.Data;

namespace BelvaLor.Data.OleDb
{
	/// <summary>
	/// Reads and writes rows of the Texte table, one column per language, through the OLE DB helper
	/// with the connection string from TexteProviderHelper.
	/// </summary>
	public class TexteDataProvider 
	{
		private static readonly string selectCommandText = "SELECT * FROM Texte";
		/// <summary>
		/// Rows with no applicationType count as shared by all application types and are returned
		/// for any filter.
		/// </summary>
		private static readonly string selectSearchCommandText = "SELECT * FROM Texte WHERE (applicationType IS NULL OR applicationType = ''  OR applicationType = @filter) AND de_de like @searchText";
        /// <summary>
        /// Only rows whose applicationType equals the filter; shared rows with no type are not
        /// included.
        /// </summary>
        private static readonly string selectFilterCommandText = "SELECT * FROM Texte WHERE applicationType = @filter";
        private static readonly string selectAlleUndFilterCommandText = "SELECT * FROM Texte WHERE applicationType IS NULL OR applicationType = ''  OR applicationType = @filter";
        private static readonly string selectByIdCommandText = "SELECT * FROM Texte WHERE id = @id";
		/// <summary>
		/// OLE DB binds parameters by position, not by name, so this column order must match the
		/// array from GetParametersByEntity, with id last.
		/// </summary>
		private static readonly string insertCommandText = "INSERT INTO Texte ( kommentar, maxzeichen, applicationType, de_de, en_us, fr_fr, it_it, es_es, de_at, de_ch, hu_hu, nl_nl, id ) VALUES (  @kommentar, @maxzeichen, @applicationType, @de_de, @en_us, @fr_fr, @it_it, @es_es, @de_at, @de_ch, @hu_hu, @nl_nl, @id)";
		/// <summary>
		/// id comes last here too, so the same parameter array serves both insert and update.
		/// </summary>
		private static readonly string updateCommandText = "UPDATE Texte SET kommentar = @kommentar, maxzeichen = @maxzeichen, applicationType = @applicationType, de_de = @de_de, en_us = @en_us, fr_fr = @fr_fr, it_it = @it_it, es_es = @es_es, de_at = @de_at, de_ch = @de_ch, hu_hu = @hu_hu, nl_nl = @nl_nl WHERE id = @id";
		private static readonly string[] updatableColumns = { "kommentar", "maxzeichen", "applicationType", "de_de", "en_us", "fr_fr", "it_it", "es_es", "de_at", "de_ch", "hu_hu", "nl_nl" };

		/// <summary>
		/// Erstellt einen TexteInfo Datensatz.
		/// </summary>
		/// <param name="texteInfo">TexteInfo Information.</param>
		public void Create(TexteInfo texteInfo) 
		{
            OleDbHelper.ExecuteNonQuery(TexteProviderHelper.ConnectionString, CommandType.Text, insertCommandText,
                this.GetParametersByEntity(texteInfo));
		}

		/// <summary>
		/// Liefert einen TexteInfo Datensatz.
		/// </summary>
		/// <param name="id">TexteInfo Property.</param>
		/// <returns>Instanz von TexteInfo</returns>
		public TexteInfo Get(String id) 
		{
			// Stays null when no row has the given id.
			TexteInfo texteInfo = null;

            using (OleDbDataReader reader = OleDbHelper.ExecuteReader(TexteProviderHelper.ConnectionString, CommandType.Text, selectByIdCommandText, new OleDbParameter("@id", id))) 
			{
				if (reader.Read())            
				{
					texteInfo = this.BuildDataObjectFromRawData(reader);			
				}
				reader.Close();
			}

			return texteInfo;
		}

		/// <summary>
		/// Liefert alle TexteInfo Datensätze.
		/// </summary>
		/// <returns>TexteInfoCollection</returns>
		public TexteCollection List() 
		{
			// Get the query command and execute it
			TexteCollection texteCollection = new TexteCollection();

            using (OleDbDataReader reader = OleDbHelper.ExecuteReader(TexteProviderHelper.ConnectionString, CommandType.Text, selectCommandText)) 
			{
				// Add an item to the collection for each row
				while (reader.Read()) 
				{
					texteCollection.Add(this.BuildDataObjectFromRawData(reader));
				}
				reader.Close();
			}
			return texteCollection;
		}

		public TexteCollection List(string filter, string searchText)
		{
			// Wraps the text for a contains match, e.g. "Gewicht" becomes "%Gewicht%"; a null or
			// empty searchText gives "%%", which matches every non-null de_de.
			searchText = String.Format("%{0}%", searchText);
			// Get the query command and execute it
			TexteCollection texteCollection = new TexteCollection();

            // The parameters are bound in the order @filter, then @searchText, the same order as
            // their placeholders in the query.
            using (OleDbDataReader reader = OleDbHelper.ExecuteReader(TexteProviderHelper.ConnectionString, CommandType.Text, selectSearchCommandText, new OleDbParameter("@filter", filter), new OleDbParameter("@searchText", searchText))) 
			{
				// Add an item to the collection for each row
				while (reader.Read()) 
				{
					texteCollection.Add(this.BuildDataObjectFromRawData(reader));
				}
				reader.Close();
			}
			return texteCollection;
		}

        public TexteCollection ListTexte(string filter)
        {
            // Get the query command and execute it
            TexteCollection texteCollection = new TexteCollection();

            using (OleDbDataReader reader = OleDbHelper.ExecuteReader(TexteProviderHelper.ConnectionString, CommandType.Text, selectFilterCommandText, new OleDbParameter("@filter", filter)))
            {
                // Add an item to the collection for each row
                while (reader.Read())
                {
                    texteCollection.Add(this.BuildDataObjectFromRawData(reader));
                }
                reader.Close();
            }
            return texteCollection;
        }

        public TexteCollection ListTexteFuerAlleUndFilter(string filter)
        {
            // Get the query command and execute it
            TexteCollection texteCollection = new TexteCollection();

            using (OleDbDataReader reader = OleDbHelper.ExecuteReader(TexteProviderHelper.ConnectionString, CommandType.Text, selectAlleUndFilterCommandText, new OleDbParameter("@filter", filter)))
            {
                // Add an item to the collection for each row
                while (reader.Read())
                {
                    texteCollection.Add(this.BuildDataObjectFromRawData(reader));
                }
                reader.Close();
            }
            return texteCollection;
        }


		public DataTable ListAsTable() 
		{
			DataSet data = OleDbHelper.ExecuteDataset(TexteProviderHelper.ConnectionString, CommandType.Text, selectCommandText);
			// The query returns a single result set, so the first table holds all rows.
			return data.Tables[0];
		}

		/// <summary>
		/// Aktualisiert ein Texte Datensatz.
		/// </summary>
		/// <param name="texteInfo">TexteInfo Information.</param>
		public void Update(TexteInfo texteInfo) 
		{
            OleDbHelper.ExecuteDataset(TexteProviderHelper.ConnectionString, CommandType.Text, updateCommandText,
                this.GetParametersByEntity(texteInfo));
		}

        /// <summary>
        /// Sets one language column on every row whose German text equals deText, so texts sharing
        /// the same German wording change together.
        /// </summary>
        public void Update(String id, String deText, string field, string text)
        {
            // The column name is pasted into the SQL text and cannot be a parameter, so only names
            // from updatableColumns are accepted; case is ignored.
            if (!Array.Exists(updatableColumns, column => String.Equals(column, field, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("Ungültige Spalte: " + field, "field");
            }
            string sql = "UPDATE texte SET " + field + " = @text WHERE de_DE = @deText";
            // @text comes before @deText, matching their positions in the statement.
            OleDbHelper.ExecuteDataset(TexteProviderHelper.ConnectionString, CommandType.Text, sql, new OleDbParameter("@text", text), new OleDbParameter("@deText", deText));
        }
		/// <summary>
		/// Deletiert ein Texte Datensatz.
		/// <remarks>
		/// ACHTUNG: Delete sollte nicht implementiert werden, sondern ein Update des Status 
		/// auslösen. Für diese error wird ein error geworfen.
		/// </remarks>
		/// </summary>
		/// <param name="texteInfo">TexteInfo Information.</param>
		public void Delete(TexteInfo texteInfo) 
		{
			// Always throws; no row is ever removed through this provider.
			throw new NotImplementedException("Code wurde nicht generiert, da Delete ein Update des Status auslösen sollte.");	
		}

		/// <summary>
		/// Erstellt ein TexteInfo Datensatz.
		/// </summary>
		/// <param name="raw">Raw Daten.</param>
		/// <returns>Instanz von TexteInfo</returns>
		protected virtual TexteInfo BuildDataObjectFromRawData(IDataRecord raw) 
		{
			return new TexteInfo(raw);
		}

		/// <summary>
		/// Fügt die Parametren in einer Instanz zusammen.
		/// </summary>
		/// <param name="item">Instanz</param>
		/// <returns>Parameter Objekt.</returns>
		protected virtual OleDbParameter[] GetParametersByEntity(TexteInfo item) 
		{
			OleDbParameter p5 = new OleDbParameter("@kommentar", item.Kommentar);
			OleDbParameter p6 = new OleDbParameter("@maxzeichen", item.Maxzeichen);
			OleDbParameter p7 = new OleDbParameter("@applicationType", item.ApplicationType);
			OleDbParameter p8 = new OleDbParameter("@de_de", item.De_de);
			OleDbParameter p9 = new OleDbParameter("@en_us", item.En_us);
			OleDbParameter p10 = new OleDbParameter("@fr_fr", item.Fr_fr);
			OleDbParameter p11 = new OleDbParameter("@it_it", item.It_it);
			OleDbParameter p12 = new OleDbParameter("@es_es", item.Es_es);
			OleDbParameter p13 = new OleDbParameter("@de_at", item.De_at);
			OleDbParameter p14 = new OleDbParameter("@de_ch", item.De_ch);
			OleDbParameter p15 = new OleDbParameter("@hu_hu", item.Hu_hu);
			OleDbParameter p16 = new OleDbParameter("@nl_nl", item.Nl_nl);
			OleDbParameter p1 = new OleDbParameter("@id", item.Id);
			// The order must follow the placeholders in insertCommandText and updateCommandText,
			// since OLE DB ignores the names.
			return new OleDbParameter[] { p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p1 };
		}
	}
}
