/*
 * Creates a ucMessparameter inside a given parent, loads a patient into it and re-raises its two
 * print events as this object's own, so callers subscribe here rather than on the control.
 * InternalExecute must run before LoadPatient.
 */
using System;
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.Kernel;
using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadMessparameter : Usecase
	{
		private readonly Control _parent;
		private PatientInfo _patientInfo;
		private ucMessparameter _ucMessparameter;

		public event PrintMetabolicEventHandler OnPrintPreviewMetabolicEvent;
		public event PrintMetabolicEventHandler OnPrintMetabolicEvent;


		public UsecaseLoadMessparameter(Control parent)
		{
			_parent = parent;
		}


		protected override void InternalExecute()
		{
			_ucMessparameter = new ucMessparameter();
			_ucMessparameter.Dock = DockStyle.Fill;
			_ucMessparameter.Parent = _parent;
			_parent.Controls.Add(_ucMessparameter);
			// A second InternalExecute creates a new control with its own subscriptions to these
			// handlers.
			_ucMessparameter.OnPrintPreviewMetabolicEvent += new PrintMetabolicEventHandler(_ucMessparameter_OnPrintPreviewMetabolicEvent);
			_ucMessparameter.OnPrintMetabolicEvent += new PrintMetabolicEventHandler(_ucMessparameter_OnPrintMetabolicEvent);
		}

		public void LoadPatient(PatientInfo patientInfo)
		{
			_patientInfo = patientInfo;
			_ucMessparameter.LoadPatient(_patientInfo);
		}

		private void _ucMessparameter_OnPrintPreviewMetabolicEvent(MetabolicInfo metabolicInfo, EventArgs e)
		{
			// The null test skips raising when nobody subscribed, which would otherwise throw
			// NullReferenceException.
			if (OnPrintPreviewMetabolicEvent != null)
			{
				OnPrintPreviewMetabolicEvent(metabolicInfo, e);
			}
		}

		private void _ucMessparameter_OnPrintMetabolicEvent(MetabolicInfo metabolicInfo, EventArgs e)
		{
			if (OnPrintMetabolicEvent != null)
			{
				OnPrintMetabolicEvent(metabolicInfo, e);
			}
		}
	}
}
