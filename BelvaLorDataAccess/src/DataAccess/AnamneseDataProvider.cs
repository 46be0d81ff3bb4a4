/*
 * Reads and writes anamnese records in the OleDb table anamnese: it inserts a record, fetches one
 * by key, lists all records of a patient, and finds a patient's latest record before the current
 * time. Each public method forwards to a private worker that takes a connection from
 * OleDbStaticHelper, runs one SQL statement inside a transaction through that helper, commits, and
 * closes the connection in a finally block. Create first draws a new key from Helper.GetNextKey
 * inside the same transaction, then binds all columns from GetParametersByEntity. The read methods
 * turn each returned DataRow into an AnamneseInfo. Because OleDb binds parameters by position
 * rather than by name, the values added to each command must follow the order of the placeholders
 * in the SQL text. Read failures are logged and turn into null or the collection built so far,
 * while Create rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BelvaLor.Info;

namespace BelvaLor.DataAccess
{
    /// <summary> Data Provider for Data Access Object Anamnese</summary>
    public class AnamneseDataProvider
    {
        /// <summary> Constructor for Anamnese Data Provider </summary>
        public AnamneseDataProvider()
        {
            
        }

        /// <summary> persist Anamnese item in database </summary>
        /// <param name="item">Anamnese information object</param>
        /// <returns>the latest created key</returns>
        public uint Create(AnamneseInfo item)
        {
            // The returned key is also written into item.Anamnese_key by the worker, so the
            // caller's object carries the new key after the call.
            return create(item);
        }

        /// <summary> List all Anamnese instances from database for the given user</summary>
        /// <param name="patientID">Id of the patient</param>
        /// <returns>Collection of Anamneseinformation objects</returns>
        public AnamneseCollection List(Guid patientID)
        {
            // The result is never null; it is empty when the patient has no records or when the
            // query fails, and otherwise holds the records newest first.
            return list(patientID);
        }

        /// <summary> get Anamnese instance from database by the given id</summary>
        /// <param name="id">Id for the given Anamnese instance</param>
        /// <returns>Anamnese information object</returns>
        public AnamneseInfo Get(int id)
        {
            // Returns null both when no record has this key and when the query throws, because the
            // worker logs the error instead of rethrowing it.
            return getById(id);
        }

        /// <summary> get last Anamnese instance from database by the given id and the given date</summary>
        /// <param name="patientID">Id of the patient</param>
        /// <returns>Anamnese information object</returns>
        public AnamneseInfo GetLast(Guid patientID)
        {
            // Uses DateTime.Now as the cut-off, so only records whose created_at lies strictly
            // before the moment of the call are considered; a record stamped later than now is
            // skipped.
            return getLast(patientID, DateTime.Now);
        }

        #region commandtext
        /// <summary>
        /// Has one placeholder, so the command needs exactly one parameter, the key.
        /// </summary>
        private static readonly string selectByIDCommandText = "SELECT * FROM anamnese " +
                        "WHERE anamnese_key = @anamnese_key";

        /// <summary>
        /// The descending sort on created_at is what makes List return the newest record first; the
        /// worker keeps the row order as it comes back.
        /// </summary>
        private static readonly string selectByPatientIDCommandText = "SELECT * FROM anamnese " +
                                        "WHERE patient_fk = @patient_fkey " +
                                        "ORDER BY created_at DESC";

        /// <summary>
        /// The subquery finds the patient's largest created_at strictly below the cut-off, and the
        /// outer query returns that patient's rows with exactly that timestamp. Example: records at
        /// 10:00 and 12:00 with a cut-off of 11:00 give MAX = 10:00, so only the 10:00 row is
        /// returned. With no earlier record MAX is NULL, created_at = NULL matches nothing, and the
        /// result is empty. The placeholders appear in the order patient, date, date, patient, and
        /// the parameters must be added in that same order.
        /// </summary>
        private static readonly string selectLastByPatientIdCommandText =
                                        "SELECT *" +
                                        " FROM anamnese" +
                                        " WHERE created_at = " +
                                        " (SELECT MAX(created_at) FROM anamnese" +
                                        " WHERE " +
                                        " patient_fk = @patient_fkey AND (created_at < @DateTime OR @DateTime IS NULL))" +
                                        " AND patient_fk = @patient_fkey";

        /// <summary>
        /// The column list and the VALUES list run in the same order and both end with
        /// anamnese_key. Under positional binding the parameter array must follow this order
        /// exactly, so a column added here needs a value at the same position in both lists and in
        /// GetParametersByEntity.
        /// </summary>
        private static readonly string insertCommandText = "INSERT INTO anamnese ( " +
            //Columns
            "patient_fk, created_at, uebergewichtseit, nachkinder, nachmenopause, nachunfall, entbindungvor, schwanger, stillend, blutspender, uebergewichtvater, uebergewichtmutter, uebergewichtgeschwister, uebergewichtpartner, uebergewichtkinder, niedrigstesgewicht, hoechstesgewicht, wohlfuehlgewicht, gewichtlaenger1, gewichtlaenger2, gewichtlaenger3, diaeten, diaetenwelche1, diaetenwelche2, diaetenwelche3, diaetengewichthalten1, diaetengewichthalten2, diaetengewichthalten3, beruf, arbeitszeitvormittags, arbeitszeitabends, arbeitszeitschicht, arbeitszeitaussendienst, mahlzeitwichtigmorgens, mahlzeitwichtigmittags, mahlzeitwichtigabends, trinkenprotag1, trinkenprotag2, trinkenprotag3, trinkenkaffee1, trinkenkaffee2, trinkenalkohol1, trinkenalkohol2, trinkenalkohol3, trinkenalkoholprotag, trinkenalkoholprowoche, rauchen, rauchenprotag, bemerkungen, essenzwischendurch, naschen, essenalsbelohnung, essenalsbelohnungsuess, essenalsbelohnungsalzig, essenaufhoeren, essenachdenken, essenzaehlenkalorien, essenprotag, leistungsdruck, bewegung, sportart_0, sportart_1, sportart_2, sportart_3, sportart_4, sportart_5, sportart_6, sportart_7, sportart_1_anz, sportart_2_anz, sportart_3_anz, sportart_4_anz, sportart_5_anz, sportart_6_anz, sportart_7_anz, sportfrueher, sportfrueherwelche, diabetes1, diabetes2, diabetes3, diabetes_medikamentation, herz, herz_medikamentation, herzinfarktfamilie, nieren, harnsauere, schilddruese, schilddruese_tyroxin, schilddruese_tsh, rheuma, rheuma_medikamente, darm_1, darm_2, darm_3, psychosomatische_1, psychosomatische_2, psychosomatische_3, psychosomatische_medikamente, allergien_1, allergien_2, allergien_3, allergien_4, hormonbehandlung_1, hormonbehandlung_2, hormonbehandlung_3, einnahmevon, anamnese_key" +
             " ) VALUES (  " +
            //Parameters
             " @patient_fkey, @created_at, @uebergewichtseit, @nachkinder, @nachmenopause, @nachunfall, @entbindungvor, @schwanger, @stillend, @blutspender, @uebergewichtvater, @uebergewichtmutter, @uebergewichtgeschwister, @uebergewichtpartner, @uebergewichtkinder, @niedrigstesgewicht, @hoechstesgewicht, @wohlfuehlgewicht, @gewichtlaenger1, @gewichtlaenger2, @gewichtlaenger3, @diaeten, @diaetenwelche1, @diaetenwelche2, @diaetenwelche3, @diaetengewichthalten1, @diaetengewichthalten2, @diaetengewichthalten3, @beruf, @arbeitszeitvormittags, @arbeitszeitabends, @arbeitszeitschicht, @arbeitszeitaussendienst, @mahlzeitwichtigmorgens, @mahlzeitwichtigmittags, @mahlzeitwichtigabends, @trinkenprotag1, @trinkenprotag2, @trinkenprotag3, @trinkenkaffee1, @trinkenkaffee2, @trinkenalkohol1, @trinkenalkohol2, @trinkenalkohol3, @trinkenalkoholprotag, @trinkenalkoholprowoche, @rauchen, @rauchenprotag, @bemerkungen, @essenzwischendurch, @naschen, @essenalsbelohnung, @essenalsbelohnungsuess, @essenalsbelohnungsalzig, @essenaufhoeren, @essenachdenken, @essenzaehlenkalorien, @essenprotag, @leistungsdruck, @bewegung, @sportart_0, @sportart_1, @sportart_2, @sportart_3, @sportart_4, @sportart_5, @sportart_6, @sportart_7, @sportart_1_anz, @sportart_2_anz, @sportart_3_anz, @sportart_4_anz, @sportart_5_anz, @sportart_6_anz, @sportart_7_anz, @sportfrueher, @sportfrueherwelche, @diabetes1, @diabetes2, @diabetes3, @diabetes_medikamentation, @herz, @herz_medikamentation, @herzinfarktfamilie, @nieren, @harnsauere, @schilddruese, @schilddruese_tyroxin, @schilddruese_tsh, @rheuma, @rheuma_medikamente, @darm_1, @darm_2, @darm_3, @psychosomatische_1, @psychosomatische_2, @psychosomatische_3, @psychosomatische_medikamente, @allergien_1, @allergien_2, @allergien_3, @allergien_4, @hormonbehandlung_1, @hormonbehandlung_2, @hormonbehandlung_3, @einnahmevon, @anamnese_key)";

        /// <summary>
        /// Sets the same columns in the same order as the insert and puts anamnese_key last, in the
        /// WHERE clause. An array built in the insert's order therefore lines up position by
        /// position with these placeholders.
        /// </summary>
        private static readonly string updateCommandText = "UPDATE anamnese SET " +
            //Parameters for update
                        "patient_fk = @patient_fkey, created_at = @created_at, uebergewichtseit = @uebergewichtseit, nachkinder = @nachkinder, nachmenopause = @nachmenopause, nachunfall = @nachunfall, entbindungvor = @entbindungvor, schwanger = @schwanger, stillend = @stillend, blutspender = @blutspender, uebergewichtvater = @uebergewichtvater, uebergewichtmutter = @uebergewichtmutter, uebergewichtgeschwister = @uebergewichtgeschwister, uebergewichtpartner = @uebergewichtpartner, uebergewichtkinder = @uebergewichtkinder, niedrigstesgewicht = @niedrigstesgewicht, hoechstesgewicht = @hoechstesgewicht, wohlfuehlgewicht = @wohlfuehlgewicht, gewichtlaenger1 = @gewichtlaenger1, gewichtlaenger2 = @gewichtlaenger2, gewichtlaenger3 = @gewichtlaenger3, diaeten = @diaeten, diaetenwelche1 = @diaetenwelche1, diaetenwelche2 = @diaetenwelche2, diaetenwelche3 = @diaetenwelche3, diaetengewichthalten1 = @diaetengewichthalten1, diaetengewichthalten2 = @diaetengewichthalten2, diaetengewichthalten3 = @diaetengewichthalten3, beruf = @beruf, arbeitszeitvormittags = @arbeitszeitvormittags, arbeitszeitabends = @arbeitszeitabends, arbeitszeitschicht = @arbeitszeitschicht, arbeitszeitaussendienst = @arbeitszeitaussendienst, mahlzeitwichtigmorgens = @mahlzeitwichtigmorgens, mahlzeitwichtigmittags = @mahlzeitwichtigmittags, mahlzeitwichtigabends = @mahlzeitwichtigabends, trinkenprotag1 = @trinkenprotag1, trinkenprotag2 = @trinkenprotag2, trinkenprotag3 = @trinkenprotag3, trinkenkaffee1 = @trinkenkaffee1, trinkenkaffee2 = @trinkenkaffee2, trinkenalkohol1 = @trinkenalkohol1, trinkenalkohol2 = @trinkenalkohol2, trinkenalkohol3 = @trinkenalkohol3, trinkenalkoholprotag = @trinkenalkoholprotag, trinkenalkoholprowoche = @trinkenalkoholprowoche, rauchen = @rauchen, rauchenprotag = @rauchenprotag, bemerkungen = @bemerkungen, essenzwischendurch = @essenzwischendurch, naschen = @naschen, essenalsbelohnung = @essenalsbelohnung, essenalsbelohnungsuess = @essenalsbelohnungsuess, essenalsbelohnungsalzig = @essenalsbelohnungsalzig, essenaufhoeren = @essenaufhoeren, essenachdenken = @essenachdenken, essenzaehlenkalorien = @essenzaehlenkalorien, essenprotag = @essenprotag, leistungsdruck = @leistungsdruck, bewegung = @bewegung, sportart_0 = @sportart_0, sportart_1 = @sportart_1, sportart_2 = @sportart_2, sportart_3 = @sportart_3, sportart_4 = @sportart_4, sportart_5 = @sportart_5, sportart_6 = @sportart_6, sportart_7 = @sportart_7, sportart_1_anz = @sportart_1_anz, sportart_2_anz = @sportart_2_anz, sportart_3_anz = @sportart_3_anz, sportart_4_anz = @sportart_4_anz, sportart_5_anz = @sportart_5_anz, sportart_6_anz = @sportart_6_anz, sportart_7_anz = @sportart_7_anz, sportfrueher = @sportfrueher, sportfrueherwelche = @sportfrueherwelche, diabetes1 = @diabetes1, diabetes2 = @diabetes2, diabetes3 = @diabetes3, diabetes_medikamentation = @diabetes_medikamentation, herz = @herz, herz_medikamentation = @herz_medikamentation, herzinfarktfamilie = @herzinfarktfamilie, nieren = @nieren, harnsauere = @harnsauere, schilddruese = @schilddruese, schilddruese_tyroxin = @schilddruese_tyroxin, schilddruese_tsh = @schilddruese_tsh, rheuma = @rheuma, rheuma_medikamente = @rheuma_medikamente, darm_1 = @darm_1, darm_2 = @darm_2, darm_3 = @darm_3, psychosomatische_1 = @psychosomatische_1, psychosomatische_2 = @psychosomatische_2, psychosomatische_3 = @psychosomatische_3, psychosomatische_medikamente = @psychosomatische_medikamente, allergien_1 = @allergien_1, allergien_2 = @allergien_2, allergien_3 = @allergien_3, allergien_4 = @allergien_4, hormonbehandlung_1 = @hormonbehandlung_1, hormonbehandlung_2 = @hormonbehandlung_2, hormonbehandlung_3 = @hormonbehandlung_3, einnahmevon = @einnahmevon" +
            // Where Clause
             " WHERE anamnese_key = @anamnese_key";
        #endregion

        #region private methods
        /// <summary> persist Anamnese item in database </summary>
        /// <param name="item">Anamnese information object</param>
        /// <returns>the latest created key</returns>
        private uint create(AnamneseInfo item)
        {
            // The using block disposes the connection even when an exception escapes the catch
            // below.
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction trans = conn.BeginTransaction();

                if (System.Data.ConnectionState.Open != conn.State)
                {
                    conn.Open();
                }
                try
                {
                    // The key is drawn inside the same transaction as the insert, so a rollback
                    // undoes both steps together. The key must be assigned to item before
                    // GetParametersByEntity runs, because that method reads item.Anamnese_key for
                    // the last parameter.
                    item.Anamnese_key = Helper.GetNextKey(trans, "anamnese", "anamnese_key", 1u);
                    // The command is built without a connection; it is handed to the helper
                    // together with the transaction and the parameter array.
                    using (OleDbCommand command = new OleDbCommand(insertCommandText))
                    {
                        // The parameter array must match the insert's column order, since OleDb
                        // ignores the placeholder names and binds by position.
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(trans,
                                                                        command,
                                                                        GetParametersByEntity(item));
                    }

                    // The commit comes only after the insert has succeeded, so the key and the row
                    // become visible together.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // The rollback is wrapped in its own try so that a failure while rolling back
                    // is only logged and the original exception is still the one that reaches the
                    // caller.
                    try
                    {
                        trans.Rollback();
                    }
                    catch (OleDbException oleEx)
                    {
                        BelvaLor.Core.Logging.Logger.Instance.Write("Error on rollback transaction.", oleEx);
                    }
                    // Create propagates the failure instead of returning a key. item.Anamnese_key
                    // still holds the key drawn before the failure, even though the insert was
                    // rolled back.
                    throw ex;
                }
                finally
                {
                    // Runs on both the success and the failure path, before the exception leaves
                    // the method.
                    conn.Close();
                }
            }
            // This is the key assigned before the insert. The line is reached only when no
            // exception was thrown.
            return item.Anamnese_key;
        }

        /// <summary>find a Anamnese instance in database by the given id</summary>
        /// <param name="id">Id of the instance</param>
        /// <returns>Anamnese information object</returns>
        private AnamneseInfo getById(int id)
        {
            // Stays null when no row matches or when the query fails.
            AnamneseInfo anamneseInfo = null;
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction trans = conn.BeginTransaction();
                if (System.Data.ConnectionState.Open != conn.State)
                {
                    conn.Open();
                }
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectByIDCommandText))
                    {
                        // This is the command's only parameter, bound to the single placeholder in
                        // the WHERE clause.
                        command.Parameters.Add("@anamnese_key", id);
                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(trans,
                                                                                command);

                        // Guards against both a null table and an empty result. Only the first row
                        // is turned into an AnamneseInfo, and any further rows are ignored.
                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            anamneseInfo = new AnamneseInfo(dt.Rows[0]);
                        }
                    }
                    // A read still commits so that the transaction is ended before the connection
                    // is closed.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so the caller receives null and
                    // cannot tell a failure apart from a missing record.
                    BelvaLor.Core.Logging.Logger.Instance.Write("Error on transaction GetById.", ex);
                    try
                    {
                        trans.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // This message carries no exception details, unlike the log call before
                        // the rollback.
                        BelvaLor.Core.Logging.Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
            return anamneseInfo;
        }

        /// <summary>list all Anamnese instances in database for a given patient</summary>
        /// <param name="patientId">Id of the patient</param>
        /// <returns>Collection of Anamneseinformation objects</returns>
        private AnamneseCollection list(Guid patientId)
        {
            // Created before the query so that the method can return an empty collection, never
            // null, when nothing matches or the query fails.
            AnamneseCollection anamneseInfos = new AnamneseCollection();
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction trans = conn.BeginTransaction();
                if (System.Data.ConnectionState.Open != conn.State)
                {
                    conn.Open();
                }
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectByPatientIDCommandText))
                    {
                        // The single parameter fills the placeholder in the patient filter.
                        command.Parameters.Add("@patient_fkey", patientId);
                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(trans,
                                                                                command);

                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            // Rows are added in the order the table returns them, which is
                            // descending by created_at.
                            foreach (DataRow dataRow in dt.Rows)
                            {
                                AnamneseInfo anamneseInfo = new AnamneseInfo(dataRow);
                                anamneseInfos.Add(anamneseInfo);
                            }
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // The exception is swallowed here. If it happens while rows are being
                    // converted, the records added before it stay in the returned collection.
                    BelvaLor.Core.Logging.Logger.Instance.Write("Error on transaction: List(anamneseInfo).", ex);
                    try
                    {
                        trans.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // Only the rollback failure itself is recorded here, without the exception
                        // object.
                        BelvaLor.Core.Logging.Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
            return anamneseInfos;
        }

        /// <summary>find a Anamnese instance in database by the given id and the given date</summary>
        /// <param name="patientId">Id of the patient</param>
        /// <returns>Anamnese information object</returns>
        private AnamneseInfo getLast(Guid patientId, DateTime measureDate)
        {
            // Stays null when the patient has no record before measureDate or when the query
            // fails.
            AnamneseInfo anamneseInfos = null;
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction trans = conn.BeginTransaction();
                if (System.Data.ConnectionState.Open != conn.State)
                {
                    conn.Open();
                }
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectLastByPatientIdCommandText))
                    {
                        // This is the first of four parameters, for the first placeholder in the
                        // subquery's patient filter. It is added in the text's order: patient,
                        // date, date, patient.
                        command.Parameters.Add("@patient_fkey", patientId);
                        // The date is passed as a typed date value, so it does not depend on the
                        // current culture's format when compared with created_at.
                        command.Parameters.Add("@DateTime", OleDbType.Date).Value = measureDate;
                        // The date placeholder appears twice in the text, once in the comparison
                        // and once in the IS NULL test, so it needs a second positional value.
                        // measureDate is a non-nullable DateTime, so the IS NULL alternative never
                        // holds for calls made through this method.
                        command.Parameters.Add("@DateTime", OleDbType.Date).Value = measureDate;
                        // The fourth value fills the outer query's patient filter. Without it,
                        // rows of other patients that share the same timestamp would also be
                        // returned.
                        command.Parameters.Add("@patient_fkey", patientId);

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(trans,
                                                                                command);

                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            // Several records of one patient can share the maximal timestamp. In
                            // that case only the first row returned is used.
                            anamneseInfos = new AnamneseInfo(dt.Rows[0]);
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Logged and swallowed like the other reads, so GetLast returns null on
                    // failure.
                    BelvaLor.Core.Logging.Logger.Instance.Write("Error on transaction GetLast.", ex);
                    try
                    {
                        trans.Rollback();
                    }
                    catch (OleDbException)
                    {
                        // The rollback failure is logged without its exception, and the method
                        // goes on to return null.
                        BelvaLor.Core.Logging.Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
            return anamneseInfos;
        }

        /// <summary>Method to prepare parameter list from Information</summary>
        /// <param name="item">concrete Anamnese information</param>
        /// <returns>array of OleDbParameter</returns>
        protected virtual OleDbParameter[] GetParametersByEntity(AnamneseInfo item)
        {

            // The key is created first but placed last in the returned array, matching
            // anamnese_key's last position in the SQL.
            OleDbParameter Anamnese_key = new OleDbParameter("@Anamnese_key", item.Anamnese_key);
            OleDbParameter Patient_FK = new OleDbParameter("@Patient_FK", item.Patient_FK);
            // created_at is given an explicit Date type and then a value, so the value is bound as
            // a date rather than inferred from the object.
            OleDbParameter Created_at = new OleDbParameter("@Created_at", OleDbType.Date);
            Created_at.Value = item.Created_at;
            // The free-text and optional fields go through Utils.Converter.ToStringOrDBNull, while
            // flag and count fields pass the property value directly.
            OleDbParameter Uebergewichtseit = new OleDbParameter("@Uebergewichtseit", Utils.Converter.ToStringOrDBNull(item.Uebergewichtseit));
            OleDbParameter Nachkinder = new OleDbParameter("@Nachkinder", item.Nachkinder);
            OleDbParameter Nachmenopause = new OleDbParameter("@Nachmenopause", item.Nachmenopause);
            OleDbParameter Nachunfall = new OleDbParameter("@Nachunfall", item.Nachunfall);
            OleDbParameter Entbindungvor = new OleDbParameter("@Entbindungvor", Utils.Converter.ToStringOrDBNull(item.Entbindungvor));
            OleDbParameter Schwanger = new OleDbParameter("@Schwanger", item.Schwanger);
            OleDbParameter Stillend = new OleDbParameter("@Stillend", item.Stillend);
            OleDbParameter Blutspender = new OleDbParameter("@Blutspender", item.Blutspender);
            OleDbParameter Uebergewichtvater = new OleDbParameter("@Uebergewichtvater", item.Uebergewichtvater);
            OleDbParameter Uebergewichtmutter = new OleDbParameter("@Uebergewichtmutter", item.Uebergewichtmutter);
            OleDbParameter Uebergewichtgeschwister = new OleDbParameter("@Uebergewichtgeschwister", item.Uebergewichtgeschwister);
            OleDbParameter Uebergewichtpartner = new OleDbParameter("@Uebergewichtpartner", item.Uebergewichtpartner);
            OleDbParameter Uebergewichtkinder = new OleDbParameter("@Uebergewichtkinder", item.Uebergewichtkinder);
            OleDbParameter Niedrigstesgewicht = new OleDbParameter("@Niedrigstesgewicht", Utils.Converter.ToStringOrDBNull(item.Niedrigstesgewicht));
            OleDbParameter Hoechstesgewicht = new OleDbParameter("@Hoechstesgewicht", Utils.Converter.ToStringOrDBNull(item.Hoechstesgewicht));
            OleDbParameter Wohlfuehlgewicht = new OleDbParameter("@Wohlfuehlgewicht", Utils.Converter.ToStringOrDBNull(item.Wohlfuehlgewicht));
            OleDbParameter Gewichtlaenger1 = new OleDbParameter("@Gewichtlaenger1", Utils.Converter.ToStringOrDBNull(item.Gewichtlaenger1));
            OleDbParameter Gewichtlaenger2 = new OleDbParameter("@Gewichtlaenger2", Utils.Converter.ToStringOrDBNull(item.Gewichtlaenger2));
            OleDbParameter Gewichtlaenger3 = new OleDbParameter("@Gewichtlaenger3", Utils.Converter.ToStringOrDBNull(item.Gewichtlaenger3));
            OleDbParameter Diaeten = new OleDbParameter("@Diaeten", item.Diaeten);
            OleDbParameter Diaetenwelche1 = new OleDbParameter("@Diaetenwelche1", item.Diaetenwelche1);
            OleDbParameter Diaetenwelche2 = new OleDbParameter("@Diaetenwelche2", item.Diaetenwelche2);
            OleDbParameter Diaetenwelche3 = new OleDbParameter("@Diaetenwelche3", item.Diaetenwelche3);
            OleDbParameter Diaetengewichthalten1 = new OleDbParameter("@Diaetengewichthalten1", Utils.Converter.ToStringOrDBNull(item.Diaetengewichthalten1));
            OleDbParameter Diaetengewichthalten2 = new OleDbParameter("@Diaetengewichthalten2", Utils.Converter.ToStringOrDBNull(item.Diaetengewichthalten2));
            OleDbParameter Diaetengewichthalten3 = new OleDbParameter("@Diaetengewichthalten3", Utils.Converter.ToStringOrDBNull(item.Diaetengewichthalten3));
            OleDbParameter Beruf = new OleDbParameter("@Beruf", Utils.Converter.ToStringOrDBNull(item.Beruf));
            OleDbParameter Arbeitszeitvormittags = new OleDbParameter("@Arbeitszeitvormittags", item.Arbeitszeitvormittags);
            OleDbParameter Arbeitszeitabends = new OleDbParameter("@Arbeitszeitabends", item.Arbeitszeitabends);
            OleDbParameter Arbeitszeitschicht = new OleDbParameter("@Arbeitszeitschicht", item.Arbeitszeitschicht);
            OleDbParameter Arbeitszeitaussendienst = new OleDbParameter("@Arbeitszeitaussendienst", item.Arbeitszeitaussendienst);
            OleDbParameter Mahlzeitwichtigmorgens = new OleDbParameter("@Mahlzeitwichtigmorgens", item.Mahlzeitwichtigmorgens);
            OleDbParameter Mahlzeitwichtigmittags = new OleDbParameter("@Mahlzeitwichtigmittags", item.Mahlzeitwichtigmittags);
            OleDbParameter Mahlzeitwichtigabends = new OleDbParameter("@Mahlzeitwichtigabends", item.Mahlzeitwichtigabends);
            OleDbParameter Trinkenprotag1 = new OleDbParameter("@Trinkenprotag1", item.Trinkenprotag1);
            OleDbParameter Trinkenprotag2 = new OleDbParameter("@Trinkenprotag2", item.Trinkenprotag2);
            OleDbParameter Trinkenprotag3 = new OleDbParameter("@Trinkenprotag3", item.Trinkenprotag3);
            OleDbParameter Trinkenkaffee1 = new OleDbParameter("@Trinkenkaffee1", item.Trinkenkaffee1);
            OleDbParameter Trinkenkaffee2 = new OleDbParameter("@Trinkenkaffee2", item.Trinkenkaffee2);
            OleDbParameter Trinkenalkohol1 = new OleDbParameter("@Trinkenalkohol1", Utils.Converter.ToStringOrDBNull(item.Trinkenalkohol1));
            OleDbParameter Trinkenalkohol2 = new OleDbParameter("@Trinkenalkohol2", Utils.Converter.ToStringOrDBNull(item.Trinkenalkohol2));
            OleDbParameter Trinkenalkohol3 = new OleDbParameter("@Trinkenalkohol3", Utils.Converter.ToStringOrDBNull(item.Trinkenalkohol3));
            OleDbParameter Trinkenalkoholprotag = new OleDbParameter("@Trinkenalkoholprotag", item.Trinkenalkoholprotag);
            OleDbParameter Trinkenalkoholprowoche = new OleDbParameter("@Trinkenalkoholprowoche", item.Trinkenalkoholprowoche);
            OleDbParameter Rauchen = new OleDbParameter("@Rauchen", item.Rauchen);
            OleDbParameter Rauchenprotag = new OleDbParameter("@Rauchenprotag", Utils.Converter.ToStringOrDBNull(item.Rauchenprotag));
            OleDbParameter Bemerkungen = new OleDbParameter("@Bemerkungen", Utils.Converter.ToStringOrDBNull(item.Bemerkungen));
            OleDbParameter Essenzwischendurch = new OleDbParameter("@Essenzwischendurch", item.Essenzwischendurch);
            OleDbParameter Naschen = new OleDbParameter("@Naschen", item.Naschen);
            OleDbParameter Essenalsbelohnung = new OleDbParameter("@Essenalsbelohnung", item.Essenalsbelohnung);
            OleDbParameter Essenalsbelohnungsuess = new OleDbParameter("@Essenalsbelohnungsuess", item.Essenalsbelohnungsuess);
            OleDbParameter Essenalsbelohnungsalzig = new OleDbParameter("@Essenalsbelohnungsalzig", item.Essenalsbelohnungsalzig);
            OleDbParameter Essenaufhoeren = new OleDbParameter("@Essenaufhoeren", item.Essenaufhoeren);
            OleDbParameter Essenachdenken = new OleDbParameter("@Essenachdenken", item.Essenachdenken);
            OleDbParameter Essenzaehlenkalorien = new OleDbParameter("@Essenzaehlenkalorien", item.Essenzaehlenkalorien);
            OleDbParameter Essenprotag = new OleDbParameter("@Essenprotag", item.Essenprotag);
            OleDbParameter Leistungsdruck = new OleDbParameter("@Leistungsdruck", item.Leistungsdruck);
            OleDbParameter Bewegung = new OleDbParameter("@Bewegung", item.Bewegung);
            OleDbParameter Sportart_0 = new OleDbParameter("@Sportart_0", item.Sportart_0);
            OleDbParameter Sportart_1 = new OleDbParameter("@Sportart_1", item.Sportart_1);
            OleDbParameter Sportart_2 = new OleDbParameter("@Sportart_2", item.Sportart_2);
            OleDbParameter Sportart_3 = new OleDbParameter("@Sportart_3", item.Sportart_3);
            OleDbParameter Sportart_4 = new OleDbParameter("@Sportart_4", item.Sportart_4);
            OleDbParameter Sportart_5 = new OleDbParameter("@Sportart_5", item.Sportart_5);
            OleDbParameter Sportart_6 = new OleDbParameter("@Sportart_6", item.Sportart_6);
            // Only this last sport entry is converted like a text field; the earlier sport entries
            // pass their values unchanged.
            OleDbParameter Sportart_7 = new OleDbParameter("@Sportart_7", Utils.Converter.ToStringOrDBNull(item.Sportart_7));
            OleDbParameter Sportart_1_anz = new OleDbParameter("@Sportart_1_anz", item.Sportart_1_anz);
            OleDbParameter Sportart_2_anz = new OleDbParameter("@Sportart_2_anz", item.Sportart_2_anz);
            OleDbParameter Sportart_3_anz = new OleDbParameter("@Sportart_3_anz", item.Sportart_3_anz);
            OleDbParameter Sportart_4_anz = new OleDbParameter("@Sportart_4_anz", item.Sportart_4_anz);
            OleDbParameter Sportart_5_anz = new OleDbParameter("@Sportart_5_anz", item.Sportart_5_anz);
            OleDbParameter Sportart_6_anz = new OleDbParameter("@Sportart_6_anz", item.Sportart_6_anz);
            OleDbParameter Sportart_7_anz = new OleDbParameter("@Sportart_7_anz", item.Sportart_7_anz);
            OleDbParameter Sportfrueher = new OleDbParameter("@Sportfrueher", item.Sportfrueher);
            OleDbParameter Sportfrueherwelche = new OleDbParameter("@Sportfrueherwelche", Utils.Converter.ToStringOrDBNull(item.Sportfrueherwelche));
            OleDbParameter Diabetes1 = new OleDbParameter("@Diabetes1", item.Diabetes1);
            OleDbParameter Diabetes2 = new OleDbParameter("@Diabetes2", item.Diabetes2);
            OleDbParameter Diabetes3 = new OleDbParameter("@Diabetes3", item.Diabetes3);
            OleDbParameter Diabetes_medikamentation = new OleDbParameter("@Diabetes_medikamentation", item.Diabetes_medikamentation);
            OleDbParameter Herz = new OleDbParameter("@Herz", item.Herz);
            OleDbParameter Herz_medikamentation = new OleDbParameter("@Herz_medikamentation", item.Herz_medikamentation);
            OleDbParameter Herzinfarktfamilie = new OleDbParameter("@Herzinfarktfamilie", item.Herzinfarktfamilie);
            OleDbParameter Nieren = new OleDbParameter("@Nieren", item.Nieren);
            OleDbParameter Harnsauere = new OleDbParameter("@Harnsauere", item.Harnsauere);
            OleDbParameter Schilddruese = new OleDbParameter("@Schilddruese", item.Schilddruese);
            OleDbParameter Schilddruese_tyroxin = new OleDbParameter("@Schilddruese_tyroxin", Utils.Converter.ToStringOrDBNull(item.Schilddruese_tyroxin));
            OleDbParameter Schilddruese_tsh = new OleDbParameter("@Schilddruese_tsh", Utils.Converter.ToStringOrDBNull(item.Schilddruese_tsh));
            OleDbParameter Rheuma = new OleDbParameter("@Rheuma", item.Rheuma);
            OleDbParameter Rheuma_medikamente = new OleDbParameter("@Rheuma_medikamente", Utils.Converter.ToStringOrDBNull(item.Rheuma_medikamente));
            OleDbParameter Darm_1 = new OleDbParameter("@Darm_1", item.Darm_1);
            OleDbParameter Darm_2 = new OleDbParameter("@Darm_2", item.Darm_2);
            OleDbParameter Darm_3 = new OleDbParameter("@Darm_3", item.Darm_3);
            OleDbParameter Psychosomatische_1 = new OleDbParameter("@Psychosomatische_1", item.Psychosomatische_1);
            OleDbParameter Psychosomatische_2 = new OleDbParameter("@Psychosomatische_2", item.Psychosomatische_2);
            OleDbParameter Psychosomatische_3 = new OleDbParameter("@Psychosomatische_3", item.Psychosomatische_3);
            OleDbParameter Psychosomatische_medikamente = new OleDbParameter("@Psychosomatische_medikamente", Utils.Converter.ToStringOrDBNull(item.Psychosomatische_medikamente));
            OleDbParameter Allergien_1 = new OleDbParameter("@Allergien_1", item.Allergien_1);
            OleDbParameter Allergien_2 = new OleDbParameter("@Allergien_2", item.Allergien_2);
            OleDbParameter Allergien_3 = new OleDbParameter("@Allergien_3", item.Allergien_3);
            OleDbParameter Allergien_4 = new OleDbParameter("@Allergien_4", Utils.Converter.ToStringOrDBNull(item.Allergien_4));
            OleDbParameter Hormonbehandlung_1 = new OleDbParameter("@Hormonbehandlung_1", item.Hormonbehandlung_1);
            OleDbParameter Hormonbehandlung_2 = new OleDbParameter("@Hormonbehandlung_2", item.Hormonbehandlung_2);
            OleDbParameter Hormonbehandlung_3 = new OleDbParameter("@Hormonbehandlung_3", Utils.Converter.ToStringOrDBNull(item.Hormonbehandlung_3));
            OleDbParameter Einnahmevon = new OleDbParameter("@Einnahmevon", Utils.Converter.ToStringOrDBNull(item.Einnahmevon));
            // The array order is what binds each value to its column. It starts with the patient
            // and created_at and ends with the key, mirroring the INSERT column list and the
            // UPDATE's SET list followed by its WHERE. The names given to the parameters above
            // differ from the SQL placeholders, but that has no effect under positional binding.
            return new OleDbParameter[] { Patient_FK, Created_at, Uebergewichtseit, Nachkinder, Nachmenopause, Nachunfall, Entbindungvor, Schwanger, Stillend, Blutspender, Uebergewichtvater, Uebergewichtmutter, Uebergewichtgeschwister, Uebergewichtpartner, Uebergewichtkinder, Niedrigstesgewicht, Hoechstesgewicht, Wohlfuehlgewicht, Gewichtlaenger1, Gewichtlaenger2, Gewichtlaenger3, Diaeten, Diaetenwelche1, Diaetenwelche2, Diaetenwelche3, Diaetengewichthalten1, Diaetengewichthalten2, Diaetengewichthalten3, Beruf, Arbeitszeitvormittags, Arbeitszeitabends, Arbeitszeitschicht, Arbeitszeitaussendienst, Mahlzeitwichtigmorgens, Mahlzeitwichtigmittags, Mahlzeitwichtigabends, Trinkenprotag1, Trinkenprotag2, Trinkenprotag3, Trinkenkaffee1, Trinkenkaffee2, Trinkenalkohol1, Trinkenalkohol2, Trinkenalkohol3, Trinkenalkoholprotag, Trinkenalkoholprowoche, Rauchen, Rauchenprotag, Bemerkungen, Essenzwischendurch, Naschen, Essenalsbelohnung, Essenalsbelohnungsuess, Essenalsbelohnungsalzig, Essenaufhoeren, Essenachdenken, Essenzaehlenkalorien, Essenprotag, Leistungsdruck, Bewegung, Sportart_0, Sportart_1, Sportart_2, Sportart_3, Sportart_4, Sportart_5, Sportart_6, Sportart_7, Sportart_1_anz, Sportart_2_anz, Sportart_3_anz, Sportart_4_anz, Sportart_5_anz, Sportart_6_anz, Sportart_7_anz, Sportfrueher, Sportfrueherwelche, Diabetes1, Diabetes2, Diabetes3, Diabetes_medikamentation, Herz, Herz_medikamentation, Herzinfarktfamilie, Nieren, Harnsauere, Schilddruese, Schilddruese_tyroxin, Schilddruese_tsh, Rheuma, Rheuma_medikamente, Darm_1, Darm_2, Darm_3, Psychosomatische_1, Psychosomatische_2, Psychosomatische_3, Psychosomatische_medikamente, Allergien_1, Allergien_2, Allergien_3, Allergien_4, Hormonbehandlung_1, Hormonbehandlung_2, Hormonbehandlung_3, Einnahmevon, Anamnese_key
                                            };
        }
        #endregion
    }
}
