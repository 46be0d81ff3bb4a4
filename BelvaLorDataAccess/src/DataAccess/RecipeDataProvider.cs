#region using directives

using System;
using System.Data;
using System.Data.OleDb;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Core.Logging;

#endregion

namespace BelvaLor.DataAccess
{
	/// <summary>
	///     Provides recipes from the database.
	/// </summary>
	public class RecipeDataProvider
	{
		#region attributes (1)

        /// <summary>
        /// One query shared by every instance, reading all columns of every recipe row.
        /// </summary>
        private static readonly string selectRecipesCommandText = "SELECT * FROM recipe";

		#endregion attributes

			#region constructors (1)

        /// <summary>
        /// Initializes a new instance of the RecipeDataProvider object.
        /// </summary>
        public RecipeDataProvider()
		{
		}

		#endregion constructors

		#region methods (3)

		// Public methods (1) 

        /// <summary>
        /// Lists all recipes
        /// </summary>
        /// <returns>Returns all recipes, empty list not null!</returns>
		public RecipeCollection List()
		{
			// Always returns a collection; read errors are logged and yield whatever was collected
			// before the failure.
			return list();
		}

		// Private methods (2) 

        /// <summary>
        /// Gets a list of all recipies from database.
        /// </summary>
        /// <returns>List of recipies</returns>
        private RecipeCollection list()
        {
            RecipeCollection recipes = new RecipeCollection();

            // Getting connection
            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                // Opening Transaction
                OleDbTransaction transaction = connection.BeginTransaction();

                // Opening Connection
                if (ConnectionState.Open != connection.State)
                {
                    // The transaction is begun before this check, so the connection handed out by
                    // the helper must already be open for BeginTransaction to succeed.
                    connection.Open();
                }
              
                // Only a read happens here; the commit and rollback just end the transaction that
                // the helper requires.
                try
                {
                    // Creating Comman to select all
                    using (OleDbCommand command = new OleDbCommand(selectRecipesCommandText))
                    {
                        // Getting Result
                        DataTable result = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                        // Checking if something was found
                        if ((null != result) && (0 < result.Rows.Count))
                        {
                            // Processing result rows
                            foreach (DataRow row in result.Rows)
                            {
                                // One recipe per result row; RecipeInfo decides how the row's
                                // columns are read.
                                RecipeInfo recipe = new RecipeInfo(row);
                                recipes.Add(recipe);
                            }
                        }
                    }

                    // All systems are go!
                    transaction.Commit();
                }
                catch (Exception exception)
                {
                    // Exceptions are swallowed after logging, so callers get an empty or partial
                    // list instead of an error.
                    Logger.Instance.Write("Error on transaction Patient.List().", exception);

                    // Error occurred, rolling back database changes
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // A failed rollback is only logged, so the original error stays the one
                        // reported.
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    // Explicit close before the using block disposes the connection; either alone
                    // would release it.
                    connection.Close();
                }
            }

            // Done
            return recipes;
        }

		#endregion methods
	}
}
