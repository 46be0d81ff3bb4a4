/*
 * Creates a ucGewichtsentwicklung filling a given parent and forwards anamnesis data to and from
 * it. InternalExecute must run before LoadAnamneseInfo or CompleteAnamneseInfo, which use the
 * created control.
 */
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.Exchange;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.MVC.Usecases
{
    public class UsecaseLoadGewichtsentwicklung : Usecase
	{
		private readonly Control _parent;
		private AnamneseInfo _anamneseInfo;
		private ucGewichtsentwicklung _ucGewichtsentwicklung;


		public UsecaseLoadGewichtsentwicklung(Control parent)
		{
			_parent = parent;
		}


		protected override void InternalExecute()
		{
			// Each call creates and adds a new control; the field keeps only the latest.
			_ucGewichtsentwicklung = new ucGewichtsentwicklung();
			_ucGewichtsentwicklung.Dock = DockStyle.Fill;
			_ucGewichtsentwicklung.Parent = _parent;
			_parent.Controls.Add(_ucGewichtsentwicklung);
		}

		public void LoadAnamneseInfo(AnamneseInfo anamneseInfo)
		{
			_anamneseInfo = anamneseInfo;
			_ucGewichtsentwicklung.LoadAnamneseInfoIntoForm(anamneseInfo);
		}

		public bool CompleteAnamneseInfo(AnamneseInfo anamneseInfo)
		{
			return _ucGewichtsentwicklung.CompleteAnamneseInfo(anamneseInfo);
		}

	}
}
