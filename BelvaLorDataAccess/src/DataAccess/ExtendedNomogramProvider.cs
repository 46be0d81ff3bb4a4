/*
 * Reads and writes rows of the extendednomogram table in a password-protected Jet database file
 * chosen at construction. Each public method forwards to a private one that gets a connection from
 * this instance's OleDbHelper and opens it if needed. It then runs one command inside a
 * transaction, commits, and closes the connection in a finally block. Create binds the entity's
 * fields through GetParametersByEntity and rethrows failures after rolling back. List and Get log
 * failures, roll back and return an empty collection or null instead of throwing.
 */
using BelvaLor.Info;
using BelvaLor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Each instance owns its own helper, so providers built on different files do not share a
    /// connection string.
    /// </summary>
    public class ExtendedNomogramProvider 
    {
        /// <summary>
        /// Jet 4.0 OLE DB connection template: the constructor puts the database file path in {0}
        /// and the database password in {1}.
        /// </summary>
        private const string C_CONNECTIONSTRING = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Jet OLEDB:Database Password={1};";

        /// <summary>
        /// Columns and placeholders appear in the same order, 29 of each. The Jet OLE DB provider
        /// binds parameters by position rather than by name, so the array from
        /// GetParametersByEntity must keep exactly this order.
        /// </summary>
        private const string insertCommandText = "INSERT INTO extendednomogram ( [sex],agefrom,ageto,bmifrom,bmito,heightfrom,heightto,fmpercentfrom,fmpercentto,crdeCount,crdeMeanX,crdeMeanY,stddevx,stddevy,crdeRadius95X,crdeRadius95Y,crdeRadius75X,crdeRadius75Y,crdeRadius50X,crdeRadius50Y,crdeAlpha,bcm,tbw,ecw_percent, fm, fm_percent,weight,height, bmi ) VALUES ( @sex, @agefrom, @ageto, @bmifrom, @bmito, @heightfrom, @heightto, @fmpercentfrom, @fmpercentto, @crdeCount, @crdeMeanX, @crdeMeanY, @stddevx, @stddevy, @crdeRadius95X, @crdeRadius95Y, @crdeRadius75X, @crdeRadius75Y, @crdeRadius50X, @crdeRadius50Y, @crdeAlpha, @bcm, @tbw, @ecw_percent, @fm, @fm_percent, @weight, @height, @bmi )";
        /// <summary>
        /// Sorted by every range column, so List returns rows grouped by sex and then ordered by
        /// their age, BMI, height and fmpercent ranges.
        /// </summary>
        private const string selectAllCommandText = "SELECT * FROM extendednomogram ORDER BY sex, agefrom, ageto, bmifrom, bmito, heightfrom, heightto, fmpercentfrom, fmpercentto";
        /// <summary>
        /// Both bounds are inclusive, and rows whose sex is 'Both' match either sex. For age 45 and
        /// height 178, a row with agefrom 40, ageto 49, heightfrom 170, heightto 179 matches, and
        /// so does a row whose age range starts exactly at 45. BMI and fmpercent ranges are not
        /// filtered here.
        /// </summary>
        private const string selectBySexAgeHeightCommandText = "SELECT * FROM extendednomogram WHERE  (sex = @sex OR sex = 'Both') AND @age >= ageFrom AND @age <= ageTo AND @height >= heightFrom AND @height <= heightTo";

        /// <summary>
        /// Holds the connection string set in the constructor; every private method asks it for a
        /// connection per call.
        /// </summary>
        private OleDbHelper _dbHelper;
       
       /// <summary>
       /// Only builds and stores the connection string; nothing touches the database file until a
       /// method opens a connection.
       /// </summary>
       public ExtendedNomogramProvider(string fileName)
       {
            _dbHelper = new OleDbHelper();
            string connectionString = String.Format(C_CONNECTIONSTRING, fileName, "<database-password>");
            _dbHelper.ConnectionString = connectionString;
        }

        #region Public methods

        /// <summary>
        /// Inserts one row; an exception from the insert reaches the caller after the transaction
        /// is rolled back.
        /// </summary>
        public void Create(ExtendedNomogramInfo item)
        {
            create(item);
        }

        /// <summary>
        /// Returns every row in the table's sort order, or an empty collection when the table is
        /// empty or the read fails.
        /// </summary>
        public ExtendedNomogramCollection List()
        {
            return list();
        }

        /// <summary>
        /// Returns the first row whose sex, age and height ranges contain the arguments, or null
        /// when none matches or the query fails.
        /// </summary>
        public ExtendedNomogramInfo Get(SexEnum sex, int age, int height_cm)
        {
            return getBySexAgeHeight(sex, age, height_cm);    
        }

        #endregion

        #region Private methods

        private void create(ExtendedNomogramInfo item)
        {
            using (OleDbConnection con = _dbHelper.GetConnection())
            {
                // The helper may hand back a connection that is already open; it is opened only
                // when needed, and before the transaction starts.
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                // The single insert runs inside this transaction so that a failure leaves the
                // table unchanged.
                OleDbTransaction transaction = con.BeginTransaction();

                try
                {
                    // The command is created without a connection; the helper receives the
                    // transaction to run it on.
                    using (OleDbCommand cmd = new OleDbCommand(insertCommandText))
                    {
                        _dbHelper.ExecuteNonQuery(transaction, cmd, GetParametersByEntity(item));
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // A failing rollback is only logged, so the exception from the insert is the
                    // one passed on to the caller.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException oleDbException)
                    {
                        Logger.Instance.Write("Error on rollback transaction.", oleDbException);
                    }

                    throw ex;
                }
                finally
                {
                    // Runs on every path, including after the exception is rethrown.
                    con.Close();
                }
            }
        }
        
        private ExtendedNomogramInfo getBySexAgeHeight(SexEnum sex, int age, int height_cm)
        {
            ExtendedNomogramInfo item = null;

            using (OleDbConnection con = _dbHelper.GetConnection())
            {
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                OleDbTransaction transaction = con.BeginTransaction();

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectBySexAgeHeightCommandText))
                    {
                        // Sex is sent as the enum member's name, so it must equal the text stored
                        // in the sex column; rows stored as 'Both' match any value.
                        cmd.Parameters.Add("@sex", sex.ToString());
                        // Age and height_cm are passed as integers and compared against the stored
                        // inclusive from/to columns.
                        cmd.Parameters.Add("@age", age);
                        cmd.Parameters.Add("@height", height_cm);
                        
                        DataTable dataTable = _dbHelper.GetData(transaction, cmd);
                        // Only the first returned row is used; when several stored ranges contain
                        // the same age and height, the others are ignored.
                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            item = new ExtendedNomogramInfo(dataTable.Rows[0]);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so the caller gets the same null as
                    // for no match.
                    Logger.Instance.Write("Error on transaction GetBySexAgeBmi.", ex);
                    try
                    {
                        transaction.Rollback();
                    }
                    catch(OleDbException)
                    {
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    con.Close();
                }
            }

            return (item);
        }

        private ExtendedNomogramCollection list()
        {
            ExtendedNomogramCollection collection = new ExtendedNomogramCollection();

            using (OleDbConnection connection = _dbHelper.GetConnection())
            {
                OleDbTransaction transaction = connection.BeginTransaction();
                if (ConnectionState.Open != connection.State)
                {
                    connection.Open();
                }

                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectAllCommandText))
                    {
                        DataTable dataTable = _dbHelper.GetData(transaction, command);

                        // An empty result skips the loop and leaves the collection created above
                        // empty.
                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            foreach (DataRow ro in dataTable.Rows)
                            {
                                // Each DataRow is mapped by the ExtendedNomogramInfo row
                                // constructor and added in the query's sort order.
                                ExtendedNomogramInfo item = new ExtendedNomogramInfo(ro);
                                collection.Add(item);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown; rows added before the failure stay in
                    // the returned collection.
                    Logger.Instance.Write("Error on transaction: List().", ex);
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException)
                    {
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    connection.Close();
                }
            }

            return (collection);
        }



        #endregion


        #region protected methods
        /// <summary>
        /// Protected and virtual so a subclass can change how an entity is bound. Builds one
        /// parameter per insert column; the position in the returned array, not the name, decides
        /// which column each value reaches.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity(ExtendedNomogramInfo item)
        {
            // Sex is stored as the enum member's name, the same text Get compares against later.
            OleDbParameter sex          = new OleDbParameter("@sex", item.Sex.ToString());
            OleDbParameter minAge       = new OleDbParameter("@agefrom", item.AgeFrom);
            OleDbParameter maxAge       = new OleDbParameter("@ageto", item.AgeTo);
            OleDbParameter bmiFrom      = new OleDbParameter("@bmifrom", item.BmiFrom);
            OleDbParameter bmiTo        = new OleDbParameter("@bmito", item.BmiTo);
            OleDbParameter heightFrom   = new OleDbParameter("@heightfrom", item.HeightFrom);
            OleDbParameter heightTo     = new OleDbParameter("@heightto", item.HeightTo);
            OleDbParameter fm_percentFrom = new OleDbParameter("@fmpercentfrom", item.Fm_percentFrom);
            OleDbParameter fm_percentTo = new OleDbParameter("@fmpercentto", item.Fm_percentTo);

            OleDbParameter n            = new OleDbParameter("@crdeCount", item.N);
            // Point-valued fields (Center, StdDev and the three radii) are split into separate X
            // and Y columns.
            OleDbParameter centerX      = new OleDbParameter("@crdeMeanX", item.Center.X);
            OleDbParameter centerY      = new OleDbParameter("@crdeMeanY", item.Center.Y);
            OleDbParameter stddevX      = new OleDbParameter("@stddevx", item.StdDev.X);
            OleDbParameter stddevY      = new OleDbParameter("@stddevy", item.StdDev.Y);
            OleDbParameter r95X         = new OleDbParameter("@crdeRadius95X", item.Radius95.X);
            OleDbParameter r95Y         = new OleDbParameter("@crdeRadius95Y", item.Radius95.Y);
            OleDbParameter r75X         = new OleDbParameter("@crdeRadius75X", item.Radius75.X);
            OleDbParameter r75Y         = new OleDbParameter("@crdeRadius75Y", item.Radius75.Y);
            OleDbParameter r50X         = new OleDbParameter("@crdeRadius50X", item.Radius50.X);
            OleDbParameter r50Y         = new OleDbParameter("@crdeRadius50Y", item.Radius50.Y);
            OleDbParameter alpha        = new OleDbParameter("@crdeAlpha", item.Alpha);

            OleDbParameter bcm          = new OleDbParameter("@bcm", item.Bcm);
            OleDbParameter tbw          = new OleDbParameter("@tbw", item.Tbw);
            OleDbParameter ecw_percent  = new OleDbParameter("@ecw_percent", item.Ecw_percent);
            OleDbParameter fm           = new OleDbParameter("@fm", item.Fm);
            OleDbParameter fm_percent   = new OleDbParameter("@fm_percent", item.Fm_percent);
            OleDbParameter weight       = new OleDbParameter("@weight", item.Weight);
            OleDbParameter height       = new OleDbParameter("@height", item.Height);
            OleDbParameter bmi          = new OleDbParameter("@bmi", item.Bmi);

            // 29 entries in the same order as the column list in insertCommandText; a new column
            // must be added at the same position in both.
            OleDbParameter[] parameters = new OleDbParameter[]
            {
                sex,
                minAge,
                maxAge,
                bmiFrom, 
                bmiTo, 
                heightFrom,
                heightTo, 
                fm_percentFrom, fm_percentTo,
                n,
                centerX, centerY,
                stddevX, stddevY,
                r95X, r95Y,
                r75X, r75Y,
                r50X, r50Y,
                alpha,
                bcm, tbw, ecw_percent, fm, fm_percent, weight, height, bmi
                
            };

            return (parameters);
        }

        #endregion
		
	}
}
