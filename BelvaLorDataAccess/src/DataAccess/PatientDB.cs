namespace BelvaLor.DataAccess {
    using BelvaLor.Core;
    using BelvaLor.Core.Logging;

    using BelvaLor.Info;
    using System;
    using System.Data;
    using System.Data.OleDb;

    public class PatientDB {
        #region Init

        /// <summary>
        /// Created on first access to Instance. The public constructor still allows further
        /// instances.
        /// </summary>
        private static PatientDB _instance;
        public static PatientDB Instance {
            get {
                if (_instance == null) {
                    _instance = new PatientDB();
                }

                return _instance;
            }
        }

        public PatientDB() {
        }

        #endregion Init

        #region Alte Database Methoden - TEMP -

        /// <summary>
        /// Holt die Geburtstage.
        /// </summary>
        /// <returns>Die Geburtstage.</returns>
        public DataTable GetBirthdays() {
            // Only patients that are not deleted and have noprogresscontrol = 0.
            using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT patient_pk, geb_datum FROM {0} WHERE deleted=0 AND noprogresscontrol=0", TableTypes.Patient))) {
                return OleDbStaticHelper.GetInstance().GetData(cmd);
            }
        }

        /// <summary>
        /// Returns all patients with <c>date of measure</c> in a given date range.
        /// </summary>
        /// <param name="from">The first date in the range.</param>
        /// <param name="to">The last date in the range.</param>
        /// <returns>A <c>datatable</c> containing the patients' PK's and <c>date of measure</c>.
        /// <para>If no pateints match the given predicate and empty datatable will be returned.</para>
        /// </returns>
        public DataTable GetPatientsWithMeasure(DateTime from, DateTime to) {
            // Both bounds are inclusive and cut to midnight. With to at 17:00, the bound is 00:00
            // of that day, so a last_inv later on that day is included only if it carries no time
            // part.
            using (OleDbCommand cmd = new OleDbCommand("SELECT PATIENT_pk, last_inv FROM Patient WHERE DELETED=0 AND last_inv>=@fromDate AND last_inv<=@toDate AND noprogresscontrol = 0")) {
                OleDbParameter p = new OleDbParameter("@fromDate", OleDbType.Date);
                p.Value = from.Date;
                cmd.Parameters.Add(p);

                p = new OleDbParameter("@toDate", OleDbType.Date);
                p.Value = to.Date;
                cmd.Parameters.Add(p);

                return OleDbStaticHelper.GetInstance().GetData(cmd);
            }
        }
        #endregion Alte Database Methoden - TEMP -
    }
}
