/*
 * Hosts a ucSegmentalEdema that fills the parent and is built with the translation manager.
 * Patient loading and clearing go to the most recently created instance.
 */
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.MVC.Usecases.Segmental;
using TALManager;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadSegmentalEdema : Usecase
	{
		private readonly Control _parent;
		private ucSegmentalEdema _ucSegmentalEdema;
		private readonly CTALManager _talm;

		public UsecaseLoadSegmentalEdema(Control parent, CTALManager talm)
		{
			_talm = talm;
			_parent = parent;
		}

		/// <summary>
		/// The object initializer sets Dock and Parent before the explicit Controls.Add.
		/// </summary>
		protected override void InternalExecute()
		{
			_ucSegmentalEdema = new ucSegmentalEdema(_talm) { Dock = DockStyle.Fill, Parent = _parent };
			_parent.Controls.Add(_ucSegmentalEdema);
		}

		public void LoadPatient(PatientInfo patientInfo, MeasureInfo measureInfo)
		{
			_ucSegmentalEdema.LoadPatient(patientInfo, measureInfo);
		}

		public void Clear()
		{
			_ucSegmentalEdema.Clear();
		}
	}
}
