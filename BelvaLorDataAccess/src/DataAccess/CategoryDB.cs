/*
 * Reads and writes the category table through the shared OleDbStaticHelper instance. Single-row
 * lookups return a row or key only when exactly one row matches, and the list queries skip rows
 * whose deleted flag is non-zero. The transactional writers each take a connection, run their
 * commands on that transaction, commit, roll back on any exception and close the connection in
 * finally. CreateCategory, DeleteAnalysisCategory and GetCategories(Guid) report failure as
 * Guid.Empty, false or null, while DeleteCategory rethrows. Ordinary categories are soft-deleted
 * by setting deleted = 2 on the category, its patients and their measurements, while analysis
 * categories are removed physically together with their patient links.
 */
using System;
using System.Data.OleDb;
using System.Data;


namespace BelvaLor.DataAccess
{
    public class CategoryDB
    {
        public CategoryDB()
        {

        }

        /// <summary>
        /// Returns null when the query yields no table, no row or more than one row, so a
        /// duplicated import_ref is treated the same as a miss.
        /// </summary>
        public DataRow GetCategorieFromImportRef(int import_ref)
        {
            // The table name comes from the TableTypes.Category enum value, while the import
            // reference is passed as a parameter.
            using (OleDbCommand command = new OleDbCommand(string.Format("SELECT * FROM {0} WHERE import_ref = @import_ref", TableTypes.Category)))
            {
                command.Parameters.Add("@import_ref", import_ref);

                DataTable result = OleDbStaticHelper.GetInstance().GetData(command);

                if (result != null)
                {
                    if(result.Rows.Count.Equals(1))
                    {
                        return result.Rows[0];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the non-deleted children of one parent, ordered by is_analysegroup and then by
        /// name, or null after a rollback if the query or the commit throws.
        /// </summary>
        [Obsolete("Rückgabewert ändern, so dass eine CategoryCollection geliefert wird.")]
        public DataTable GetCategories( Guid parentcategory_fkey )
        {
            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = connection.BeginTransaction();

                if (System.Data.ConnectionState.Open != connection.State)
                {
                    connection.Open(); // open connection if needed
                }

                DataTable result = null;

                try
                {
                    using (OleDbCommand command = new OleDbCommand(string.Format("SELECT * FROM {0} WHERE parentcategory_fk = @parentid AND deleted = 0 ORDER BY is_analysegroup, categoryname", TableTypes.Category)))
                    {
                        command.Parameters.Add("@parentid", parentcategory_fkey);

                        // The query must be given the same transaction that was begun on this
                        // connection so that it runs inside it.
                        result = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // Rollback can fail, but there is not meaning full handling, if not even an arror level exists
                        Core.Logging.Logger.Instance.Write("Error on GetCategories()", ex);
                    }

                    // The exception is not rethrown, so callers see a failure only as a null
                    // table.
                    result = null;
                }
                finally
                {
                    connection.Close();
                }

                return result;
            }
        }

        /// <summary>
        /// Lists every non-deleted category regardless of parent, with the same ordering as the
        /// overload above, and runs without an explicit transaction.
        /// </summary>
        public DataTable GetCategories()
        {
            using (OleDbCommand command = new OleDbCommand(string.Format("SELECT * FROM {0} WHERE deleted = 0 ORDER BY is_analysegroup, categoryname", TableTypes.Category)))
            {
                DataTable result = OleDbStaticHelper.GetInstance().GetData(command);

                return result;
            }
        }

        /// <summary>
        /// Matches on the primary key without a deleted filter, so soft-deleted categories are
        /// returned too; the result is null unless exactly one row matches.
        /// </summary>
        public DataRow GetCategory(Guid categoryID)
        {
            using (OleDbCommand command = new OleDbCommand(string.Format("SELECT * FROM {0} WHERE category_pk = @categoryid", TableTypes.Category)))
            {
                command.Parameters.Add("@categoryid", categoryID);
                DataTable categories = OleDbStaticHelper.GetInstance().GetData(command);

                if (categories != null)
                {
                    if (categories.Rows.Count.Equals(1))
                    {
                        return categories.Rows[0];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Forwards to the full overload with Guid.Empty as the id.
        /// </summary>
        public Guid CreateCategory(string name, string description, Guid parentcategory_fkey, bool isAnalysisGroup, int import_ref)
        {
            Guid id = Guid.Empty;
            return CreateCategory(name, description, parentcategory_fkey, isAnalysisGroup, import_ref, id);
        }



        /// <summary>
        /// Inserts a category with a freshly generated GUID key and the current local time in
        /// changed_at, and returns that key, or Guid.Empty after a rollback.
        /// </summary>
        public Guid CreateCategory(string name, string description, Guid parentcategory_fkey, bool isAnalysisGroup, int import_ref, Guid categoryId)
        {
            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = connection.BeginTransaction();

                if (System.Data.ConnectionState.Open != connection.State)
                {
                    connection.Open(); // open connection if needed
                }

                try
                {
                    // OleDb binds parameters by position rather than by name, so the Add calls
                    // below must follow the order of the placeholders in the VALUES list.
                    using (OleDbCommand command = new OleDbCommand(string.Format("INSERT INTO {0} "
                        + " (category_pk, parentcategory_fk, categoryname, description, import_ref, is_analysegroup, changed_at) VALUES (@categoryid, @parentcategory_fkey, @categoryname, @categorydescription, @import_ref, @is_analysegroup, @changed_at)",
                        TableTypes.Category)))
                    {
                        categoryId = Guid.NewGuid();
                        command.Parameters.Add("@categoryid", categoryId);
                        command.Parameters.Add("@parentcategory_fkey", parentcategory_fkey);
                        command.Parameters.Add("@categoryname", name);

                        // Both null and "" are stored as NULL, so an empty description is not kept
                        // as an empty string.
                        if (string.IsNullOrEmpty(description))
                        {
                            command.Parameters.Add("@categorydescription", DBNull.Value);
                        }
                        else
                        {
                            command.Parameters.Add("@categorydescription", description);
                        }

                        command.Parameters.Add("@import_ref", import_ref);
                        // The flag is stored as the integer 1 or 0 and is passed as object so that
                        // it is bound as a value.
                        command.Parameters.Add("@is_analysegroup", (object)(isAnalysisGroup ? 1 : 0));

                        // changed_at is typed explicitly as OleDbType.Date and holds local time,
                        // not UTC.
                        OleDbParameter parameter = new OleDbParameter("@changed_At", OleDbType.Date);
                        parameter.Value = System.DateTime.Now;
                        command.Parameters.Add(parameter);

                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // Rollback can fail, but there is not meaning full handling, if not even an arror level exists
                        Core.Logging.Logger.Instance.Write("Error on CreateCategory()", ex);
                    }
                    // The key generated above is discarded on failure, so callers never receive
                    // the id of a row that was rolled back.
                    categoryId = Guid.Empty;
                }
                finally
                {
                    connection.Close();
                }

                return categoryId;
            }
        }

        /// <summary>
        /// Returns category_pk for an import reference, or Guid.Empty when zero or several rows
        /// match; for example, two rows with import_ref 7 give Guid.Empty.
        /// </summary>
        public Guid GetCategory2ImportReferences(int import_ref)
        {
            Guid result = Guid.Empty;
            using (OleDbCommand command = new OleDbCommand(string.Format("SELECT category_pk FROM {0} WHERE import_ref=@import_ref", TableTypes.Category)))
            {
                command.Parameters.Add("@import_ref", import_ref);
                DataTable categories = OleDbStaticHelper.GetInstance().GetData(command);
                if (categories != null)
                {
                    if (categories.Rows.Count.Equals(1))
                    {
                        result = (Guid)categories.Rows[0]["category_pk"];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets import_ref to 0 on every category row, deleted ones included, so afterwards a
        /// lookup by any non-zero reference finds nothing until references are written again.
        /// </summary>
        public void ResetImportReferences()
        {
            using (OleDbCommand command = new OleDbCommand(string.Format("UPDATE {0} SET import_ref = 0", TableTypes.Category)))
            {
                OleDbStaticHelper.GetInstance().ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// A null description becomes NULL, but unlike CreateCategory an empty string is stored as
        /// is; an unknown id updates nothing and reports nothing.
        /// </summary>
        public void UpdateCategory(Guid categoryId,  string name, string description)
        {
            using (OleDbCommand command = new OleDbCommand(string.Format("UPDATE {0} SET categoryname = @categoryName, "
                + " description = @description, changed_at = @changed_at WHERE category_pk = @categoryId",
                TableTypes.Category)))
            {
                // Binding is positional, so these four Adds must stay in the placeholder order of
                // the SQL: name, description, changed_at and then the key.
                command.Parameters.Add("@categoryname", name);

                if (description == null)
                {
                    command.Parameters.Add("@categorydescription", System.DBNull.Value);
                }
                else
                {
                    command.Parameters.Add("@categorydescription", description);
                }

                OleDbParameter parameter = new OleDbParameter("@changed_At", OleDbType.Date);
                parameter.Value = System.DateTime.Now;
                command.Parameters.Add(parameter);

                command.Parameters.Add("@categoryid", categoryId);

                OleDbStaticHelper.GetInstance().ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Moves the category under a new parent and stamps changed_at; the single statement runs
        /// without an explicit transaction.
        /// </summary>
        public void MoveCategory(Guid categoryID, Guid newparentcategory_fkey)
        {
            using (OleDbCommand command = new OleDbCommand(string.Format("UPDATE {0} SET parentcategory_fk = @parentcategory_fkey, changed_at = @changed_at WHERE category_pk = @categoryid", TableTypes.Category)))
            {
                command.Parameters.Add("@parentcategory_fkey", newparentcategory_fkey);
                OleDbParameter parameter = new OleDbParameter("@changed_At", OleDbType.Date);
                parameter.Value = System.DateTime.Now;
                command.Parameters.Add(parameter);
                command.Parameters.Add("@categoryid", categoryID);
                OleDbStaticHelper.GetInstance().ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Physically deletes the patient links in analysis_category2patient and then the category
        /// row in one transaction, so the links are not removed unless the category delete also
        /// commits.
        /// </summary>
        public bool DeleteAnalysisCategory(Guid categoryID)
        {
            int result = 0;
            OleDbHelper dbHelper = OleDbStaticHelper.GetInstance();

            using (OleDbConnection connection = dbHelper.GetConnection())
            {
                OleDbTransaction transaction = connection.BeginTransaction();

                if (System.Data.ConnectionState.Open != connection.State)
                {
                    connection.Open(); // open connection if needed
                }

                try
                {
                    using (OleDbCommand command = new OleDbCommand("DELETE FROM analysis_category2patient WHERE analysis_category_fk = @categoryID"))
                    {
                        command.Parameters.Add("@categoryID", categoryID);
                        result = dbHelper.ExecuteNonQuery(transaction, command);
                    }

                    using (OleDbCommand command = new OleDbCommand("DELETE FROM category WHERE category_pk = @categoryID"))
                    {
                        command.Parameters.Add("@categoryID", categoryID);
                        // result is overwritten here, so the return value reflects only the
                        // category delete; for example, three links removed while the category row
                        // is missing gives false.
                        result = dbHelper.ExecuteNonQuery(transaction, command);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // Rollback can fail, but there is not meaning full handling, if not even an arror level exists
                        Core.Logging.Logger.Instance.Write("Error on DeleteAnalysisCategory()", ex);
                    }
                    // A failure is reported as false, the same as when no category row matched.
                    result = 0;
                }
                finally
                {
                    connection.Close();
                }
            }

            if (result > 0) return true;
            else return false;


        }


        /// <summary>
        /// Soft-deletes a category by setting deleted = 2 on it, on the patients whose category_fk
        /// points at it and on those patients' measurements, all in one transaction.
        /// </summary>
        public void DeleteCategory(Guid categoryID)
        {
            // This command is built before the connection exists and is bound to the transaction
            // only when it is executed below.
            using (OleDbCommand command = new OleDbCommand(string.Format("UPDATE {0} SET deleted = 2, changed_at = @changed_at WHERE category_pk = @categoryid", TableTypes.Category)))
            {
                OleDbParameter parameter = new OleDbParameter("@changed_At", OleDbType.Date);
                parameter.Value = System.DateTime.Now;
                command.Parameters.Add(parameter);

                command.Parameters.AddWithValue("@categoryid", categoryID);

                OleDbHelper dbHelper = OleDbStaticHelper.GetInstance();
                using (OleDbConnection connection = dbHelper.GetConnection())
                {
                    OleDbTransaction transaction = connection.BeginTransaction();

                    if (System.Data.ConnectionState.Open != connection.State)
                    {
                        connection.Open(); // open connection if needed
                    }

                    try
                    {
                        // This first update runs within the transaction, so a later rollback also
                        // undoes the category flag.
                        dbHelper.ExecuteNonQuery(transaction, command);

                        using (OleDbCommand command2 = new OleDbCommand(string.Format("UPDATE {0} SET deleted = 2, changed_at = @changed_at WHERE category_fk = @categoryid", TableTypes.Patient)))
                        {
                            OleDbParameter parameter2 = new OleDbParameter("@changed_at", OleDbType.Date);
                            parameter2.Value = System.DateTime.Now;
                            command2.Parameters.Add(parameter2);
                            command2.Parameters.Add("@categoryid", categoryID);
                            dbHelper.ExecuteNonQuery(transaction, command2);
                        }

                        // The Access-style joined UPDATE walks from the category through Patient
                        // to Messung to reach the measurements of this category's patients.
                        using (OleDbCommand command3 = new OleDbCommand("UPDATE Category INNER JOIN (Patient INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk) ON Category.Category_pk = Patient.Category_fk SET Messung.DELETED = 2 WHERE (((Category.Category_pk)=@categoryID));"))
                        {
                            command3.Parameters.Add("@categoryID", categoryID);
                            dbHelper.ExecuteNonQuery(transaction, command3);
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (OleDbException)
                        {
                            // Rollback can fail, but there is not meaning full handling, if not even an arror level exists
                            Core.Logging.Logger.Instance.Write("Error on DeleteCategory()", ex);
                        }
                        // Unlike the other writers, this method rethrows after the rollback, so
                        // callers see the original exception.
                        throw;
                    }
                    finally
                    {
                        connection.Close();
                    }

                }
            }
        }

        /// <summary>
        /// Returns the key of a non-deleted category with exactly this name, or Guid.Empty if there
        /// is none; with duplicates, the first row returned wins, and since there is no ORDER BY,
        /// which row that is is not fixed.
        /// </summary>
        public Guid CategoryExist(string name)
        {
            Guid result = Guid.Empty;
            using (OleDbCommand command = new OleDbCommand("SELECT category_pk FROM category WHERE deleted=0 AND categoryname=@name"))
            {
                command.Parameters.Add("@name", name);
                DataTable categories = OleDbStaticHelper.GetInstance().GetData(command);
                if ((categories != null) && (categories.Rows.Count > 0))
                {
                    result = (Guid)categories.Rows[0]["category_pk"];
                }
            }

            return result;
        }
    }
}
