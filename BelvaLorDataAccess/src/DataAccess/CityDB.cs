/*
 * Answers postcode and city lookups for eight countries from tables that the constructor loads
 * once into memory, one DataTable per country. GetCities(country, postcode) maps the country name
 * case-insensitively to its cached table and filters that table by postcode prefix through a
 * DataView row filter. The one-argument GetCities performs the actual database read used during
 * loading and can also be called directly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace BelvaLor.DataAccess
{
    public class CityDB
    {
        /// <summary>
        /// This is a private helper with its own connection string, separate from
        /// OleDbStaticHelper's shared instance.
        /// </summary>
        OleDbHelper _dbHelper;

        DataTable _zipGermany;
        DataTable _zipAustria;
        DataTable _zipSwitzerland;
        DataTable _zipHungary;
        DataTable _zipItaly;
        DataTable _zipSpain;
        DataTable _zipGreece;
        DataTable _zipFrance;

        /// <summary>
        /// Throws ArgumentException for a null or empty connection string, then queries the
        /// database once for each of the eight country tables.
        /// </summary>
        public CityDB(string connectionString)
        {
            if (connectionString == null || connectionString.Length == 0)
                throw new ArgumentException("ConnectionString is empty.");
            _dbHelper = new OleDbHelper();
            _dbHelper.ConnectionString = connectionString;

            // alle tabellen laden
            _zipGermany = GetCities("germany");
            _zipAustria = GetCities("austria");
            _zipSwitzerland = GetCities("switzerland");
            _zipHungary = GetCities("hungary");
            _zipItaly = GetCities("italy");
            _zipSpain = GetCities("spain");
            _zipGreece = GetCities("greece");
            _zipFrance = GetCities("france");
        }

        #region zipcode filter
        /// <summary>
        /// Filtert eine Datatable anhand der übergebenen PLZ und liefert die 
        /// gefilterten ergebnisse aus der datatable zurück
        /// </summary>
        private DataTable getFilteredPostcodes(DataTable table, string postCode)
        {
            if (postCode == null || postCode.Length == 0)
                return null;

            // Escaping makes wildcard characters match literally and doubles quotes; for example,
            // 80* becomes 80[*] and O' becomes O''.
            StringBuilder escaped = new StringBuilder();
            foreach (char c in postCode)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    escaped.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(c);
            }

            // The trailing % makes this a prefix match, so 80 matches 80331 and also 8000.
            string filter = string.Format("postcode like '{0}%'", escaped);
            using (Kernel.DataViewEx view = new Kernel.DataViewEx(table))
            {
                view.RowFilter = filter;
                // ToTable copies the matching rows into a new table, so the cached country table
                // is left unchanged when the view is disposed.
                return view.ToTable();
            }
        }
        #endregion



        /// <summary>
        /// GetCities
        /// Gibt die Zipcodes der gewünschten Region, bzw. mit der übergebenen PLZ, zurück
        /// 
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetCities(string country, string postcode)
        {
            // A null country throws NullReferenceException from ToUpper, an unknown country
            // returns null, and an empty postcode returns null from the filter method.
            if ("GERMANY" == country.ToUpper())
                return getFilteredPostcodes(_zipGermany, postcode);

            if ("AUSTRIA" == country.ToUpper())
                return getFilteredPostcodes(_zipAustria, postcode);

            if ("SWITZERLAND" == country.ToUpper())
                return getFilteredPostcodes(_zipSwitzerland, postcode);

            if ("HUNGARY" == country.ToUpper())
                return getFilteredPostcodes(_zipHungary, postcode);

            if ("ITALY" == country.ToUpper())
                return getFilteredPostcodes(_zipItaly, postcode);

            if ("SPAIN" == country.ToUpper())
                return getFilteredPostcodes(_zipSpain, postcode);

            if ("GREECE" == country.ToUpper())
                return getFilteredPostcodes(_zipGreece, postcode);

            if ("FRANCE" == country.ToUpper())
                return getFilteredPostcodes(_zipFrance, postcode);

            return null;
        }

        /// <summary>
        /// GetCities
        /// gibt die Zipcodes der gewünschten Region zurück
        /// country
        ///     Germany
        ///     Austria
        ///     Switzerland
        /// </summary>
        /// <param name="country"></param>
        /// <returns>DataTable</returns>
        public DataTable GetCities(string country)
        {
            if (country == null || country.Length == 0)
                return null;

            foreach (char c in country)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return null;
            }

            using (OleDbCommand command = new OleDbCommand("SELECT * FROM " + country + " ORDER BY postcode"))
            {
                return _dbHelper.GetData(command);
            }
        }
    }
}
