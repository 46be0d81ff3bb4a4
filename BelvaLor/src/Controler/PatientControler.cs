using System.Linq;
using BelvaLor.DataAccess;
using BelvaLor.Helpers;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Controler
{
	/// <summary>
	/// Moves patients between categories.
	/// </summary>
	public class PatientControler
	{
		private readonly CTALManager _talm;

		public PatientControler(CTALManager talm)
		{
			_talm = talm;
		}

		/// <summary>
		/// Stores the patients in the category; false, with a message, when that fails. The
		/// patients in memory keep their category.
		/// </summary>
		public bool Move(PatientsCollection patients, CategoryInfo category)
		{
			System.Guid[] ids = patients.Cast<PatientInfo>().Select(p => p.PATIENT_ID).ToArray();
			if (0 > new PatientDataProvider().UpdateCategory(ids, category.Category_PK))
			{
				FormHelper.ShowError(BaseForms.BaseForm.GetText(_talm, "PatientControler.MoveFailed"));
				return false;
			}
			return true;
		}
	}
}
