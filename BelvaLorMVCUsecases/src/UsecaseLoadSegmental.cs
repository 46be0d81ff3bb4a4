/*
 * Places a ucSegmental, built with the shared translation manager, so that it fills the parent. It
 * then forwards patient loading and clearing to that control.
 */
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.MVC.Usecases.Segmental;
using TALManager;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadSegmental : Usecase
	{
		private readonly Control _parent;
		private ucSegmental _ucSegmental;
	    private CTALManager _talm;
		
        public UsecaseLoadSegmental(Control parent, CTALManager talm)
		{
			_talm = talm;
			_parent = parent;
		}
		
        /// <summary>
        /// This must run before LoadPatient or Clear, which dereference _ucSegmental. Running it
        /// again adds another control and retargets the field.
        /// </summary>
        protected override void InternalExecute()
		{
            _ucSegmental = new ucSegmental(_talm);
			_ucSegmental.Dock = DockStyle.Fill;
			_ucSegmental.Parent = _parent;
			_parent.Controls.Add(_ucSegmental);
		}

        /// <summary>
        /// The body fat limits and the cross-measure flag are passed through unchanged.
        /// </summary>
        public void LoadPatient(PatientInfo patientInfo, MeasureInfo measureInfo, double bodyFmLimitLowPercent, double bodyFmLimitHighPercent, bool showCrossMeasure)
		{
			_ucSegmental.LoadPatient(patientInfo, measureInfo, bodyFmLimitLowPercent, bodyFmLimitHighPercent, showCrossMeasure);
		}

		public void Clear()
		{
			_ucSegmental.Clear();
		}
	}
}
