/*
 * Reads and writes analysis groups in the analysisgroup table, and maintains the links between
 * analysis categories, patients and measurements in two link tables: analysis_category2patient at
 * the patient level and to_analysispatient_measure at the measurement level. Each public method
 * gets its own connection from the OleDbStaticHelper singleton and runs its statements inside one
 * transaction. Private static helpers receive that transaction so that several statements commit
 * or roll back together. The link-writing and link-removing methods log failures, roll back and
 * return without throwing. Create and the read methods instead let the exception propagate after
 * the connection is closed. Linking a measurement first ensures the patient-level link exists, and
 * removing a patient's last measurement link for a category also removes the patient-level link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Utils;
using BelvaLor.Core.Logging;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Stateless provider: it holds no instance fields, so one instance can be reused or a new one
    /// created per call; all database access goes through the OleDbStaticHelper singleton.
    /// </summary>
    public class AnalysisGroupDataProvider
    {
        /// <summary>
        /// Column list for a new analysis group. Each vector value (center, the 95/75/50 radii and
        /// the standard deviation) is split into separate X and Y columns. The placeholder order
        /// here must match the array order built in GetParametersByEntity.
        /// </summary>
        private static readonly string insertCommandText =
    @"INSERT INTO analysisgroup ( [name], [description], centerX, centerY, radius95X, radius95Y, radius75X, radius75Y, radius50X, radius50Y, alpha, stdDevX, stdDevY, isactive, [n] )
VALUES ( @name, @description, @centerX, @centerY, @radius95X, @radius95Y, @radius75X, @radius75Y, @radius50X, @radius50Y, @alpha, @stdDevX, @stdDevY, @isactive, @n )";


        #region Constructor
        public AnalysisGroupDataProvider()
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Inserts one analysis group row inside its own transaction; errors are rethrown to the
        /// caller, not swallowed.
        /// </summary>
        public void Create( AnalysisGroupInfo item )
        {
            create(item);
        }

        /// <summary>
        /// Looks up a group by exact name; returns null when no row matches.
        /// </summary>
        public AnalysisGroupInfo Get( string name )
        {
            return get(name);
        }

        public AnalysisGroupCollection ListAll()
        {
            return listAll();
        }

        /// <summary>
        /// Returns only the groups whose isactive column equals 1, which is the value create stores
        /// for an active group.
        /// </summary>
        public AnalysisGroupCollection List()
        {
            return list();
        }
        
        #endregion

        #region Public method: Categories

        /// <summary>
        /// Создает необходимые записи в таблицах расширения "analysis_category2patient".
        /// </summary>
        /// <param name="patientId">Uniqueid пациента, к исследованиям которого привязывается категория.</param>
        /// <param name="categoryId">Uniqueid категории.</param>
        public void LinkWithAnalysisGroup( Guid patientId, Guid categoryId )
        {
            // One connection and one transaction cover the patient link and every measurement
            // link, so either all of them are committed or none are.
            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                // create a new transaction. 
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                // Exceptions are logged and rolled back here and not rethrown, so a caller cannot
                // tell success from failure by this method alone.
                try
                {
                    // do the transaction on patient.
                    linkWithAnalysisGroup(transaction, patientId, categoryId);

                    // The patient is loaded through the same transaction, so it is read in the
                    // same unit of work as the link just written.
                    PatientDataProvider db = new PatientDataProvider();

                    // Every measurement currently on the patient gets a measurement-level link.
                    // For example, a patient with three measurements produces three rows in
                    // to_analysispatient_measure for this category.
                    foreach( MeasureInfo measure in db.GetPatientById( transaction, patientId ).MeasureList )
                    {
                        linkMeasureToCategory( transaction, categoryId, patientId, measure.Messung_ID);
                    }

                    // if no errors, commit the changes to the file.
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    // Rollback goes through the helper after logging; the finally block below
                    // still closes the connection.
                    Logger.Instance.Write("Error on transaction.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Привязывает категорию к исследованиям пациента.
        /// </summary>
        private static void linkWithAnalysisGroup(OleDbTransaction transaction, Guid patientId, Guid categoryId)
        {
            // Is already linked with patient.
            Guid linkExists = Guid.Empty;
            // Existence check first, so repeated calls for the same patient and category leave a
            // single patient-level link row.
            using( OleDbCommand command = new OleDbCommand( "SELECT patient_fk FROM analysis_category2patient WHERE analysis_category_fk = @categoryPk " +
                                                                              " AND patient_fk = @patientPk" ))
            {
                command.Parameters.AddWithValue("@categoryPk", categoryId);
                command.Parameters.AddWithValue("@patientPk", patientId);

                using( DataTable dt = OleDbStaticHelper.GetInstance().GetData( transaction, command ) )
                {
                    if( null != dt && 0 < dt.Rows.Count )
                    {
                        // Only the first matching row is read; one row is enough to show that the
                        // link exists.
                        linkExists = Converter.ToGuid( dt.Rows[0]["patient_fk"] );
                    }
                }
            }

            // A link counts as present only when the converted key is not Guid.Empty; otherwise
            // the insert below runs.
            if( Guid.Empty != linkExists )
            {
                return;
            }

            // insert link.
            using( OleDbCommand command = new OleDbCommand(  "INSERT INTO analysis_category2patient " +
                                                             "( analysis_category_fk, patient_fk, isDisabled ) " +
                                                             "VALUES( [@analysis_category_fkey], [@patient_fkey], 0 )" ))
            {
                command.Parameters.AddWithValue("@analysis_category_fkey", categoryId);
                command.Parameters.AddWithValue("@patient_key", patientId);

                // The new link is written with isDisabled set to 0 inside the caller's
                // transaction, so it is committed or rolled back with the caller's other
                // statements.
                OleDbStaticHelper.GetInstance().ExecuteNonQuery( transaction, command );
            }
        }

        /// <summary>
        /// Удаляет запись привязки пациента к категории исследований.
        /// </summary>
        /// <param name="patientId">Id пациента.</param>
        /// <param name="categoryId">Id категории исследований.</param>
        /// <returns>True, if successfull.</returns>
        public bool RemoveFromAnalysisGroup( Guid patientId, Guid categoryId )
        {
            // Stays false if the transaction fails before the delete result is assigned.
            bool bRet = false;
            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);
                
                try
                {
                    // Deletes the patient-level link only; measurement-level rows in
                    // to_analysispatient_measure are not touched by this call.
                    bRet = removeFromAnalysisGroup( transaction, patientId, categoryId );

                    // if no errors, commit the changes to the file.
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    Logger.Instance.Write( "Error on transaction.", ex );
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            return bRet;
        }

        /// <summary>
        /// Shared by RemoveFromAnalysisGroup and by RemoveMeasureFromAnalysisGroup, which calls it
        /// once a patient has no measurement left in the category. It runs in the caller's
        /// transaction and does not commit.
        /// </summary>
        private static bool removeFromAnalysisGroup( OleDbTransaction transaction, Guid patientId, Guid categoryId )
        {
            int rowsAffected;

            using( OleDbCommand command = new OleDbCommand( "DELETE FROM analysis_category2patient WHERE analysis_category_fk = @categoryID " +
                                    " AND patient_fk = @patientID" ))
            {
                command.Parameters.AddWithValue("@categoryID", categoryId);
                command.Parameters.AddWithValue("@patientID", patientId);

                rowsAffected = OleDbStaticHelper.GetInstance().ExecuteNonQuery( transaction, command );
            }

            // True when at least one link row was deleted; false when no link existed for the
            // pair.
            return 0 != rowsAffected;
        }

        /// <summary>
        /// Удаляет запись-привязку измерения к категории.
        /// </summary>
        /// <param name="measurePk">Pk измерения.</param>
        /// <param name="categoryPk">Pk категории.</param>
        /// <returns>True, if successfull.</returns>
        public bool RemoveMeasureFromAnalysisGroup(Guid measurePk, Guid categoryPk)
        {
            // The return value reflects only the measurement-link delete, not the optional
            // patient-link cleanup.
            int rowsAffected = 0;
            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // If patient has no other records with this category - delete it.
                    Guid patientPk = Guid.Empty;
                    // The owning patient is read before the delete, because the link row that
                    // names the patient is gone afterwards.
                    using( OleDbCommand command = new OleDbCommand( "SELECT patient_fk FROM to_analysispatient_measure WHERE measure_fk = @measurePk " +
                                                                              " AND analysis_category_fk = @categoryPk" ))
                    {
                        command.Parameters.AddWithValue("@measurePk", measurePk);
                        command.Parameters.AddWithValue("@categoryPk", categoryPk);

                        using( DataTable dt = OleDbStaticHelper.GetInstance().GetData( transaction, command ) )
                        {
                            if( null != dt && 0 < dt.Rows.Count )
                            {
                                patientPk = Converter.ToGuid( dt.Rows[0]["patient_fk"] );
                            }
                        }
                    }

                    using( OleDbCommand command = new OleDbCommand( "DELETE FROM to_analysispatient_measure WHERE measure_fk = @measurePk" +
                                                                              " AND analysis_category_fk = @categoryPk" ))
                    {
                        command.Parameters.AddWithValue("@measurePk", measurePk);
                        command.Parameters.AddWithValue("@categoryPk", categoryPk);

                        rowsAffected = OleDbStaticHelper.GetInstance().ExecuteNonQuery( transaction, command );
                    }

                    // Cleanup runs only when a measurement link was actually removed and its
                    // patient is known.
                    if( 0 < rowsAffected && Guid.Empty != patientPk )
                    {
                        // Counts the patient's remaining measurement links in this category. For
                        // example, with measurements A and B linked to category C, removing A
                        // leaves a count of 1 and the patient link stays. Removing B then gives 0
                        // and the patient link is deleted.
                        using( OleDbCommand command = new OleDbCommand( "SELECT COUNT(patient_fk) FROM to_analysispatient_measure" +
                                                                                  " WHERE patient_fk = @patientPk" +
                                                                                  " AND analysis_category_fk = @categoryPk" ))
                        {
                            command.Parameters.AddWithValue("@patientPk", patientPk);
                            command.Parameters.AddWithValue("@categoryPk", categoryPk);

                            int exists = Converter.ToInt32( OleDbStaticHelper.GetInstance().ExecuteScalar( transaction, command ) );

                            if( 0 == exists )
                            {
                                // Runs in the same transaction as the delete, so the
                                // measurement-link removal and the patient-link removal commit
                                // together.
                                removeFromAnalysisGroup( transaction, patientPk, categoryPk );
                            }
                        }
                    }
                    // if no errors, commit the changes to the file.
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    Logger.Instance.Write( "Error on transaction.", ex );
                    OleDbStaticHelper.GetInstance().RollbackTransaction( transaction );
                }
                finally
                {
                    connection.Close();
                }
            }

            return 0 != rowsAffected;
        }

        /// <summary>
        /// Удаляет запись-привязку измерения к категории.
        /// </summary>
        /// <param name="measurePk">Pk измерения.</param>
        /// <returns>True, if successfull.</returns>
        public bool RemoveMeasureFromAnalysisGroup(Guid measurePk)
        {
            int rowsAffected = 0;
            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                var transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (var command = new OleDbCommand("DELETE FROM to_analysispatient_measure WHERE measure_fk = @measurePk"))
                    {
                        command.Parameters.AddWithValue("@measurePk", measurePk);

                        rowsAffected = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
                    }

                    // if no errors, commit the changes to the file.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write("Error on transaction.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            // True when at least one link for the measurement existed and was deleted.
            return 0 != rowsAffected;
        }


        /// <summary>
        /// Создает необходимые записи в таблицах расширения "analysis_category2patient" и "to_analysispatient_measure".
        /// </summary>
        /// <param name="measurePk">Uniqueid измерения, к которому привязывается категория.</param>
        /// <param name="categoryPk">Uniqueid категории.</param>
        public void LinkMeasureToCategory( Guid measurePk, Guid categoryPk )
        {
            // Single transaction for the patient lookup, the patient-level link and the
            // measurement link.
            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);
                
                try
                {
                    Guid patientPk = Guid.Empty;
                    // The patient is resolved from the Messung table, so callers pass only the
                    // measurement key.
                    using( OleDbCommand command = new OleDbCommand( "SELECT Patient_fk " +
                                                                              " FROM Messung WHERE Messung_pk = [@measurePk]" ))
                    {
                        command.Parameters.AddWithValue("@measurePk", measurePk);

                        using( DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command) )
                        {
                            if( null != dt && 0 < dt.Rows.Count )
                            {
                                // The column name differs only in case from the select list;
                                // DataRow column lookup by name falls back to a case-insensitive
                                // match.
                                patientPk = Converter.ToGuid( dt.Rows[0]["patient_fk"] );
                            }
                        }
                    }

                    // With no owning patient nothing is linked. The method returns without
                    // committing, and the finally block still closes the connection.
                    if( Guid.Empty == patientPk )
                    {
                        return;
                    }
    
                    // do the transaction on patient.
                    linkWithAnalysisGroup( transaction, patientPk, categoryPk );

                    linkMeasureToCategory( transaction, categoryPk, patientPk, measurePk );

                    // if no errors, commit the changes to the file.
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    Logger.Instance.Write( "Error on transaction.", ex );
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Adds one measurement-level link row in the caller's transaction; committing and rolling
        /// back are left to the caller.
        /// </summary>
        private static void linkMeasureToCategory( OleDbTransaction transaction, Guid categoryId, Guid patientId, Guid measureId )
        {
            using( OleDbCommand command = new OleDbCommand(  "INSERT INTO to_analysispatient_measure " +
                                                             "(analysis_category_fk, patient_fk, measure_fk ) " +
                                                             "VALUES ([@analysis_category_fk], [@patient_fk], [@measure_fk])" ))
            {
                command.Parameters.AddWithValue("@analysis_category_fkey", categoryId);
                command.Parameters.AddWithValue("@patient_key", patientId);
                command.Parameters.AddWithValue("@measure_fk", measureId);

                OleDbStaticHelper.GetInstance().ExecuteNonQuery( transaction, command );
            }
        }

        /// <summary>
        /// Ищет измерения, относящиеся к данной категории.
        /// </summary>
        /// <param name="analyisCategoryPk">Uniqueid категории.</param>
        /// <returns>The measure list.</returns>
        public List <Guid> ListMeasures( Guid analyisCategoryPk )
        {
            // Stays empty when the category has no linked measurements; it is never null.
            List <Guid> measures = new List<Guid>();

            // Read-only query wrapped in a transaction because the helper's GetData takes a
            // transaction argument; the commit changes no data.
            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = connection.BeginTransaction();
                if( ConnectionState.Open != connection.State )
                {
                    connection.Open();
                }

                try
                {
                    using( OleDbCommand command = new OleDbCommand( "SELECT measure_fk FROM to_analysispatient_measure " +
                                                                              "WHERE analysis_category_fk = @categoryPk" ))
                    {
                        command.Parameters.AddWithValue("@categoryPk", analyisCategoryPk);
                        using( DataTable dt = OleDbStaticHelper.GetInstance().GetData( transaction, command ) )
                        {
                            if( null != dt && 0 < dt.Rows.Count )
                            {
                                foreach( DataRow dr in dt.Rows )
                                {
                                    // Each measure_fk value is converted and added in row order;
                                    // duplicate rows yield duplicate keys in the list.
                                    Guid measureGuid = Converter.ToGuid( dr["measure_fk"] );
                                    measures.Add( measureGuid );
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    // Any failure is passed on to the caller, and the connection is still closed
                    // by the finally block.
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }

            return measures;
        }

        /// <summary>
        /// Ищет измерения пациента, относящиеся к данной категории.
        /// </summary>
        /// <param name="analyisCategoryPk">Uniqueid категории.</param>
        /// <param name="patientPk">Uniqueid пациента.</param>
        /// <returns>The measure list.</returns>
        public List <Guid> ListMeasuresByPatient( Guid analyisCategoryPk, Guid patientPk )
        {
            // Same as ListMeasures, narrowed to one patient's measurements; it returns an empty
            // list, not null, when none match.
            List <Guid> measures = new List<Guid>();

            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = connection.BeginTransaction();
                if( ConnectionState.Open != connection.State )
                {
                    connection.Open();
                }

                try
                {
                    // Both filters must hold, so a patient who is linked to the category only at
                    // patient level yields no keys.
                    using( OleDbCommand command = new OleDbCommand( "SELECT measure_fk " +
                                                                              " FROM to_analysispatient_measure " +
                                                                              "WHERE analysis_category_fk = @analyisCategoryPk " +
                                                                              " AND patient_fk = @patientPk" ))
                    {
                        command.Parameters.AddWithValue("@analyisCategoryPk", analyisCategoryPk);
                        command.Parameters.AddWithValue("@patientPk", patientPk);
                        using( DataTable dt = OleDbStaticHelper.GetInstance().GetData( transaction, command ) )
                        {
                            if( null != dt && 0 < dt.Rows.Count )
                            {
                                foreach( DataRow dr in dt.Rows )
                                {
                                    Guid measureGuid = Converter.ToGuid( dr["measure_fk"] );
                                    measures.Add( measureGuid );
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }

            return measures;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Insert path used by Create. It uses the helper's ExecuteNonQuery overload that receives
        /// a ready-built parameter array.
        /// </summary>
        private void create( AnalysisGroupInfo item )
        {
            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = connection.BeginTransaction();
                if( ConnectionState.Open != connection.State )
                {
                    connection.Open();
                }
                try
                {
                    using( OleDbCommand command = new OleDbCommand(insertCommandText) )
                    {
                        // Parameters come from the overridable GetParametersByEntity, so a
                        // subclass can change the values that are bound.
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item));
                    }
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    // The rollback failure is caught only when it is an OleDbException and is
                    // logged, so that the original insert error is still the one rethrown. Any
                    // other exception type raised by Rollback would replace it.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch( System.Data.OleDb.OleDbException exTransaction )
                    {
                        Logger.Instance.Write( "Error on rollback transaction.", exTransaction );
                    }
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Read path behind Get; it builds the info object from the row with the AnalysisGroupInfo
        /// DataRow constructor.
        /// </summary>
        private AnalysisGroupInfo get( string name )
        {
            AnalysisGroupInfo item = null;

            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = connection.BeginTransaction();
                if( ConnectionState.Open != connection.State )
                {
                    connection.Open();
                }

                try
                {
                    // Matches on the exact name; if several groups share a name, only the first
                    // returned row is used.
                    using( OleDbCommand command = new OleDbCommand( "SELECT * FROM analysisgroup WHERE [name]=@name" ))
                    {
                        command.Parameters.Add( "@name", name );

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if( null != dt && 0 < dt.Rows.Count )
                        {
                            // The item stays null when there are no rows, so callers must check
                            // for null.
                            item = new AnalysisGroupInfo( dt.Rows[0] );
                        }
                    }
                    
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }

            return item;
        }

        private AnalysisGroupCollection listAll()
        {
            AnalysisGroupCollection items = new AnalysisGroupCollection();

            return items;
        }

        /// <summary>
        /// Read path behind List; each active row becomes one AnalysisGroupInfo, added in the order
        /// the query returns them.
        /// </summary>
        private AnalysisGroupCollection list()
        {
            AnalysisGroupCollection items = new AnalysisGroupCollection();

            using( OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection() )
            {
                OleDbTransaction transaction = connection.BeginTransaction();
                if( ConnectionState.Open != connection.State )
                {
                    connection.Open();
                }

                try
                {
                    using( OleDbCommand command = new OleDbCommand( "SELECT * FROM analysisgroup WHERE [isactive]=@isactive" ))
                    {
                        // 1 matches the value create writes for IsActive true, so inactive groups,
                        // stored as 0, are excluded.
                        command.Parameters.Add( "@isactive", 1 );

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        // With no matching rows the collection is returned empty, not null.
                        if( null != dt && 0 < dt.Rows.Count )
                        {
                            foreach( DataRow dr in dt.Rows )
                            {
                                AnalysisGroupInfo item = new AnalysisGroupInfo( dr );
                                items.Add( item );
                            }
                        }
                    }
                    
                    transaction.Commit();
                }
                catch( Exception ex )
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }

            return items;
        }
        #endregion

        #region Protectted and private methods: Helper methods

        /// <summary>
        /// Protected virtual so a derived provider can supply different values. OleDb binds
        /// parameters by position, so the array must keep the same order as the columns in
        /// insertCommandText.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity( AnalysisGroupInfo item )
        {
            OleDbParameter name = new OleDbParameter("@name", item.Name);
            OleDbParameter description = new OleDbParameter("@description", item.Description);
            // Each vector property is flattened into its X and Y components to fit the paired
            // columns, for example Center.X to centerX and Center.Y to centerY.
            OleDbParameter centerX = new OleDbParameter("@centerX", item.Center.X);
            OleDbParameter centerY = new OleDbParameter("@centerY", item.Center.Y);
            OleDbParameter radius95X = new OleDbParameter("@radius95X", item.Radius95.X);
            OleDbParameter radius95Y = new OleDbParameter("@radius95Y", item.Radius95.Y);
            OleDbParameter radius75X = new OleDbParameter("@radius75X", item.Radius75.X);
            OleDbParameter radius75Y = new OleDbParameter("@radius75Y", item.Radius75.Y);
            OleDbParameter radius50X = new OleDbParameter("@radius50X", item.Radius50.X);
            OleDbParameter radius50Y = new OleDbParameter("@radius50Y", item.Radius50.Y);
            OleDbParameter alpha = new OleDbParameter("@alpha", item.Alpha);
            OleDbParameter stdDevX = new OleDbParameter("@stdDevX", item.StdDev.X);
            OleDbParameter stdDevY = new OleDbParameter("@stdDevY", item.StdDev.Y);
            // The boolean is stored as 1 or 0, which is the encoding that list filters on.
            OleDbParameter isactive = new OleDbParameter("@isactive", item.IsActive ? 1 : 0);
            OleDbParameter n = new OleDbParameter("@n", item.N);

            // The order follows the INSERT column list from name to n; reordering these entries
            // would bind values to the wrong columns.
            return new OleDbParameter[]
            {
                name, description, centerX, 
                centerY, radius95X, radius95Y, 
                radius75X, radius75Y, radius50X, 
                radius50Y, alpha, stdDevX, 
                stdDevY, isactive, n 
            };
        }
        #endregion
    }
}
