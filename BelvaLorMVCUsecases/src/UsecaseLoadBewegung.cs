/*
 * Each run adds a new ucBewegung that fills the given parent; no reference to it is kept.
 */
using System.Windows.Forms;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadBewegung : Usecase
	{
		private readonly Control _parent;

		public UsecaseLoadBewegung(Control parent)
		{
			_parent = parent;
		}

		protected override void InternalExecute()
		{
			ucBewegung bewegung = new ucBewegung();
			bewegung.Dock = DockStyle.Fill;
			bewegung.Parent = _parent;
			_parent.Controls.Add(bewegung);
		}
	}
}
