/*
 * Reads and writes named string settings in the option table through the shared OleDbStaticHelper.
 * A read that finds no row returns the caller's default and, when asked, stores that default
 * through SetSetting, so later reads find the row. SetSetting first looks the name up and then
 * updates or inserts, depending on whether exactly one row matched. The two-argument SetSetting
 * runs its write in a transaction and logs and swallows failures. The three-argument form writes
 * without a transaction and lets errors from the helper reach the caller.
 */
namespace BelvaLor.DataAccess {
    using BelvaLor.Core;
    using BelvaLor.Core.Logging;
    using System;
    using System.Data;
    using System.Data.OleDb;

    public class SettingDB {

        public SettingDB() {
        }

        /// <summary>
        /// Holt eine Einstellung aus der Datenbank.
        /// </summary>
        /// <param name="settingName">Die gewünschte Einstellung.</param>
        /// <param name="defaultValue">Der default Wert falls die entsprechende Einstellung nicht existiert.</param>
        /// <returns>Der gewünschte Wert.</returns>
        public string GetSetting(string settingName, string defaultValue) {
            // Defaults to creating a missing setting. For example, GetSetting("X", "5") with no X
            // row stores X = 5 and returns "5"; the next call reads "5" back from the table.
            return this.GetSetting(settingName, defaultValue, true);
        }

        /// <summary>
        /// Holt eine Einstellung aus der Datenbank.
        /// </summary>
        /// <param name="settingName">Die gewünschte Einstellung.</param>
        /// <param name="defaultValue">Der default Wert falls die entsprechende Einstellung nicht existiert.</param>
        /// <param name="saveIfNotExist">True, wenn die Einstellung, falls nicht vorhanden, angelegt werden soll. Ansonsten false.</param>
        /// <returns>Der gewünschte Wert.</returns>
        public string GetSetting(string settingName, string defaultValue, bool saveIfNotExist) {
            string result = null;
            using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT optionValue FROM {0} WHERE optionName LIKE @optionName", TableTypes.OptionTable.ToString()))) {
                cmd.Parameters.AddWithValue("@optionName", settingName);

                object oResult = null;
                // Separates a missing row from a failed read, since both leave oResult null.
                bool readFailed = false;

                using (OleDbConnection txn = OleDbStaticHelper.GetInstance().GetConnection()) {

                    OleDbTransaction t = txn.BeginTransaction();
                    if (ConnectionState.Open != txn.State) { txn.Open(); }

                    try {
                        oResult = OleDbStaticHelper.GetInstance().ExecuteScalar(t, cmd);
                        t.Commit();
                    }
                    catch (Exception ex) {
                        // Errors are logged and not rethrown. oResult then stays null, so a failed
                        // read returns the default without writing it.
                        readFailed = true;
                        Logger.Instance.Write("Error on transaction GetSetting().", ex);
                    }
                    finally {
                        txn.Close();
                    }
                }
                // With saveIfNotExist false, nothing is written and the default is returned
                // without being stored.
                if (oResult == null) {

                    if (saveIfNotExist && !readFailed) {
                        this.SetSetting(settingName, defaultValue);
                    }
                    result = defaultValue;

                }
                else {
                    result = oResult.ToString();
                }
            }
            return result;

        }
        /// <summary>
        /// Setzt eine Einstellung in die Datenbank.
        /// </summary>
        public void SetSetting(string settingName, string settingValue) {
            using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM {0} WHERE optionName LIKE @optionName", TableTypes.OptionTable.ToString()))) {
                cmd.Parameters.Add("@optionName", settingName);
                // The lookup runs outside the write transaction below, so the choice between
                // update and insert rests on the table state at that moment.
                DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd, true);

                // The same command object is reused for the write, so the lookup parameter must be
                // removed before the new ones are added.
                cmd.Parameters.Clear();

                // Exactly one match means an update. Zero matches, and also two or more, lead to
                // the insert of another row.
                if((data != null) && data.Rows.Count.Equals(1)) {
                    // Vorhandene Einstellung aktualisieren.
                    cmd.CommandText = string.Format("UPDATE {0} SET optionValue = @optionValue WHERE optionName LIKE @optionName", TableTypes.OptionTable.ToString());
                    // Added in the order of the placeholders in the UPDATE text (value, then
                    // name), since OleDb passes parameters by position.
                    cmd.Parameters.Add("@optionValue", settingValue);
                    cmd.Parameters.Add("@optionName", settingName);
                }
                else {
                    // Keine Einstellung vorhanden.
                    cmd.CommandText = string.Format("INSERT INTO {0} (optionName, optionValue) VALUES (@optionName, @optionValue)", TableTypes.OptionTable.ToString());
                    // The order here is name, then value, matching the INSERT column list.
                    cmd.Parameters.Add("@optionName", settingName);
                    cmd.Parameters.Add("@optionValue", settingValue);
                }

                using (OleDbConnection txn = OleDbStaticHelper.GetInstance().GetConnection()) {
                    if (ConnectionState.Open != txn.State) { txn.Open(); }

                    OleDbTransaction t = txn.BeginTransaction();
                    try {
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(t, cmd);
                        t.Commit();
                    }
                    catch (Exception ex) {
                        Logger.Instance.Write("Error on transaction.", ex);
                        try {
                            t.Rollback();
                        }
                        catch (OleDbException) {
                            Logger.Instance.Write("Error on Rollback() transaction.");
                        }
                        // Failures end the method quietly, so a caller of SetSetting cannot tell
                        // whether the value was written.
                        return;
                    }
                    finally {
                        txn.Close();
                    }
                }

            }
        }

        public void SetSetting(String settingName, String settingValue, String description) {
            using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM {0} WHERE optionName LIKE @optionName", TableTypes.OptionTable.ToString()))) {
                cmd.Parameters.Add("@optionName", settingName);
                DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd);

                cmd.Parameters.Clear();

                if ((data != null) && data.Rows.Count.Equals(1)) {
                    // Vorhandene Einstellung aktualisieren.
                    cmd.CommandText = string.Format("UPDATE {0} SET optionValue = @optionValue, description = @description WHERE optionName LIKE @optionName", TableTypes.OptionTable.ToString());
                    // The placeholders in the UPDATE run value, description, name, and the
                    // parameters are added in that same order.
                    cmd.Parameters.Add("@optionValue", settingValue);
                    cmd.Parameters.Add("@description", description);
                    cmd.Parameters.Add("@optionName", settingName);
                    // No transaction or catch wraps this write, so an exception from the helper
                    // propagates to the caller.
                    OleDbStaticHelper.GetInstance().ExecuteNonQuery(cmd);
                }
                else {
                    // Keine Einstellung vorhanden.
                    cmd.CommandText = string.Format("INSERT INTO {0} (optionName, optionValue, description) VALUES (@optionName, @optionValue, @description)", TableTypes.OptionTable.ToString());
                    cmd.Parameters.Add("@optionName", settingName);
                    cmd.Parameters.Add("@optionValue", settingValue);
                    cmd.Parameters.Add("@description", description);
                    OleDbStaticHelper.GetInstance().ExecuteNonQuery(cmd);
                }
            }
        }
    }
}
