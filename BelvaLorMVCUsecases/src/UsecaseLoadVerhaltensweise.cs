/*
 * Creates a ucVerhaltensweise filling the given parent; only the parent holds it, and each
 * InternalExecute adds another one.
 */
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.Exchange;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadVerhaltensweise : Usecase
	{
		private readonly Control _parent;

		public UsecaseLoadVerhaltensweise(Control parent)
		{
			_parent = parent;
		}


		protected override void InternalExecute()
		{
			ucVerhaltensweise ucVerhaltensweise = new ucVerhaltensweise();
			ucVerhaltensweise.Dock = DockStyle.Fill;
			ucVerhaltensweise.Parent = _parent;
			_parent.Controls.Add(ucVerhaltensweise);
		}
	}
}
