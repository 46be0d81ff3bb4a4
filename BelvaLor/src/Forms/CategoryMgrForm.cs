/*
 * Moves a single patient into a chosen category. On Load it lists every category, and the Move
 * button passes the patient and the selected category to PatientControler.Move. Patient must be
 * set before the form is shown; if it is null, the form closes during load. On success the
 * patient's GRUPPE_ID is updated in place and the dialog returns OK, while the Close button's
 * DialogResult is Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler;
using BelvaLor.Info;

namespace BelvaLor.Forms
{
	public class CategoryMgrForm : BaseForm
	{
		private System.Windows.Forms.Button uiClose;
		private System.Windows.Forms.ColumnHeader uiColName;
		private System.Windows.Forms.ColumnHeader uiColFirstname;
		private System.Windows.Forms.ListView viewCategories;
		private Container components = null;
		private System.Windows.Forms.Label uiPatientData;
		private System.Windows.Forms.Button uiMoveto;
		/// <summary>
		/// Set by the caller through Patient before showing the form; loadCategories and
		/// movePatientToCategory read it.
		/// </summary>
		private PatientInfo _patient;

		public PatientInfo Patient
		{
			get { return this._patient; }
			set { this._patient = value; }
		}

		public CategoryMgrForm(TALManager.CTALManager talm) :  base(talm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{ 
			this.uiClose = new System.Windows.Forms.Button();
			this.viewCategories = new System.Windows.Forms.ListView();
			this.uiColName = new System.Windows.Forms.ColumnHeader();
			this.uiColFirstname = new System.Windows.Forms.ColumnHeader();
			this.uiPatientData = new System.Windows.Forms.Label();
			this.uiMoveto = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// uiClose
			// 
			this.uiClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.uiClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.uiClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiClose.Location = new System.Drawing.Point(536, 264);
			this.uiClose.Name = "uiClose";
			this.uiClose.TabIndex = 0;
			this.uiClose.Text = "Close";
			this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
			// 
			// viewCategories
			// 
			this.viewCategories.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.viewCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.uiColName,
				this.uiColFirstname});
			this.viewCategories.FullRowSelect = true;
			this.viewCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.viewCategories.HideSelection = false;
			this.viewCategories.Location = new System.Drawing.Point(8, 40);
			this.viewCategories.MultiSelect = false;
			this.viewCategories.Name = "viewCategories";
			this.viewCategories.Size = new System.Drawing.Size(604, 216);
			this.viewCategories.TabIndex = 4;
			this.viewCategories.View = System.Windows.Forms.View.Details;
			// 
			// uiColName
			// 
			this.uiColName.Text = "[Name]";
			this.uiColName.Width = 150;
			// 
			// uiColFirstname
			// 
			this.uiColFirstname.Text = "Desc";
			this.uiColFirstname.Width = 400;
			// 
			// uiPatientData
			// 
			this.uiPatientData.Location = new System.Drawing.Point(8, 8);
			this.uiPatientData.Name = "uiPatientData";
			this.uiPatientData.Size = new System.Drawing.Size(600, 23);
			this.uiPatientData.TabIndex = 5;
			this.uiPatientData.Text = "Patientdata";
			// 
			// uiMoveto
			// 
			this.uiMoveto.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.uiMoveto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiMoveto.Location = new System.Drawing.Point(208, 264);
			this.uiMoveto.Name = "uiMoveto";
			this.uiMoveto.Size = new System.Drawing.Size(184, 23);
			this.uiMoveto.TabIndex = 6;
			this.uiMoveto.Text = "Move";
			this.uiMoveto.Click += new System.EventHandler(this.uiMoveto_Click);
			// 
			// CategoryMgrForm
			// 
			this.AcceptButton = this.uiClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 299);
			this.ControlBox = false;
			this.Controls.Add(this.uiMoveto);
			this.Controls.Add(this.uiPatientData);
			this.Controls.Add(this.viewCategories);
			this.Controls.Add(this.uiClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CategoryMgrForm";
			this.ShowInTaskbar = false;
			this.Text = "CategoryMgrForm";
			this.Load += new System.EventHandler(this.CategoryMgrForm_Load);
			this.ResumeLayout(false);
		
		}
		#endregion

		#region methods
		#region Translation
		public override void Translate()
		{
			base.Translate();
			// Rebuilds the columns with localized headers, replacing those set in
			// InitializeComponent.
			this.initViewCategories();

			this.Text = this.getText("CategoryManager", "Title");
			this.uiMoveto.Text = this.getText("CategoryManager", "Moveto");
			this.uiClose.Text = this.getText("Close");
		}
		#endregion

		#region inits and loads
		private void initViewCategories()
		{		
			Application.DoEvents();
			this.SuspendLayout();		
			this.viewCategories.Columns.Clear();
			this.viewCategories.Columns.Add(this.getText("CategoryManager", "NAME"), 150, HorizontalAlignment.Left);
			this.viewCategories.Columns.Add(this.getText("CategoryManager", "DESC"), 400, HorizontalAlignment.Left);
			this.ResumeLayout();
		}
		private void loadCategories()
		{			
			// Without a patient there is nothing to move, so the form closes before listing
			// anything.
			if (this._patient == null) 
			{
				this.Close();
				return;
			}
			this.uiPatientData.Text = String.Format("{0}, {1} {2}:", this._patient.NAME, this._patient.VORNAME, 
				this.getText("CategoryManager", "MOVE_TO"));
			this.SuspendLayout();
			this.viewCategories.Items.Clear();
			int actCount = 0;
			foreach(CategoryInfo ci in Category.GetCategories()) 
			{
				ListViewItem lv = new ListViewItem(ci.Name); 
				lv.SubItems.Add(ci.Description);				
				lv.BackColor = ++actCount % 2 == 0 ? Color.LemonChiffon : Color.White;
				// The CategoryInfo is kept in Tag so movePatientToCategory can recover it from the
				// selected row.
				lv.Tag = ci; 
				this.viewCategories.Items.Add(lv);
			}
			this.ResumeLayout();
		}
		#endregion

		private void movePatientToCategory()
		{
			PatientControler pc = new PatientControler(_talm);
			// With no selection the click does nothing and the form stays open.
			if (this.viewCategories.SelectedItems.Count == 0) return;
			CategoryInfo ci = this.viewCategories.SelectedItems[0].Tag as CategoryInfo;
			if (ci == null) return;
			PatientsCollection pCol = new PatientsCollection();
			// Move takes a collection, so the single patient is wrapped in one.
			pCol.Add(this._patient);
			if (pc.Move(pCol, ci)) 
			{
				// Updated only after Move reports success, so the caller's PatientInfo shows the
				// new category.
				this._patient.GRUPPE_ID = ci.Category_PK;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		#endregion
	#region events
		private void CategoryMgrForm_Load(object sender, System.EventArgs e)
		{
			loadCategories();
		}

		private void uiClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void uiMoveto_Click(object sender, EventArgs e)
		{
			this.movePatientToCategory();
		}
		#endregion
	}
}
