/*
 * Creates a ucVerhaltenErnaehrung, docks it to fill the given parent and adds it there; no
 * reference is kept, so nothing else can be called on it later.
 */
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.Exchange;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.MVC.Usecases
{
	public class UsecaseLoadVerhaltenErnaehrung : Usecase
	{
		private readonly Control _parent;

		public UsecaseLoadVerhaltenErnaehrung(Control parent)
		{
			_parent = parent;
		}


		protected override void InternalExecute()
		{
			ucVerhaltenErnaehrung ucVerhaltenErnaehrung = new ucVerhaltenErnaehrung();
			ucVerhaltenErnaehrung.Dock = DockStyle.Fill;
			ucVerhaltenErnaehrung.Parent = _parent;
			_parent.Controls.Add(ucVerhaltenErnaehrung);
		}
	}
}
