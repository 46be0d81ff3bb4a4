/*
 * Inserts one risk-check record per call, built from an AdipositasRisikoCheckInfo. Create hands
 * the item to the private create method. That method opens a connection from the shared
 * OleDbStaticHelper, assigns a key when the item has none, binds the values from
 * GetParametersByEntity to the fixed INSERT text and commits. Failures are logged and rolled back
 * instead of thrown, so callers learn of them only through a return value of -1.
 */
namespace BelvaLor.DataAccess {
	using System.Data.OleDb;
	using BelvaLor.Core;

	using BelvaLor.Info;
	using BelvaLor.Utils;

	/// <summary>
	/// Provides the data to risk check entities.
	/// </summary>
	public class AdipositasRisikoCheckDataProvider {
		
		/// <summary>
		/// Initializes a new instance of the AdipositasRisikoCheckDataProvider class.
		/// </summary>
		public AdipositasRisikoCheckDataProvider() {
			
		}

		/// <summary>
		/// Returns the stored key, or -1 if the insert affected no rows or threw.
		/// </summary>
		public int Create(AdipositasRisikoCheckInfo item) {
			return create(item);
		}

		#region SQL Statements

		/// <summary>
		/// Fourteen columns and fourteen placeholders; GetParametersByEntity must supply its values
		/// in exactly this order.
		/// </summary>
		private static readonly string insertRiskCheckCommandText = "INSERT INTO AdipositasRisikoCheck (" + 
					"  patient_fkey, question2, question3, question4, question5, question6, question7, question8, question9, question10, question11, question12, question13, riskCheck_key" +
					" ) VALUES (" + 
					"  @patient_fkey, @question2, @question3, @question4, @question5, @question6, @question7, @question8, @question9, @question10, @question11, @question12, @question13, @riskCheck_key" +
					" )";
		#endregion

		
		#region Private methods

		private int create(AdipositasRisikoCheckInfo item) {

			int result = -1;

			//insert item
			using (OleDbConnection txn = OleDbStaticHelper.GetInstance().GetConnection()) {
				OleDbTransaction t = txn.BeginTransaction();
				if (System.Data.ConnectionState.Open != txn.State) { txn.Open(); }
				try {
					
					int rowsAffected = 0;
					
					// A key of 0 counts as unassigned. The new key is drawn inside the same
					// transaction and written back into the item, where it stays even if the
					// insert later rolls back.
					if (0 == item.RiskCheck_key) {
						item.RiskCheck_key = Helper.GetNextKey(t, TableTypes.Messung);
					}

					using (OleDbCommand cmd = new OleDbCommand(insertRiskCheckCommandText)) {

						rowsAffected += OleDbStaticHelper.GetInstance().ExecuteNonQuery(t, cmd, this.GetParametersByEntity(item));

						if (0 < rowsAffected) {	//On Success set the PK
							result = item.RiskCheck_key;
						}
					}
					t.Commit();
				} catch (System.Exception ex) {
					// The exception is logged and not rethrown, so result keeps its value of -1.
					Core.Logging.Logger.Instance.Write("Error on transaction: create(riskcheck).", ex);
					try {
						t.Rollback();
					} catch (OleDbException) {
						Core.Logging.Logger.Instance.Write("Error on Rollback() transaction.");
					}
				} finally {
					txn.Close();
				}
			}

			return result;

		}

		/// <summary>
		/// OleDb binds these by position, not by name, so the array order decides which column gets
		/// which value, not the parameter names. An override must keep the order of the INSERT
		/// column list, ending with the key.
		/// </summary>
		protected virtual OleDbParameter[] GetParametersByEntity(AdipositasRisikoCheckInfo item) {
			
			OleDbParameter _RiskCheck_key = new OleDbParameter("@riskCheck_key", Converter.ToInt32(item.RiskCheck_key));
			OleDbParameter _Patient_fkey = new OleDbParameter("@patient_fkey", Converter.ToInt32(item.Patient_fkey));

			OleDbParameter _Question2 = new OleDbParameter("@question2", Converter.ToInt32(item.Question2));
			OleDbParameter _Question3 = new OleDbParameter("@question3", Converter.ToInt32(item.Question3));
			OleDbParameter _Question4 = new OleDbParameter("@question4", Converter.ToInt32(item.Question4));
			OleDbParameter _Question5 = new OleDbParameter("@question5", Converter.ToInt32(item.Question5));
			OleDbParameter _Question6 = new OleDbParameter("@question6", Converter.ToInt32(item.Question6));
			OleDbParameter _Question7 = new OleDbParameter("@question7", Converter.ToInt32(item.Question7));
			OleDbParameter _Question8 = new OleDbParameter("@question8", Converter.ToInt32(item.Question8));
			OleDbParameter _Question9 = new OleDbParameter("@question9", Converter.ToInt32(item.Question9));
			OleDbParameter _Question10 = new OleDbParameter("@question10", Converter.ToInt32(item.Question10));
			OleDbParameter _Question11 = new OleDbParameter("@question11", Converter.ToInt32(item.Question11));
			OleDbParameter _Question12 = new OleDbParameter("@question12", Converter.ToInt32(item.Question12));
			OleDbParameter _Question14 = new OleDbParameter("@question14", Converter.ToInt32(item.Question13));

			return new OleDbParameter[] {
											_Patient_fkey,
											_Question2,
											_Question3,
											_Question4,
											_Question5,
											_Question6,
											_Question7,
											_Question8,
											_Question9,
											_Question10,
											_Question11,
											_Question12,
											_Question14,
											_RiskCheck_key
										};
		}
		#endregion
	}
}
