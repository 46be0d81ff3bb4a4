#region using directives

using System;
using System.Data;
using BelvaLor.Core;
using BelvaLor.Info;
using System.IO;

#endregion

namespace BelvaLor.DataAccess
{
	/// <summary>
	///     Provides products read from an excel file.
	/// </summary>
	public class ProductDataProvider : IDisposable
	{
		#region attributes (2)

		/// <summary>
		/// Stays open for the whole life of the provider; only Dispose closes it, so callers must
		/// dispose the provider.
		/// </summary>
		private MicrosoftExcelClient _excelClient;
		private string _query;

		#endregion attributes

		#region constructors (1)

		/// <summary>
		/// Initializes a new instance of the ProductDataProvider object.
		/// </summary>
		/// <param name="filename">Name of an excelfile</param>
		public ProductDataProvider(string filename)
		{
            // Checking argument
            if ((filename == null) || (0 == filename.Length))
            {
                throw new ArgumentException("Filename expected.");
            }
			
            // Checking argument
            if (!File.Exists(filename))
            {
                // Checked before the client is opened, so a missing file gives a
                // FileNotFoundException carrying the path instead of a provider error.
                throw new FileNotFoundException("Produktdatei nicht gefunden!", filename);
            }

            // Open the file and read the sheetnames
            _excelClient = new MicrosoftExcelClient(filename);
            _excelClient.OpenConnection();

            // Getting sheetnames
            string[] sheetnames = _excelClient.GetExcelSheetNames();

            // Checking if sheetnames are aviable
            if (0 == sheetnames.Length)
            {
                // Without at least one sheet there is no table to query, so construction fails
                // here rather than on the first List call.
                throw new BelvaLorException("No Wookbooks found in Excelfile.");
            }

            // Creating a query to the firstsheet
            _query = String.Format("SELECT * FROM [{0}$]", sheetnames[0]);
        }

		#endregion constructors

		#region methods (3)

        /// <summary>
        /// Releasing excel client.
        /// </summary>
        public void Dispose()
		{
            // Checking if excel client is created
            if (_excelClient != null)
            {
                // Only closes the connection; the reference is kept, so a second Dispose calls
                // CloseConnection again.
                _excelClient.CloseConnection();
            }
		}

		/// <summary>
		/// Get product by given productnumber
		/// </summary>
		/// <param name="productNumber">productnumber of product to get</param>
		/// <returns>Product hits</returns>
		public ProductInfo Get(string productNumber)
		{
            // Loading productlist
            ProductCollection products = List();

            // Searching productnumber

            foreach (ProductInfo p in products)
            {
                // Ordinal, case-sensitive match; a null productNumber only matches products whose
                // number is null.
                if (productNumber == p.Productnumber)
                {

                    // The first match wins, so with duplicate product numbers later rows are never
                    // returned.
                    return p; // Product found
                }
            }
            // Product not found
            return null; 
		}

		/// <summary>
		/// Lists all products defined in XLS file
		/// </summary>
		/// <returns>Returns all, empty list not null!</returns>
		public ProductCollection List()
		{
            ProductCollection products = new ProductCollection();
            // Reads the whole first sheet on every call, so Get also reloads the full sheet per
            // lookup.
            DataTable excelSheet = _excelClient.ReadForSpecificQuery(_query);

            // Checking result
            if ((null != excelSheet) && (0 < excelSheet.Rows.Count))
            {
                // Processing rows
                foreach (DataRow row in excelSheet.Rows)
                {
                    // One product per data row; ProductInfo decides how the row's columns are
                    // read.
                    ProductInfo p = new ProductInfo(row);
                    products.Add(p);
                }
            }
            // Never null: an empty or missing sheet result gives an empty collection.
            return products;
        }
		#endregion methods
	}
}
