using System;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Controls;
using BelvaLor.Forms;
using BelvaLor.Forms.Issuer;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using TALManager;

namespace BelvaLor
{
	/// <summary>
	/// The main window: the patient tree beside the selected patient's data, and the menu of the
	/// program's forms.
	/// </summary>
	public class MForm : BaseForm
	{
		private readonly TreeControlSync _tree = new TreeControlSync { Dock = DockStyle.Fill, ShowPatients = true };
		private readonly PatientDetails _details;
		private readonly MenuStrip _menu = new MenuStrip();
		private readonly ToolStripMenuItem _menuFile = new ToolStripMenuItem();
		private readonly ToolStripMenuItem _menuNewPatient = new ToolStripMenuItem();
		private readonly ToolStripMenuItem _menuNewCategory = new ToolStripMenuItem();
		private readonly ToolStripMenuItem _menuExit = new ToolStripMenuItem();
		private readonly ToolStripMenuItem _menuExtras = new ToolStripMenuItem();
		private readonly ToolStripMenuItem _menuBirthdays = new ToolStripMenuItem();
		private readonly ToolStripMenuItem _menuUsers = new ToolStripMenuItem();

		public MForm(CTALManager talm) : base(talm)
		{
			Setting settings = SettingsControler.Instance.Settings;
			Text = "BelvaLorosition V" + Application.ProductVersion;
			StartPosition = FormStartPosition.Manual;
			SetBounds(settings.X, settings.Y, settings.Width, settings.Height);

			_details = new PatientDetails(talm) { Dock = DockStyle.Fill };
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
			Load += (sender, e) => split.SplitterDistance = 260;
			split.Panel1.Controls.Add(_tree);
			split.Panel2.Controls.Add(_details);
			_menuFile.DropDownItems.AddRange(new ToolStripItem[] { _menuNewPatient, _menuNewCategory, _menuExit });
			_menuExtras.DropDownItems.AddRange(new ToolStripItem[] { _menuBirthdays, _menuUsers });
			_menu.Items.AddRange(new ToolStripItem[] { _menuFile, _menuExtras });
			Controls.Add(split);
			Controls.Add(_menu);
			MainMenuStrip = _menu;

			_tree.AfterSelect += (sender, e) => showPatient(e.Node as PatientNode);
			_details.SelectTreeEvent += (sender, e) => reloadTree(((PatientInfo)sender).GRUPPE_ID);
			_details.ToggleTreeEvent += (sender, e) => split.Panel1Collapsed = !split.Panel1Collapsed;
			_menuNewPatient.Click += (sender, e) => newPatient();
			_menuNewCategory.Click += (sender, e) => newCategory();
			_menuExit.Click += (sender, e) => Close();
			_menuBirthdays.Click += (sender, e) => showDialog(new BirthdayReminder(_talm));
			// The birthdays of the coming days are shown at the start, where the user asked for it;
			// the reminder closes itself when there are none.
			Shown += (sender, e) => { if (settings.RemindBirthdays) showDialog(new BirthdayReminder(_talm) { IsAutomaticCall = true }); };
			_menuUsers.Click += (sender, e) => showDialog(new IssuerManagerForm(_talm));
		}

		public override void Translate()
		{
			_menuFile.Text = getText("Datei");
			_menuNewPatient.Text = getText("NeuerPatient");
			_menuNewCategory.Text = getText("NeueKategorie");
			_menuExit.Text = getText("Beenden");
			_menuExtras.Text = getText("Extras");
			_menuBirthdays.Text = getText("Geburtstage");
			_menuUsers.Text = getText("Benutzer");
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			base.OnLoad(sender, e);
			_tree.Init(getText("Papierkorb"));
		}

		private void showPatient(PatientNode node)
		{
			if (node != null)
				_details.LoadPatient(node.PatientInfo, BusinessLogic.CategoryManager.Get(node.PatientInfo.GRUPPE_ID));
		}

		/// <summary>
		/// A new patient in the category selected in the tree (or the category of the selected
		/// patient).
		/// </summary>
		private void newPatient()
		{
			TreeNode node = _tree.SelectedNode;
			Guid category = node is CategoryNode categoryNode ? categoryNode.CategoryInfo.Category_PK
				: node is PatientNode patientNode ? patientNode.PatientInfo.GRUPPE_ID : CategoryHelper.GetGuid(CategoryType.Patientlist);
			_details.NewPatient(BusinessLogic.CategoryManager.Get(category));
		}

		/// <summary>
		/// A new category below the root, or below the category selected in the tree.
		/// </summary>
		private void newCategory()
		{
			using (NewCategoryForm form = new NewCategoryForm(_talm, false))
			{
				if (DialogResult.OK != form.ShowDialog(this) || 0 == form.uiInputBox.Text.Trim().Length)
					return;
				Guid parent = !form.AsMainCategory && _tree.SelectedNode is CategoryNode node
					? node.CategoryInfo.Category_PK : CategoryHelper.GetGuid(CategoryType.Patientlist);
				Guid category = Guid.NewGuid();
				BusinessLogic.CategoryManager.Create(new CategoryInfo(form.uiInputBox.Text.Trim(), string.Empty, category, parent, false));
				reloadTree(category);
			}
		}

		private void reloadTree(Guid categoryId)
		{
			_tree.Init(getText("Papierkorb"));
			_tree.SelectCategoryById(categoryId);
		}

		private void showDialog(Form form)
		{
			using (form)
				form.ShowDialog(this);
		}
	}
}
