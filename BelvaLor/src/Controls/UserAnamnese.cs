using System;
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.MVC.Usecases;
using TALManager;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The patient screen's page of measured parameters (the laboratory values and blood pressure
	/// of MetabolicForm), shown through UsecaseLoadMessparameter, whose print requests it passes on.
	/// </summary>
	public class UserAnamnese : BaseControl
	{
		private readonly UsecaseLoadMessparameter _usecaseLoadMessparameter;

		public event PrintMetabolicEventHandler OnPrintPreviewMetabolicEvent;

		public event PrintMetabolicEventHandler OnPrintMetabolicEvent;

		public UserAnamnese(CTALManager talm)
		{
			_talm = talm;
			_usecaseLoadMessparameter = new UsecaseLoadMessparameter(this);
			_usecaseLoadMessparameter.Execute();
			_usecaseLoadMessparameter.OnPrintPreviewMetabolicEvent += (info, e) => OnPrintPreviewMetabolicEvent?.Invoke(info, e);
			_usecaseLoadMessparameter.OnPrintMetabolicEvent += (info, e) => OnPrintMetabolicEvent?.Invoke(info, e);
		}

		public void LoadPatient(PatientInfo patientInfo)
		{
			_usecaseLoadMessparameter.LoadPatient(patientInfo);
		}
	}
}
