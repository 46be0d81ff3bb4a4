/*
 * Loads and stores sMeasures together with their sValues through OleDbStaticHelper, running every
 * statement of one call inside a single OleDbTransaction. Reading goes from listMeasures, which
 * returns a patient's measures newest first, to listValues, which attaches the values of each
 * measure. Create checks whether the measure key is already stored and inserts the measure only if
 * it is not. It then inserts each value whose key is not yet present and commits once at the end.
 * The parameter arrays are bound by position, so their order must match the placeholders of the
 * SQL text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using BelvaLor.Core.Logging;
using BelvaLor.Info;

namespace BelvaLor.DataAccess.DataProvider
{
    /// <summary>
    /// Provides all I/O functions with sMeasures and sValues.
    /// </summary>
    public class SMeasureDataProvider
    {
        /* ****
         * SELECTS
         * ****/
        /// <summary>
        /// sql to get all SMeasures (orderd by date) by patientId
        /// </summary>
        private static readonly string selectMeasuesByPatientId = @"SELECT * FROM SMeasure WHERE Patient_fk = @patient_fk ORDER BY SMeasureDate DESC";

        /// <summary>
        /// sql to get sMeasure by sMeasureId
        /// </summary>
        private static readonly string selectMeasureByMeasureId = "SELECT * FROM SMeasure WHERE SMeasure_pk = @smeasure_pk";

        /// <summary>
        /// sql to get sValues by measureId
        /// </summary>
        private static readonly string selectValuesByMeasureId = "SELECT * FROM SValues WHERE SMeasure_fk = @smeasure_pk ORDER BY SMeasure_fk, ch, f";

        /// <summary>
        /// sql to get sValues by valueId
        /// </summary>
        private static readonly string selectValuesByValueId = "SELECT * FROM SValues WHERE SValue_pk = @SValue_pk";

        // queries
        public SMeasureCollection List(Guid patientId)
        {
            SMeasureCollection col = new SMeasureCollection();
            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                // The transaction is opened only so that both reads share it; it is never
                // committed here, and the connection is released when the using block ends.
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);
                col = listMeasures(transaction, patientId);
            }

            return col;
        }

        /// <summary>
        /// Gets all SMeasures by patientId.
        /// </summary>
        /// <param name="transaction">Transaction to use.</param>
        /// <param name="patientId">PatientId to get all SMeasures of.</param>
        /// <returns>List of all SMeasures by patientId, orderd by date.</returns>
        private SMeasureCollection listMeasures(OleDbTransaction transaction, Guid patientId)
        {
            var sMeasures = new SMeasureCollection();

            // Every failure is logged and swallowed. The caller receives the measures collected
            // before the error, possibly none, and cannot tell that apart from a patient without
            // measures.
            try
            {
                using (OleDbCommand command = new OleDbCommand(selectMeasuesByPatientId))
                {
                    command.Parameters.AddWithValue("@patient_fk", patientId);
                    DataTable data = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                    if (data != null && 0 < data.Rows.Count)
                    {
                        foreach (DataRow row in data.Rows)
                        {
                            SMeasureInfo measure = new SMeasureInfo(row);
                            // Each measure costs one more query for its values, all in the same
                            // transaction. An exception from listValues also lands in the catch
                            // below.
                            measure.SValues = listValues(transaction, measure.SmeasurePk);
                            sMeasures.Add(measure);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //  log
                Logger.Instance.Write("Error on transaction list.", e);
            }

            return sMeasures;
        }

        /// <summary>
        /// Gets all sValues by measureId.
        /// </summary>
        /// <param name="transaction">Transaction to use.</param>
        /// <param name="measureId">MeasureId of SMeasure to get sValues of.</param>
        /// <returns>List of all sValues of measureId.</returns>
        private SValueCollection listValues(OleDbTransaction transaction, Guid measureId)
        {
            var sValues = new SValueCollection();

            // Has no catch of its own, so a failing query propagates to the caller. Within one
            // result the rows are ordered by ch and then by f, because SMeasure_fk is the same for
            // all of them.
            using (OleDbCommand command = new OleDbCommand(selectValuesByMeasureId))
            {
                // Add parameters.
                command.Parameters.AddWithValue("@smeasure_pk", measureId);

                // Get data and transform it.
                DataTable data = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                if (data != null && 0 < data.Rows.Count)
                {
                    foreach (DataRow row in data.Rows)
                    {
                        SValueInfo value = new SValueInfo(row);
                        sValues.Add(value);
                    }
                }
            }

            return sValues;
        }

        /// <summary>
        /// Get sValue by valeuId
        /// </summary>
        /// <param name="transaction">Transaction to use</param>
        /// <param name="valueId">ValueId to get.</param>
        /// <returns>sValue with valeuId</returns>
        private SValueInfo getValueById(OleDbTransaction transaction, Guid valueId)
        {
            using (OleDbCommand command = new OleDbCommand(selectValuesByValueId))
            {
                // Add parameters.
                command.Parameters.AddWithValue("@SValue_pk", valueId);

                // Get data and transform it.
                DataTable data = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                // Only the first row is used. No match returns null, which create takes to mean
                // the value is not stored yet.
                if (data != null && 0 < data.Rows.Count)
                {
                    return new SValueInfo(data.Rows[0]);
                }
            }

            return null;
        }

        /* ****
         * INSERTS
         * **** */
        /// <summary>
        /// sql to insert a new sMeasure into database
        /// </summary>
        private static readonly string insertMeasureCommand = @"INSERT INTO SMeasure( Patient_fk, SMeasureDate, Height, Weight, PaMax0, FMax0, PaMax1, FMax1, PaMax2, FMax2, PaMax3, FMax3, MeterTypeName, SMeasure_pk ) VALUES (  @patient_fk, @smeasuredate, @height, @weight, @pamax0, @fmax0, @pamax1, @fmax1, @pamax2, @fmax2, @pamax3, @fmax3, @MeterTypeName, @smeasure_pk )";

        /// <summary>
        /// sql to update sMeasure in database
        /// </summary>
        private static readonly string updateMeasureCommand = @"UPDATE SMeasure SET  Patient_fk = @patient_fk, SMeasureDate = @smeasuredate, height = @height, weight = @weight, PaMax0 = @pamax0, FMax0 = @fmax0, PaMax1 = @pamax1, FMax1 = @fmax1, PaMax2 = @pamax2, FMax2 = @fmax2, PaMax3 = @pamax3, FMax3 = @fmax3, MeterTypeName = @MeterTypeName WHERE SMeasure_pk = @smeasure_pk";

        /// <summary>
        /// sql to insert a new sValue into database
        /// </summary>
        private static readonly string insertValueCommand = @"INSERT INTO SValues( SMeasure_fk, F, CH, Rz, Xc, Rh1, Xh1, Rh2, Xh2, Status, SValue_pk ) VALUES (  @SMeasure_fk, @F, @CH, @Rz, @Xc, @Rh1, @Xh1, @Rh2, @Xh2, @Status, @SValue_pk )";

        /// <summary>
        /// sql to update sValue in database
        /// </summary>
        private static readonly string updateValueCommand = @"UPDATE SValues SET SMeasure_fk = @SMeasure_fk, F = @F, CH = @CH, Rz = @Rz, Xc = @Xc, Rh1 = @Rh1, Xh1 = @Xh1, Rh2 = @Rh2, Xh2 = @Xh2, Status = @Status WHERE SValue_pk = @SValue_pk";

        // inserts
        public Guid Create(PatientInfo patientInfo, SMeasureInfo item)
        {
            return create(patientInfo, item);
        }

        // creates
        private Guid create(PatientInfo patientInfo, SMeasureInfo item)
        {
            Guid retVal = Guid.Empty;

            // open connection
            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                // The existence check, every insert and the commit all run on this one
                // transaction, so the measure and its values are either written together or rolled
                // back together.
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                // On error the transaction is rolled back and the exception is logged, not
                // rethrown, and the caller gets Guid.Empty.
                try
                {
                    int i = 0;
                    // The existence check below loads every measure of patientInfo.PATIENT_ID,
                    // each with its values, and searches them for item.SmeasurePk. It does not use
                    // item.PatientFk. Because listMeasures swallows errors, a failed lookup looks
                    // like "not found" and leads to an insert attempt.
                    bool isCreate = true;

                    // Check if smeasure already exists
                    var measure = listMeasures(transaction, patientInfo.PATIENT_ID).Select(m => m).ToList().Where(v => v.SmeasurePk == item.SmeasurePk).FirstOrDefault();
                    if (measure != null)
                    {
                        // An existing measure is neither inserted nor updated. Its key is still
                        // returned, and the values loop still runs, so new values can be added to
                        // a stored measure.
                        isCreate = false;
                        retVal = measure.SmeasurePk;
                    }

                    // Insert SMeasure
                    if (isCreate)
                    {
                        using (OleDbCommand command = new OleDbCommand(insertMeasureCommand))
                        {
                            i = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item));

                            // if query ok, set returnValue.
                            if (0 < i)
                            {
                                // If the insert affects no row, retVal stays Guid.Empty, the same
                                // result the caller sees on an error. The values loop and the
                                // commit still run in that case.
                                retVal = item.SmeasurePk;
                            }
                        }
                    }

                    // Insert Values
                    foreach (SValueInfo sValueEntry in item.SValues)
                    {
                        // foreign key of SMeasure
                        sValueEntry.SmeasureFk = item.SmeasurePk;

                        // Check if svalue already exist
                        SValueInfo value = getValueById(transaction, sValueEntry.SvaluePk);

                        // Before this check, the foreign key of each value is overwritten with
                        // item.SmeasurePk, so the inserted row always points at this measure. A
                        // value whose key already exists is skipped, not updated with the new
                        // data.
                        if (value == null)
                        {
                            using (OleDbCommand command = new OleDbCommand(insertValueCommand))
                            {
                                i = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(sValueEntry));
                            }
                        }
                    }

                    // The commit runs only after the measure and all values are written. An
                    // exception at any earlier step goes to the catch, which rolls back every
                    // insert of this call.
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    // log
                    Logger.Instance.Write("Error on transaction: create(smeasure). ID: " + item.SmeasurePk.ToString(), e);

                    // rollback
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                    retVal = Guid.Empty;
                }
                finally
                {
                    connection.Close();
                }
            }

            return retVal;
        }

        /* ****
         * PARAMETER
         * **** */
        protected virtual OleDbParameter[] GetParametersByEntity(SMeasureInfo item)
        {
            // The OLE DB provider binds by position, so the difference in letter case between
            // these names and the SQL placeholders has no effect. What counts is the order in the
            // returned array.
            var parameterSMeasure = new OleDbParameter("@SMeasure_pk", item.SmeasurePk);
            var parameterPatient = new OleDbParameter("@Patient_fk", item.PatientFk);
            // Typed explicitly as OleDbType.Date, so SmeasureDate is sent as a date instead of the
            // type inferred from its value.
            var parameterDate = new OleDbParameter("@SMeasureDate", OleDbType.Date)
            {
                Value = item.SmeasureDate
            };

            var parameterHeight = new OleDbParameter("@height", item.Height);
            var parameterWeight = new OleDbParameter("@weight", item.Weight);
            var parameterPaMax0 = new OleDbParameter("@PaMax0", item.PaMax0);
            var parameterFMax0 = new OleDbParameter("@FMax0", item.FMax0);
            var parameterPaMax1 = new OleDbParameter("@PaMax1", item.PaMax1);
            var parameterFMax1 = new OleDbParameter("@FMax1", item.FMax1);
            var parameterPaMax2 = new OleDbParameter("@PaMax2", item.PaMax2);
            var parameterFMax2 = new OleDbParameter("@FMax2", item.FMax2);
            var parameterPaMax3 = new OleDbParameter("@PaMax3", item.PaMax3);
            var parameterFMax3 = new OleDbParameter("@FMax3", item.FMax3);
            var parameterMeterTypeName = new OleDbParameter("@MeterTypeName", item.MeterTypeName);
            // The fourteen entries follow insertMeasureCommand column for column: Patient_fk
            // first, MeterTypeName thirteenth and SMeasure_pk last. The key therefore also lines
            // up with the WHERE clause of updateMeasureCommand.
            return new[] { parameterPatient, parameterDate, parameterHeight, parameterWeight, parameterPaMax0, parameterFMax0, parameterPaMax1, parameterFMax1, parameterPaMax2, parameterFMax2, parameterPaMax3, parameterFMax3, parameterMeterTypeName, parameterSMeasure };
        }

        protected virtual OleDbParameter[] GetParametersByEntity(SValueInfo item)
        {
            // Names such as @f, @rz and @xc differ in case from @F, @Rz and @Xc in the SQL; with
            // positional binding only the order below counts.
            var parameterSValue = new OleDbParameter("@SValue_pk", item.SvaluePk);
            var parameterSMeasure = new OleDbParameter("@SMeasure_fk", item.SmeasureFk);
            var parameterF = new OleDbParameter("@f", item.F);
            var parameterCh = new OleDbParameter("@CH", item.Ch);
            var parameterRz = new OleDbParameter("@rz", item.Rz);
            var parameterXc = new OleDbParameter("@xc", item.Xc);
            var parameterRh1 = new OleDbParameter("@Rh1", item.Rh1);
            var parameterXh1 = new OleDbParameter("@Xh1", item.Xh1);
            var parameterRh2 = new OleDbParameter("@Rh2", item.Rh2);
            var parameterXh2 = new OleDbParameter("@Xh2", item.Xh2);
            var parameterStatus = new OleDbParameter("@Status", item.Status);

            // The eleven entries match the VALUES list of insertValueCommand in order. SValue_pk
            // comes last, which also fits the WHERE clause of updateValueCommand.
            return new[] { parameterSMeasure, parameterF, parameterCh, parameterRz, parameterXc, parameterRh1, parameterXh1, parameterRh2, parameterXh2, parameterStatus, parameterSValue };
        }
    }
}
