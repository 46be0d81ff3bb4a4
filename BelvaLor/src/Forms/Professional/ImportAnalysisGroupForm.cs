/*
 * Lets the user pick an XML file, load an AnalysisGroupInfo from it, review and edit its name and
 * description, and import it as a new analysis group. uxOpenFile_Click loads the file, keeps the
 * result in _analysisGroupInfo, flags a name clash and fills the panel. button1_Click copies the
 * edited name and description back onto that object, checks the name again, and creates the group
 * only when the name is free. isGroupNameExisting is used at both steps and manages the error
 * marker on uxName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.Helpers;
using BelvaLor.Info;

namespace BelvaLor.Forms.Professional
{
	/// <summary>
	/// Summary description for ImportAnalysisGroupForm.
	/// </summary>
	public class ImportAnalysisGroupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button uxCancel;
		private System.Windows.Forms.TextBox uxFilename;
		private System.Windows.Forms.Button uxOpenFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox uxName;
		private System.Windows.Forms.TextBox uxMean;
		private System.Windows.Forms.TextBox uxStdDev;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox uxDesc;
		private System.Windows.Forms.Panel uxGroupInfos;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Label uxMarker;
		/// <summary>
		/// The group loaded from the file. It stays null until a load succeeds, and while it is
		/// null the import button only shows a warning.
		/// </summary>
		private AnalysisGroupInfo _analysisGroupInfo;

		public ImportAnalysisGroupForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.uxFilename = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.uxCancel = new System.Windows.Forms.Button();
			this.uxOpenFile = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.uxName = new System.Windows.Forms.TextBox();
			this.uxMean = new System.Windows.Forms.TextBox();
			this.uxStdDev = new System.Windows.Forms.TextBox();
			this.uxDesc = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.uxGroupInfos = new System.Windows.Forms.Panel();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.uxMarker = new System.Windows.Forms.Label();
			this.uxGroupInfos.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Dateipfad";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxFilename
			// 
			this.uxFilename.Location = new System.Drawing.Point(88, 16);
			this.uxFilename.Name = "uxFilename";
			this.uxFilename.Size = new System.Drawing.Size(248, 20);
			this.uxFilename.TabIndex = 1;
			this.uxFilename.Text = "";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(224, 200);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "Importieren";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// uxCancel
			// 
			this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uxCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxCancel.Location = new System.Drawing.Point(304, 200);
			this.uxCancel.Name = "uxCancel";
			this.uxCancel.TabIndex = 3;
			this.uxCancel.Text = "Abbrechen";
			// 
			// uxOpenFile
			// 
			this.uxOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxOpenFile.Location = new System.Drawing.Point(344, 16);
			this.uxOpenFile.Name = "uxOpenFile";
			this.uxOpenFile.Size = new System.Drawing.Size(32, 20);
			this.uxOpenFile.TabIndex = 4;
			this.uxOpenFile.Text = "...";
			this.uxOpenFile.Click += new System.EventHandler(this.uxOpenFile_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "*.xml|*.xml";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 5;
			this.label2.Text = "Name";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "Mean";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 5;
			this.label4.Text = "StdDev";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxName
			// 
			this.uxName.Location = new System.Drawing.Point(88, 8);
			this.uxName.Name = "uxName";
			this.uxName.Size = new System.Drawing.Size(288, 20);
			this.uxName.TabIndex = 1;
			this.uxName.Text = "";
			// 
			// uxMean
			// 
			this.uxMean.Location = new System.Drawing.Point(88, 88);
			this.uxMean.Name = "uxMean";
			this.uxMean.ReadOnly = true;
			this.uxMean.Size = new System.Drawing.Size(288, 20);
			this.uxMean.TabIndex = 6;
			this.uxMean.Text = "";
			// 
			// uxStdDev
			// 
			this.uxStdDev.Location = new System.Drawing.Point(88, 112);
			this.uxStdDev.Name = "uxStdDev";
			this.uxStdDev.ReadOnly = true;
			this.uxStdDev.Size = new System.Drawing.Size(288, 20);
			this.uxStdDev.TabIndex = 7;
			this.uxStdDev.Text = "";
			// 
			// uxDesc
			// 
			this.uxDesc.Location = new System.Drawing.Point(88, 40);
			this.uxDesc.Multiline = true;
			this.uxDesc.Name = "uxDesc";
			this.uxDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.uxDesc.Size = new System.Drawing.Size(288, 40);
			this.uxDesc.TabIndex = 1;
			this.uxDesc.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 20);
			this.label5.TabIndex = 5;
			this.label5.Text = "Beschreibung";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxGroupInfos
			// 
			this.uxGroupInfos.Controls.Add(this.uxMarker);
			this.uxGroupInfos.Controls.Add(this.uxName);
			this.uxGroupInfos.Controls.Add(this.label2);
			this.uxGroupInfos.Controls.Add(this.uxDesc);
			this.uxGroupInfos.Controls.Add(this.label5);
			this.uxGroupInfos.Controls.Add(this.uxStdDev);
			this.uxGroupInfos.Controls.Add(this.label4);
			this.uxGroupInfos.Controls.Add(this.label3);
			this.uxGroupInfos.Controls.Add(this.uxMean);
			this.uxGroupInfos.Enabled = false;
			this.uxGroupInfos.Location = new System.Drawing.Point(0, 48);
			this.uxGroupInfos.Name = "uxGroupInfos";
			this.uxGroupInfos.Size = new System.Drawing.Size(392, 144);
			this.uxGroupInfos.TabIndex = 8;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// uxMarker
			// 
			this.uxMarker.ForeColor = System.Drawing.Color.Red;
			this.uxMarker.Location = new System.Drawing.Point(376, 8);
			this.uxMarker.Name = "uxMarker";
			this.uxMarker.Size = new System.Drawing.Size(8, 23);
			this.uxMarker.TabIndex = 8;
			this.uxMarker.Text = "*";
			this.uxMarker.Visible = false;
			// 
			// ImportAnalysisGroupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(394, 238);
			this.Controls.Add(this.uxGroupInfos);
			this.Controls.Add(this.uxOpenFile);
			this.Controls.Add(this.uxCancel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.uxFilename);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportAnalysisGroupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import von Analysegruppe";
			this.uxGroupInfos.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void loadAnalysisGroupIntoForm(AnalysisGroupInfo group)
		{
			if (group != null)
			{
				uxGroupInfos.Enabled = true;
				uxName.Text = group.Name;
				uxDesc.Text = group.Description;
				// N0 rounds to whole numbers with group separators, so a center of 1234.6 and 7
				// shows as "1,235; 7" under an English culture.
				uxMean.Text = String.Format("{0:N0}; {1:N0}", group.Center.X, group.Center.Y);
				uxStdDev.Text = String.Format("{0:N0}; {1:N0}", group.StdDev.X, group.StdDev.Y);
			}
			else
			{
				uxGroupInfos.Enabled = false;
			}
		}

		/// <summary>
		/// Returns true when the name is taken, either by the manager's group list or by an exact,
		/// case-sensitive match among the category analysis groups.
		/// </summary>
		private bool isGroupNameExisting(string name)
		{
			bool existing = false;
			// Clears any earlier error first, so a name that is now free loses its old marker.
			errorProvider1.SetError(uxName, string.Empty);

			if (BusinessLogic.AnalysisGroupManager.ExistGroupName(name))
			{
				existing = true;
			}
			if (!existing)
			{
				foreach (CategoryInfo c in BusinessLogic.Category.ListAnalysisGroups())
				{
					if (name.Equals(c.Name))
					{
						existing = true;
						break;
					}
				}
			}

			if (existing)
			{
				errorProvider1.SetError(uxName, "Bitte den Namen ändern, da bereits eine Gruppe mit diesem Namen existiert!");
			}
			return existing;
		}

		private void uxOpenFile_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.OK == openFileDialog1.ShowDialog(this))
			{
				uxFilename.Text = openFileDialog1.FileName;
				BelvaLor.XML.ObjectXMLSerializer serializer = new BelvaLor.XML.ObjectXMLSerializer();
				AnalysisGroupInfo agi = new AnalysisGroupInfo();
				// If the load yields null, nothing changes and any previously loaded group stays
				// selected.
				agi = (AnalysisGroupInfo)serializer.Load(agi, openFileDialog1.FileName);
				if (agi != null)
				{
					// The result is ignored here. The call only sets the error marker, so the user
					// can rename before importing.
					isGroupNameExisting(agi.Name);
					_analysisGroupInfo = agi;
					loadAnalysisGroupIntoForm(agi);
				}
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (_analysisGroupInfo != null)
			{
				// The edits are copied onto the object before the check, so the check tests the
				// name that will actually be saved.
				_analysisGroupInfo.Name        = uxName.Text;
				_analysisGroupInfo.Description = uxDesc.Text;
				_analysisGroupInfo.IsActive    = true;

				if (isGroupNameExisting(_analysisGroupInfo.Name))
				{
					// On a clash the dialog stays open and the error marker stays on uxName.
					return;
				}
				BusinessLogic.AnalysisGroupManager.Create(_analysisGroupInfo);

				// Setting DialogResult closes the modal dialog and reports OK to the caller.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				FormHelper.ShowWarning("Es wurde noch keine gültige Analysegruppe zum Import ausgewählt!");
			}
		}
	}
}
