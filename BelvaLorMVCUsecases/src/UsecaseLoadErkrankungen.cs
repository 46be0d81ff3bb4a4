/*
 * Adds a ucErkrankungen that fills the parent control and forwards anamnesis loading and
 * completion to it.
 */
using System.Windows.Forms;
using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadErkrankungen : Usecase
	{
		private readonly Control _parent;
		private ucErkrankungen _ucErkrankungen;

		public UsecaseLoadErkrankungen(Control parent )
		{
			_parent = parent;
		}

		protected override void InternalExecute()
		{
			_ucErkrankungen = new ucErkrankungen();
			_ucErkrankungen.Dock = DockStyle.Fill;
			_ucErkrankungen.Parent = _parent;
			_parent.Controls.Add(_ucErkrankungen);
		}

		/// <summary>
		/// This works only after InternalExecute has created the control. Before that the field is
		/// null. Each later run points it at the newest instance.
		/// </summary>
		public void LoadAnamneseInfo(AnamneseInfo anamneseInfo)
		{
		    _ucErkrankungen.LoadAnamneseInfoIntoForm(anamneseInfo);
		}

		public bool CompleteAnamneseInfo(AnamneseInfo anamneseInfo)
		{
		   return _ucErkrankungen.CompleteAnamneseInfo(anamneseInfo);
		}
	}
}
