/*
 * Adds a ucTrend that fills the parent and uses the given translation manager. LoadPatient and
 * Clear delegate to it.
 */
using System.Windows.Forms;
using BelvaLor.MVC.Usecases.Trend;
using TALManager;
using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadTrend : Usecase
	{
		private readonly Control _parent;
		private ucTrend _ucTrend;
	    private CTALManager _talm;
	    
        public UsecaseLoadTrend(Control parent, CTALManager talm)
		{
            _talm = talm;
            _parent = parent;
		}

		protected override void InternalExecute()
		{
            _ucTrend = new ucTrend(_talm);
			_ucTrend.Dock = DockStyle.Fill;
			_ucTrend.Parent = _parent;
			_parent.Controls.Add(_ucTrend);
		}

		/// <summary>
		/// This requires a prior InternalExecute. allMeasureSessions is passed through to the trend
		/// control.
		/// </summary>
		public void LoadPatient(PatientInfo patientInfo, MeasureInfo measureInfo, bool allMeasureSessions)
		{
			_ucTrend.LoadPatient(patientInfo, measureInfo, allMeasureSessions);
		}

		public void Clear()
		{
			_ucTrend.Clear();
		}
	}
}
