/*
 * Provides a WinForms panel for choosing analysis criteria. Each of age, height, weight, BMI, FM,
 * BCM and PA has a "use" checkbox with a distance box and a "from-to" checkbox with lower and
 * upper bound boxes; there are also sex radio buttons, a measurement-country list and a
 * show-points option. Ticking a "use" box clears and disables its from-to box and bounds, and
 * unticking it enables them again. The control does no analysis itself: the Refresh button raises
 * OnRefreshClicked, checkbox changes raise OnShowPointsClickedEvent, and the settings are exposed
 * as internal fields rather than properties. OnLoad attaches keystroke filters and then fills the
 * country list, which InitFilter can refill later.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.Helpers;
using BelvaLor.BaseForms;
using TALManager;
#endregion


namespace BelvaLor.Controls
{
	public class CrdAnalysisControl : BaseControl
	{
		public event EventHandler OnRefreshClicked;
		public event EventHandler OnExportClickedEvent;
		public event EventHandler OnShowPointsClickedEvent;

		#region Designer generated code
		internal System.Windows.Forms.CheckBox uxUseHeight;
		internal System.Windows.Forms.CheckBox uxUseFM;
		/// <summary>
		/// The distance boxes start at 1 for age, height and weight and at 2 for BMI, FM, BCM and
		/// PA. The age bounds start at 15 and 60, and the other bounds start empty.
		/// </summary>
		internal System.Windows.Forms.TextBox uxDistanceHeight;
		internal System.Windows.Forms.TextBox uxDistanceFM;
		private System.Windows.Forms.Button uxSaveParams;
		internal System.Windows.Forms.CheckBox uxShowResults;
		internal System.Windows.Forms.CheckBox uxUsePA;
		internal System.Windows.Forms.CheckBox uxUseBCM;
		internal System.Windows.Forms.TextBox uxDistancePA;
		internal System.Windows.Forms.TextBox uxDistanceBCM;
		internal System.Windows.Forms.CheckBox uxUseWeight;
		internal System.Windows.Forms.TextBox uxDistanceWeight;
		internal System.Windows.Forms.CheckBox uxUseAge;
		internal System.Windows.Forms.TextBox uxAgeUpper;
		internal System.Windows.Forms.TextBox uxAgeLower;
		internal System.Windows.Forms.CheckBox uxUseBmiRange;
		internal System.Windows.Forms.TextBox uxBmiUpper;
		internal System.Windows.Forms.TextBox uxBmiLower;
		internal System.Windows.Forms.TextBox uxDistanceBMI;
		internal System.Windows.Forms.CheckBox uxUseBMI;
		internal System.Windows.Forms.ComboBox uxCountries;
		private System.Windows.Forms.Label label1;
		private Button uxExportAsGroup;
		internal System.Windows.Forms.RadioButton uxSexMale;
		internal System.Windows.Forms.RadioButton uxSexFemale;
		private Label label2;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		internal CheckBox uxUseHeightRange;
		internal CheckBox uxUseWeightRange;
		internal CheckBox uxUseFmRange;
		internal CheckBox uxUseBcmRange;
		internal CheckBox uxUsePaRange;
		internal CheckBox uxUseAgeRange;
		internal TextBox uxDistanceAge;
		internal TextBox uxPaLower;
		internal TextBox uxPaUpper;
		internal TextBox uxBcmLower;
		internal TextBox uxBcmUpper;
		internal TextBox uxFmLower;
		internal TextBox uxFmUpper;
		internal TextBox uxWeightLower;
		internal TextBox uxWeightUpper;
		internal TextBox uxHeightLower;
		internal TextBox uxHeightUpper;

		/// <summary>
		/// The manager is stored before InitializeComponent builds the child controls.
		/// </summary>
		public CrdAnalysisControl(CTALManager talm)
		{
			_talm = talm;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uxDistanceHeight = new System.Windows.Forms.TextBox();
			this.uxSaveParams = new System.Windows.Forms.Button();
			this.uxUseHeight = new System.Windows.Forms.CheckBox();
			this.uxUseFM = new System.Windows.Forms.CheckBox();
			this.uxDistanceFM = new System.Windows.Forms.TextBox();
			this.uxShowResults = new System.Windows.Forms.CheckBox();
			this.uxDistancePA = new System.Windows.Forms.TextBox();
			this.uxUsePA = new System.Windows.Forms.CheckBox();
			this.uxDistanceBCM = new System.Windows.Forms.TextBox();
			this.uxUseBCM = new System.Windows.Forms.CheckBox();
			this.uxUseWeight = new System.Windows.Forms.CheckBox();
			this.uxDistanceWeight = new System.Windows.Forms.TextBox();
			this.uxUseAgeRange = new System.Windows.Forms.CheckBox();
			this.uxAgeLower = new System.Windows.Forms.TextBox();
			this.uxAgeUpper = new System.Windows.Forms.TextBox();
			this.uxUseBmiRange = new System.Windows.Forms.CheckBox();
			this.uxBmiUpper = new System.Windows.Forms.TextBox();
			this.uxBmiLower = new System.Windows.Forms.TextBox();
			this.uxDistanceBMI = new System.Windows.Forms.TextBox();
			this.uxUseBMI = new System.Windows.Forms.CheckBox();
			this.uxCountries = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.uxExportAsGroup = new Button();
			this.uxDistanceAge = new TextBox();
			this.uxUseAge = new CheckBox();
			this.uxHeightUpper = new TextBox();
			this.uxHeightLower = new TextBox();
			this.uxUseHeightRange = new CheckBox();
			this.uxWeightUpper = new TextBox();
			this.uxWeightLower = new TextBox();
			this.uxUseWeightRange = new CheckBox();
			this.uxFmUpper = new TextBox();
			this.uxFmLower = new TextBox();
			this.uxUseFmRange = new CheckBox();
			this.uxBcmUpper = new TextBox();
			this.uxBcmLower = new TextBox();
			this.uxUseBcmRange = new CheckBox();
			this.uxPaUpper = new TextBox();
			this.uxPaLower = new TextBox();
			this.uxUsePaRange = new CheckBox();
			this.uxSexMale = new System.Windows.Forms.RadioButton();
			this.uxSexFemale = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// uxDistanceHeight
			// 
			this.uxDistanceHeight.Location = new System.Drawing.Point(103, 67);
			this.uxDistanceHeight.Name = "uxDistanceHeight";
			this.uxDistanceHeight.Size = new System.Drawing.Size(40, 20);
			this.uxDistanceHeight.TabIndex = 202;
			this.uxDistanceHeight.Text = "1";
			this.uxDistanceHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxSaveParams
			// 
			this.uxSaveParams.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
            System.Windows.Forms.AnchorStyles.Right));
			this.uxSaveParams.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSaveParams.Location = new System.Drawing.Point(3, 323);
			this.uxSaveParams.Name = "uxSaveParams";
			this.uxSaveParams.Size = new System.Drawing.Size(366, 23);
			this.uxSaveParams.TabIndex = 1001;
			this.uxSaveParams.Text = "Refresh";
			this.uxSaveParams.Click += new System.EventHandler(this.uxSaveParams_Click);
			// 
			// uxUseHeight
			// 
			this.uxUseHeight.Checked = true;
			this.uxUseHeight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxUseHeight.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseHeight.Location = new System.Drawing.Point(3, 67);
			this.uxUseHeight.Name = "uxUseHeight";
			this.uxUseHeight.Size = new System.Drawing.Size(80, 24);
			this.uxUseHeight.TabIndex = 2;
			this.uxUseHeight.Text = "Größe [cm]";
			this.uxUseHeight.CheckedChanged += new System.EventHandler(this.uxUseHeight_CheckedChanged);
			// 
			// uxUseFM
			// 
			this.uxUseFM.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseFM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseFM.Location = new System.Drawing.Point(3, 163);
			this.uxUseFM.Name = "uxUseFM";
			this.uxUseFM.Size = new System.Drawing.Size(80, 24);
			this.uxUseFM.TabIndex = 501;
			this.uxUseFM.Text = "FM";
			this.uxUseFM.CheckedChanged += new System.EventHandler(this.uxUseFM_CheckedChanged);
			// 
			// uxDistanceFM
			// 
			this.uxDistanceFM.Location = new System.Drawing.Point(103, 163);
			this.uxDistanceFM.Name = "uxDistanceFM";
			this.uxDistanceFM.Size = new System.Drawing.Size(40, 20);
			this.uxDistanceFM.TabIndex = 502;
			this.uxDistanceFM.Text = "2";
			this.uxDistanceFM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxShowResults
			// 
			this.uxShowResults.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxShowResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowResults.Location = new System.Drawing.Point(3, 291);
			this.uxShowResults.Name = "uxShowResults";
			this.uxShowResults.Size = new System.Drawing.Size(200, 24);
			this.uxShowResults.TabIndex = 901;
			this.uxShowResults.Text = "betroffene Messpunkte anzeigen";
			this.uxShowResults.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxDistancePA
			// 
			this.uxDistancePA.Location = new System.Drawing.Point(103, 227);
			this.uxDistancePA.Name = "uxDistancePA";
			this.uxDistancePA.Size = new System.Drawing.Size(40, 20);
			this.uxDistancePA.TabIndex = 702;
			this.uxDistancePA.Text = "2";
			this.uxDistancePA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUsePA
			// 
			this.uxUsePA.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUsePA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUsePA.Location = new System.Drawing.Point(3, 227);
			this.uxUsePA.Name = "uxUsePA";
			this.uxUsePA.Size = new System.Drawing.Size(80, 24);
			this.uxUsePA.TabIndex = 701;
			this.uxUsePA.Text = "PA°";
			this.uxUsePA.CheckedChanged += new System.EventHandler(this.uxUsePA_CheckedChanged);
			// 
			// uxDistanceBCM
			// 
			this.uxDistanceBCM.Location = new System.Drawing.Point(103, 195);
			this.uxDistanceBCM.Name = "uxDistanceBCM";
			this.uxDistanceBCM.Size = new System.Drawing.Size(40, 20);
			this.uxDistanceBCM.TabIndex = 602;
			this.uxDistanceBCM.Text = "2";
			this.uxDistanceBCM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseBCM
			// 
			this.uxUseBCM.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseBCM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseBCM.Location = new System.Drawing.Point(3, 195);
			this.uxUseBCM.Name = "uxUseBCM";
			this.uxUseBCM.Size = new System.Drawing.Size(80, 24);
			this.uxUseBCM.TabIndex = 601;
			this.uxUseBCM.Text = "BCM";
			this.uxUseBCM.CheckedChanged += new System.EventHandler(this.uxUseBCM_CheckedChanged);
			// 
			// uxUseWeight
			// 
			this.uxUseWeight.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseWeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseWeight.Location = new System.Drawing.Point(3, 99);
			this.uxUseWeight.Name = "uxUseWeight";
			this.uxUseWeight.Size = new System.Drawing.Size(80, 24);
			this.uxUseWeight.TabIndex = 301;
			this.uxUseWeight.Text = "Gewicht [kg]";
			this.uxUseWeight.CheckedChanged += new System.EventHandler(this.uxUseWeight_CheckedChanged);
			// 
			// uxDistanceWeight
			// 
			this.uxDistanceWeight.Location = new System.Drawing.Point(103, 99);
			this.uxDistanceWeight.Name = "uxDistanceWeight";
			this.uxDistanceWeight.Size = new System.Drawing.Size(40, 20);
			this.uxDistanceWeight.TabIndex = 302;
			this.uxDistanceWeight.Text = "1";
			this.uxDistanceWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseAgeRange
			// 
			this.uxUseAgeRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseAgeRange.Enabled = false;
			this.uxUseAgeRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseAgeRange.Location = new System.Drawing.Point(169, 35);
			this.uxUseAgeRange.Name = "uxUseAgeRange";
			this.uxUseAgeRange.Size = new System.Drawing.Size(88, 24);
			this.uxUseAgeRange.TabIndex = 103;
			this.uxUseAgeRange.Text = "Alter von-bis";
			this.uxUseAgeRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxAgeLower
			// 
			this.uxAgeLower.Enabled = false;
			this.uxAgeLower.Location = new System.Drawing.Point(269, 35);
			this.uxAgeLower.Name = "uxAgeLower";
			this.uxAgeLower.Size = new System.Drawing.Size(40, 20);
			this.uxAgeLower.TabIndex = 104;
			this.uxAgeLower.Text = "15";
			this.uxAgeLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxAgeUpper
			// 
			this.uxAgeUpper.Enabled = false;
			this.uxAgeUpper.Location = new System.Drawing.Point(329, 35);
			this.uxAgeUpper.Name = "uxAgeUpper";
			this.uxAgeUpper.Size = new System.Drawing.Size(40, 20);
			this.uxAgeUpper.TabIndex = 105;
			this.uxAgeUpper.Text = "60";
			this.uxAgeUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseBmiRange
			// 
			this.uxUseBmiRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseBmiRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseBmiRange.Location = new System.Drawing.Point(169, 131);
			this.uxUseBmiRange.Name = "uxUseBmiRange";
			this.uxUseBmiRange.Size = new System.Drawing.Size(88, 24);
			this.uxUseBmiRange.TabIndex = 403;
			this.uxUseBmiRange.Text = "BMI von-bis";
			this.uxUseBmiRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxBmiUpper
			// 
			this.uxBmiUpper.Location = new System.Drawing.Point(329, 131);
			this.uxBmiUpper.Name = "uxBmiUpper";
			this.uxBmiUpper.Size = new System.Drawing.Size(40, 20);
			this.uxBmiUpper.TabIndex = 405;
			this.uxBmiUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxBmiLower
			// 
			this.uxBmiLower.Location = new System.Drawing.Point(269, 131);
			this.uxBmiLower.Name = "uxBmiLower";
			this.uxBmiLower.Size = new System.Drawing.Size(40, 20);
			this.uxBmiLower.TabIndex = 404;
			this.uxBmiLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxDistanceBMI
			// 
			this.uxDistanceBMI.Location = new System.Drawing.Point(103, 131);
			this.uxDistanceBMI.Name = "uxDistanceBMI";
			this.uxDistanceBMI.Size = new System.Drawing.Size(40, 20);
			this.uxDistanceBMI.TabIndex = 402;
			this.uxDistanceBMI.Text = "2";
			this.uxDistanceBMI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseBMI
			// 
			this.uxUseBMI.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseBMI.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseBMI.Location = new System.Drawing.Point(3, 131);
			this.uxUseBMI.Name = "uxUseBMI";
			this.uxUseBMI.Size = new System.Drawing.Size(80, 24);
			this.uxUseBMI.TabIndex = 401;
			this.uxUseBMI.Text = "BMI";
			this.uxUseBMI.CheckedChanged += new System.EventHandler(this.uxUseBMI_CheckedChanged);
			// 
			// uxCountries
			// 
			this.uxCountries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.uxCountries.Location = new System.Drawing.Point(99, 259);
			this.uxCountries.Name = "uxCountries";
			this.uxCountries.Size = new System.Drawing.Size(210, 21);
			this.uxCountries.TabIndex = 801;
			this.uxCountries.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 259);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 11;
			this.label1.Text = "Messungsland";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxExportAsGroup
			// 
			this.uxExportAsGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxExportAsGroup.Location = new System.Drawing.Point(3, 352);
			this.uxExportAsGroup.Name = "uxExportAsGroup";
			this.uxExportAsGroup.Size = new System.Drawing.Size(200, 23);
			this.uxExportAsGroup.TabIndex = 1002;
			this.uxExportAsGroup.Text = "Als Gruppe exportieren";
			this.uxExportAsGroup.Visible = false;
			this.uxExportAsGroup.Click += new System.EventHandler(this.uxExportAsGroup_Click);
			// 
			// uxDistanceAge
			// 
			this.uxDistanceAge.Location = new System.Drawing.Point(103, 35);
			this.uxDistanceAge.Name = "uxDistanceAge";
			this.uxDistanceAge.Size = new System.Drawing.Size(40, 20);
			this.uxDistanceAge.TabIndex = 102;
			this.uxDistanceAge.Text = "1";
			this.uxDistanceAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseAge
			// 
			this.uxUseAge.Checked = true;
			this.uxUseAge.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxUseAge.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseAge.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseAge.Location = new System.Drawing.Point(3, 35);
			this.uxUseAge.Name = "uxUseAge";
			this.uxUseAge.Size = new System.Drawing.Size(80, 24);
			this.uxUseAge.TabIndex = 101;
			this.uxUseAge.Text = "Alter";
			this.uxUseAge.CheckedChanged += new System.EventHandler(this.uxUseAge_CheckedChanged);
			// 
			// uxHeightUpper
			// 
			this.uxHeightUpper.Enabled = false;
			this.uxHeightUpper.Location = new System.Drawing.Point(329, 67);
			this.uxHeightUpper.Name = "uxHeightUpper";
			this.uxHeightUpper.Size = new System.Drawing.Size(40, 20);
			this.uxHeightUpper.TabIndex = 205;
			this.uxHeightUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxHeightLower
			// 
			this.uxHeightLower.Enabled = false;
			this.uxHeightLower.Location = new System.Drawing.Point(269, 67);
			this.uxHeightLower.Name = "uxHeightLower";
			this.uxHeightLower.Size = new System.Drawing.Size(40, 20);
			this.uxHeightLower.TabIndex = 204;
			this.uxHeightLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseHeightRange
			// 
			this.uxUseHeightRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseHeightRange.Enabled = false;
			this.uxUseHeightRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseHeightRange.Location = new System.Drawing.Point(169, 67);
			this.uxUseHeightRange.Name = "uxUseHeightRange";
			this.uxUseHeightRange.Size = new System.Drawing.Size(88, 24);
			this.uxUseHeightRange.TabIndex = 203;
			this.uxUseHeightRange.Text = "Größe von-bis";
			this.uxUseHeightRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxWeightUpper
			// 
			this.uxWeightUpper.Location = new System.Drawing.Point(329, 99);
			this.uxWeightUpper.Name = "uxWeightUpper";
			this.uxWeightUpper.Size = new System.Drawing.Size(40, 20);
			this.uxWeightUpper.TabIndex = 305;
			this.uxWeightUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxWeightLower
			// 
			this.uxWeightLower.Location = new System.Drawing.Point(269, 99);
			this.uxWeightLower.Name = "uxWeightLower";
			this.uxWeightLower.Size = new System.Drawing.Size(40, 20);
			this.uxWeightLower.TabIndex = 304;
			this.uxWeightLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseWeightRange
			// 
			this.uxUseWeightRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseWeightRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseWeightRange.Location = new System.Drawing.Point(169, 99);
			this.uxUseWeightRange.Name = "uxUseWeightRange";
			this.uxUseWeightRange.Size = new System.Drawing.Size(98, 24);
			this.uxUseWeightRange.TabIndex = 303;
			this.uxUseWeightRange.Text = "Gewicht von-bis";
			this.uxUseWeightRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxFmUpper
			// 
			this.uxFmUpper.Location = new System.Drawing.Point(329, 163);
			this.uxFmUpper.Name = "uxFmUpper";
			this.uxFmUpper.Size = new System.Drawing.Size(40, 20);
			this.uxFmUpper.TabIndex = 505;
			this.uxFmUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxFmLower
			// 
			this.uxFmLower.Location = new System.Drawing.Point(269, 163);
			this.uxFmLower.Name = "uxFmLower";
			this.uxFmLower.Size = new System.Drawing.Size(40, 20);
			this.uxFmLower.TabIndex = 504;
			this.uxFmLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseFmRange
			// 
			this.uxUseFmRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseFmRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseFmRange.Location = new System.Drawing.Point(169, 163);
			this.uxUseFmRange.Name = "uxUseFmRange";
			this.uxUseFmRange.Size = new System.Drawing.Size(88, 24);
			this.uxUseFmRange.TabIndex = 503;
			this.uxUseFmRange.Text = "FM von-bis";
			this.uxUseFmRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxBcmUpper
			// 
			this.uxBcmUpper.Location = new System.Drawing.Point(329, 195);
			this.uxBcmUpper.Name = "uxBcmUpper";
			this.uxBcmUpper.Size = new System.Drawing.Size(40, 20);
			this.uxBcmUpper.TabIndex = 605;
			this.uxBcmUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxBcmLower
			// 
			this.uxBcmLower.Location = new System.Drawing.Point(269, 195);
			this.uxBcmLower.Name = "uxBcmLower";
			this.uxBcmLower.Size = new System.Drawing.Size(40, 20);
			this.uxBcmLower.TabIndex = 604;
			this.uxBcmLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUseBcmRange
			// 
			this.uxUseBcmRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUseBcmRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUseBcmRange.Location = new System.Drawing.Point(169, 195);
			this.uxUseBcmRange.Name = "uxUseBcmRange";
			this.uxUseBcmRange.Size = new System.Drawing.Size(88, 24);
			this.uxUseBcmRange.TabIndex = 603;
			this.uxUseBcmRange.Text = "BCM von-bis";
			this.uxUseBcmRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxPaUpper
			// 
			this.uxPaUpper.Location = new System.Drawing.Point(329, 227);
			this.uxPaUpper.Name = "uxPaUpper";
			this.uxPaUpper.Size = new System.Drawing.Size(40, 20);
			this.uxPaUpper.TabIndex = 705;
			this.uxPaUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxPaLower
			// 
			this.uxPaLower.Location = new System.Drawing.Point(269, 227);
			this.uxPaLower.Name = "uxPaLower";
			this.uxPaLower.Size = new System.Drawing.Size(40, 20);
			this.uxPaLower.TabIndex = 704;
			this.uxPaLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxUsePaRange
			// 
			this.uxUsePaRange.Cursor = System.Windows.Forms.Cursors.Default;
			this.uxUsePaRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxUsePaRange.Location = new System.Drawing.Point(169, 227);
			this.uxUsePaRange.Name = "uxUsePaRange";
			this.uxUsePaRange.Size = new System.Drawing.Size(88, 24);
			this.uxUsePaRange.TabIndex = 703;
			this.uxUsePaRange.Text = "PA° von-bis";
			this.uxUsePaRange.CheckedChanged += new System.EventHandler(this.checkedChanged);
			// 
			// uxSexMale
			// 
			this.uxSexMale.AutoSize = true;
			this.uxSexMale.Checked = true;
			this.uxSexMale.Location = new System.Drawing.Point(103, 3);
			this.uxSexMale.Name = "uxSexMale";
			this.uxSexMale.Size = new System.Drawing.Size(67, 17);
			this.uxSexMale.TabIndex = 1003;
			this.uxSexMale.TabStop = true;
			this.uxSexMale.Text = "männlich";
			this.uxSexMale.UseVisualStyleBackColor = true;
			// 
			// uxSexFemale
			// 
			this.uxSexFemale.AutoSize = true;
			this.uxSexFemale.Location = new System.Drawing.Point(169, 3);
			this.uxSexFemale.Name = "uxSexFemale";
			this.uxSexFemale.Size = new System.Drawing.Size(63, 17);
			this.uxSexFemale.TabIndex = 1003;
			this.uxSexFemale.Text = "weiblich";
			this.uxSexFemale.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 11;
			this.label2.Text = "Geschlecht";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CrdAnalysisControl
			// 
			this.Controls.Add(this.uxSexFemale);
			this.Controls.Add(this.uxSexMale);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.uxCountries);
			this.Controls.Add(this.uxUseFM);
			this.Controls.Add(this.uxDistanceFM);
			this.Controls.Add(this.uxUseAge);
			this.Controls.Add(this.uxUseHeight);
			this.Controls.Add(this.uxDistanceAge);
			this.Controls.Add(this.uxSaveParams);
			this.Controls.Add(this.uxDistanceHeight);
			this.Controls.Add(this.uxShowResults);
			this.Controls.Add(this.uxDistancePA);
			this.Controls.Add(this.uxUsePA);
			this.Controls.Add(this.uxDistanceBCM);
			this.Controls.Add(this.uxUseBCM);
			this.Controls.Add(this.uxUseWeight);
			this.Controls.Add(this.uxDistanceWeight);
			this.Controls.Add(this.uxUsePaRange);
			this.Controls.Add(this.uxPaLower);
			this.Controls.Add(this.uxUseBcmRange);
			this.Controls.Add(this.uxBcmLower);
			this.Controls.Add(this.uxUseFmRange);
			this.Controls.Add(this.uxFmLower);
			this.Controls.Add(this.uxUseWeightRange);
			this.Controls.Add(this.uxPaUpper);
			this.Controls.Add(this.uxWeightLower);
			this.Controls.Add(this.uxBcmUpper);
			this.Controls.Add(this.uxUseHeightRange);
			this.Controls.Add(this.uxFmUpper);
			this.Controls.Add(this.uxHeightLower);
			this.Controls.Add(this.uxWeightUpper);
			this.Controls.Add(this.uxUseAgeRange);
			this.Controls.Add(this.uxHeightUpper);
			this.Controls.Add(this.uxAgeLower);
			this.Controls.Add(this.uxAgeUpper);
			this.Controls.Add(this.uxUseBmiRange);
			this.Controls.Add(this.uxBmiUpper);
			this.Controls.Add(this.uxBmiLower);
			this.Controls.Add(this.uxDistanceBMI);
			this.Controls.Add(this.uxUseBMI);
			this.Controls.Add(this.uxExportAsGroup);
			this.Name = "CrdAnalysisControl";
			this.Size = new System.Drawing.Size(372, 372);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The filters are attached here rather than in the designer code. They are added once per
		/// load, so a second load would attach each filter twice.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// initialize "input filters"
			uxDistanceAge.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			// Age fields accept only integers, while every other measurement field accepts
			// decimals.
			uxAgeLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			uxAgeUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			uxDistanceHeight.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxHeightLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxHeightUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxDistanceWeight.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxWeightLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxWeightUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxDistanceBMI.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxBmiLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxBmiUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxDistanceFM.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxFmLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxFmUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxDistanceBCM.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxBcmLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxBcmUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxDistancePA.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxPaLower.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxPaUpper.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			// range setting
			initFilter();
		}

		/// <summary>
		/// Replaces the designer's German captions with localized text. The criterion checkboxes
		/// look up their keys under the "CRDAnalysisControl" section, while the sex, range and
		/// country labels use plain keys.
		/// </summary>
		protected override void translate()
		{
			base.translate();
			this.label2.Text = getText("Geschlecht");
			this.uxSexMale.Text = getText("maennlich");
			this.uxSexFemale.Text = getText("weiblich");
			this.uxUseAge.Text = getText("CRDAnalysisControl", "Age");
			this.uxUseAgeRange.Text = getText("AlterVonBis");
			this.uxUseHeight.Text = getText("CRDAnalysisControl", "Height");
			this.uxUseHeightRange.Text = getText("GroesseVonBis");
			this.uxUseWeight.Text = getText("CRDAnalysisControl", "Weight");
			this.uxUseWeightRange.Text = getText("GewichtVonBis");
			this.uxUseBMI.Text = getText("CRDAnalysisControl", "BMI");
			this.uxUseBmiRange.Text = getText("BmiVonBis");
			this.uxUseFM.Text = getText("CRDAnalysisControl", "FM");
			this.uxUseFmRange.Text = getText("FmVonBis");
			this.uxUseBCM.Text = getText("CRDAnalysisControl", "BCM");
			this.uxUseBcmRange.Text = getText("BcmVonBis");
			this.uxUsePA.Text = getText("CRDAnalysisControl", "Pa");
			this.uxUsePaRange.Text = getText("PaVonBis");
			this.label1.Text = getText("Messungsland");
			this.uxShowResults.Text = getText("CRDAnalysisControl", "ShowResults");
			this.uxSaveParams.Text = getText("CRDAnalysisControl", "Refresh");
		}

		/// <summary>
		/// Public entry point so an owner can reload the country list after load, keeping the
		/// current selection where possible.
		/// </summary>
		public void InitFilter()
		{
			initFilter();
		}

		private void initFilter()
		{
			uxCountries.SuspendLayout();
			// The visible country text is saved first because rebinding the list resets the
			// selection.
			string tmpLastText = string.Empty;
			if (!string.IsNullOrEmpty(uxCountries.Text))
			{
				tmpLastText = uxCountries.Text;
			}

			// DataSource must be cleared before Items.Clear, because WinForms does not allow
			// changes to Items while a DataSource is bound.
			uxCountries.DataSource = null;
			uxCountries.Items.Clear();
			uxCountries.DataSource = AnalysisMeasure.Instance.ListCountries();
			// The old selection is restored by its display text. An empty previous text leaves
			// whatever the new binding selects.
			if (0 < tmpLastText.Length) uxCountries.Text = tmpLastText;
			uxCountries.ResumeLayout();
		}
		#region MeasureSet handler

		/// <summary>
		/// The event is raised with a fresh object as sender, so subscribers cannot tell which
		/// control triggered it.
		/// </summary>
		private void doRefresh()
		{
			if (OnRefreshClicked != null)
			{
				OnRefreshClicked(new object(), EventArgs.Empty);
			}
		}

		#endregion

		private void uxSaveParams_Click(object sender, EventArgs e)
		{
			doRefresh();
		}

		/// <summary>
		/// Serves the from-to boxes and the show-points box directly, and every "use" handler also
		/// calls it. The sender passed on is the boxed uxShowResults.Checked value rather than the
		/// box that changed, so subscribers always receive the show-points state.
		/// </summary>
		private void checkedChanged(object sender, EventArgs e)
		{
			// The delegate is copied to a local before the null check so that an unsubscribe
			// between the check and the call cannot leave it null.
			EventHandler handler = OnShowPointsClickedEvent;
			if (handler != null)
			{
				handler(uxShowResults.Checked, EventArgs.Empty);
			}
		}

		private void selectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void uxUseAge_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUseAge.Checked)
				this.uxUseAgeRange.Checked = false;
			// A single "use" state drives all three enable flags, so the from-to box and its
			// bounds are always enabled together.
			this.uxUseAgeRange.Enabled = !this.uxUseAge.Checked;
			this.uxAgeLower.Enabled = !this.uxUseAge.Checked;
			this.uxAgeUpper.Enabled = !this.uxUseAge.Checked;
			checkedChanged(sender, e);
		}

		/// <summary>
		/// Height, weight, BMI, FM, BCM and PA repeat the Age pattern with their own range box and
		/// bounds.
		/// </summary>
		private void uxUseHeight_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUseHeight.Checked)
				this.uxUseHeightRange.Checked = false;
			this.uxUseHeightRange.Enabled = !this.uxUseHeight.Checked;
			this.uxHeightLower.Enabled = !this.uxUseHeight.Checked;
			this.uxHeightUpper.Enabled = !this.uxUseHeight.Checked;
			checkedChanged(sender, e);
		}

		private void uxUseWeight_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUseWeight.Checked)
				this.uxUseWeightRange.Checked = false;
			this.uxUseWeightRange.Enabled = !this.uxUseWeight.Checked;
			this.uxWeightLower.Enabled = !this.uxUseWeight.Checked;
			this.uxWeightUpper.Enabled = !this.uxUseWeight.Checked;
			checkedChanged(sender, e);
		}

		private void uxUseBMI_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUseBMI.Checked)
				this.uxUseBmiRange.Checked = false;
			this.uxUseBmiRange.Enabled = !this.uxUseBMI.Checked;
			this.uxBmiLower.Enabled = !this.uxUseBMI.Checked;
			this.uxBmiUpper.Enabled = !this.uxUseBMI.Checked;
			checkedChanged(sender, e);
		}

		private void uxUseFM_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUseFM.Checked)
				this.uxUseFmRange.Checked = false;
			this.uxUseFmRange.Enabled = !this.uxUseFM.Checked;
			this.uxFmLower.Enabled = !this.uxUseFM.Checked;
			this.uxFmUpper.Enabled = !this.uxUseFM.Checked;
			checkedChanged(sender, e);
		}

		private void uxUseBCM_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUseBCM.Checked)
				this.uxUseBcmRange.Checked = false;
			this.uxUseBcmRange.Enabled = !this.uxUseBCM.Checked;
			this.uxBcmLower.Enabled = !this.uxUseBCM.Checked;
			this.uxBcmUpper.Enabled = !this.uxUseBCM.Checked;
			checkedChanged(sender, e);
		}

		private void uxUsePA_CheckedChanged(object sender, EventArgs e)
		{
			if (this.uxUsePA.Checked)
				this.uxUsePaRange.Checked = false;
			this.uxUsePaRange.Enabled = !this.uxUsePA.Checked;
			this.uxPaLower.Enabled = !this.uxUsePA.Checked;
			this.uxPaUpper.Enabled = !this.uxUsePA.Checked;
			checkedChanged(sender, e);
		}

		private void uxExportAsGroup_Click(object sender, EventArgs e)
		{
		}

	}
}
