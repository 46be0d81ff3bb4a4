/*
 * A WinForms user control that lists one patient's metabolic measurements by date and shows the
 * selected record's values. LoadPatient stores the patient, clears the form and fills
 * uxMeasureDate with one ComboObject per MetabolicInfo from MetabolicManager.List, then selects
 * the first entry. That selection raises uxMeasureDate_SelectedIndexChanged, which blanks the text
 * boxes and writes the chosen record's values into them, with lab values in mg/dl beside their
 * mmol/l conversions. The print and preview buttons raise events carrying the selected
 * MetabolicInfo. The selection handler loads nothing until LoadPatient has set _patientInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.Kernel;
using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// Summary description for ucMessparameter.
	/// </summary>
	public class ucMessparameter : UserControl
	{
		#region form controls

		// labels
		private Label label33;
		private Label label35;
		private Label label36;
		private Label label37;
		private Label label38;
		private Label label39;
		private Label label40;
		private Label label42;
		private Label label43;
		private Label label45;
		private Label label44;
		private Label label46;
		private Label label48;
		private Label label49;
		private Label label50;
		private Label label15;
		private Label label16;
		private Label label13;
		private Label label14;
		private Label label32;
		private Label label61;
		private Label label1;
		// textboxes
		private TextBox uxBlutdruck2;
		private TextBox uxBlutdruck1;
		private TextBox uxBlutzucker;
		private TextBox uxTriglyceride;
		private TextBox uxHdl;
		private TextBox uxCholesterin;
		private TextBox uxTaille;
		private TextBox uxCholesterin2;
		private TextBox uxHdl2;
		private TextBox uxTriglyceride2;
		private TextBox uxBlutzucker2;
		private TextBox uxAdiponektin;
		private TextBox uxLeption;
		// buttons
		private Button uxPrint;
		private Button uxPrintPreview;
		// Combobox
		private ComboBox uxMeasureDate;
		private HeaderedSeperatorControl uxHeader1;
		private Container components;

		#endregion

		// Events
		public event PrintMetabolicEventHandler OnPrintPreviewMetabolicEvent;
		/// <summary>
		/// Both print events pass the selected MetabolicInfo as sender with EventArgs.Empty, and
		/// fire only while a ComboObject wrapping a MetabolicInfo is selected.
		/// </summary>
		public event PrintMetabolicEventHandler OnPrintMetabolicEvent;

		// Variablen
		private PatientInfo _patientInfo;

		public ucMessparameter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region form functions

		/// <summary>
		/// Designer layout. The literal items added to uxMeasureDate here are plain strings, not
		/// ComboObjects, so selecting one loads nothing; LoadPatient removes them through
		/// ResetFields(true).
		/// </summary>
		private void InitializeComponent()
		{
			uxMeasureDate = new ComboBox();
			label33 = new Label();
			label35 = new Label();
			label36 = new Label();
			label37 = new Label();
			label38 = new Label();
			label39 = new Label();
			label40 = new Label();
			label42 = new Label();
			label43 = new Label();
			uxBlutdruck2 = new TextBox();
			uxBlutdruck1 = new TextBox();
			uxBlutzucker = new TextBox();
			label45 = new Label();
			uxTriglyceride = new TextBox();
			uxHdl = new TextBox();
			uxCholesterin = new TextBox();
			label44 = new Label();
			label46 = new Label();
			label48 = new Label();
			label49 = new Label();
			uxTaille = new TextBox();
			uxCholesterin2 = new TextBox();
			label50 = new Label();
			uxHdl2 = new TextBox();
			uxTriglyceride2 = new TextBox();
			uxBlutzucker2 = new TextBox();
			label15 = new Label();
			uxAdiponektin = new TextBox();
			uxLeption = new TextBox();
			label16 = new Label();
			label13 = new Label();
			label14 = new Label();
			label32 = new Label();
			label61 = new Label();
			uxHeader1 = new HeaderedSeperatorControl();
			uxPrintPreview = new Button();
			uxPrint = new Button();
			label1 = new Label();
			SuspendLayout();
			// 
			// uxMeasureDate
			// 
			uxMeasureDate.DropDownStyle = ComboBoxStyle.DropDownList;
			uxMeasureDate.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxMeasureDate.Items.AddRange(new object[] {
            "09.10.2007",
            "28.07.2006"});
			uxMeasureDate.Location = new Point(152, 32);
			uxMeasureDate.Name = "uxMeasureDate";
			uxMeasureDate.Size = new Size(121, 21);
			uxMeasureDate.TabIndex = 1126;
			uxMeasureDate.SelectedIndexChanged += new EventHandler(uxMeasureDate_SelectedIndexChanged);
			// 
			// label33
			// 
			label33.Location = new Point(232, 160);
			label33.Name = "label33";
			label33.Size = new Size(40, 20);
			label33.TabIndex = 1118;
			label33.Text = "mg/dl";
			label33.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label35
			// 
			label35.Location = new Point(232, 128);
			label35.Name = "label35";
			label35.Size = new Size(40, 20);
			label35.TabIndex = 1116;
			label35.Text = "mg/dl";
			label35.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label36
			// 
			label36.Location = new Point(232, 96);
			label36.Name = "label36";
			label36.Size = new Size(40, 20);
			label36.TabIndex = 1115;
			label36.Text = "mg/dl";
			label36.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label37
			// 
			label37.Location = new Point(232, 64);
			label37.Name = "label37";
			label37.Size = new Size(40, 20);
			label37.TabIndex = 1114;
			label37.Text = "cm";
			label37.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label38
			// 
			label38.Location = new Point(232, 224);
			label38.Name = "label38";
			label38.Size = new Size(40, 20);
			label38.TabIndex = 1113;
			label38.Text = "mmHg";
			label38.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label39
			// 
			label39.Location = new Point(344, 192);
			label39.Name = "label39";
			label39.Size = new Size(40, 20);
			label39.TabIndex = 1112;
			label39.Text = "mmol/l";
			label39.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label40
			// 
			label40.Location = new Point(344, 160);
			label40.Name = "label40";
			label40.Size = new Size(40, 20);
			label40.TabIndex = 1111;
			label40.Text = "mmol/l";
			label40.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label42
			// 
			label42.Location = new Point(344, 128);
			label42.Name = "label42";
			label42.Size = new Size(40, 20);
			label42.TabIndex = 1109;
			label42.Text = "mmol/l";
			label42.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label43
			// 
			label43.Location = new Point(344, 96);
			label43.Name = "label43";
			label43.Size = new Size(40, 20);
			label43.TabIndex = 1108;
			label43.Text = "mmol/l";
			label43.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// uxBlutdruck2
			// 
			uxBlutdruck2.BorderStyle = BorderStyle.FixedSingle;
			uxBlutdruck2.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxBlutdruck2.Location = new Point(192, 224);
			uxBlutdruck2.MaxLength = 3;
			uxBlutdruck2.Name = "uxBlutdruck2";
			uxBlutdruck2.Size = new Size(32, 20);
			uxBlutdruck2.TabIndex = 1107;
			uxBlutdruck2.Text = "";
			uxBlutdruck2.TextAlign = HorizontalAlignment.Right;
			// 
			// uxBlutdruck1
			// 
			uxBlutdruck1.BorderStyle = BorderStyle.FixedSingle;
			uxBlutdruck1.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxBlutdruck1.Location = new Point(152, 224);
			uxBlutdruck1.MaxLength = 3;
			uxBlutdruck1.Name = "uxBlutdruck1";
			uxBlutdruck1.Size = new Size(32, 20);
			uxBlutdruck1.TabIndex = 1106;
			uxBlutdruck1.Text = "";
			uxBlutdruck1.TextAlign = HorizontalAlignment.Right;
			// 
			// uxBlutzucker
			// 
			uxBlutzucker.BorderStyle = BorderStyle.FixedSingle;
			uxBlutzucker.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxBlutzucker.Location = new Point(152, 192);
			uxBlutzucker.MaxLength = 3;
			uxBlutzucker.Name = "uxBlutzucker";
			uxBlutzucker.Size = new Size(72, 20);
			uxBlutzucker.TabIndex = 1104;
			uxBlutzucker.Text = "";
			uxBlutzucker.TextAlign = HorizontalAlignment.Right;
			// 
			// label45
			// 
			label45.Location = new Point(24, 192);
			label45.Name = "label45";
			label45.Size = new Size(112, 20);
			label45.TabIndex = 1093;
			label45.Text = "Blutzucker";
			label45.TextAlign = ContentAlignment.MiddleRight;
			// 
			// uxTriglyceride
			// 
			uxTriglyceride.BorderStyle = BorderStyle.FixedSingle;
			uxTriglyceride.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxTriglyceride.Location = new Point(152, 160);
			uxTriglyceride.MaxLength = 3;
			uxTriglyceride.Name = "uxTriglyceride";
			uxTriglyceride.Size = new Size(72, 20);
			uxTriglyceride.TabIndex = 1102;
			uxTriglyceride.Text = "";
			uxTriglyceride.TextAlign = HorizontalAlignment.Right;
			// 
			// uxHdl
			// 
			uxHdl.BorderStyle = BorderStyle.FixedSingle;
			uxHdl.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxHdl.Location = new Point(152, 128);
			uxHdl.MaxLength = 3;
			uxHdl.Name = "uxHdl";
			uxHdl.Size = new Size(72, 20);
			uxHdl.TabIndex = 1098;
			uxHdl.Text = "";
			uxHdl.TextAlign = HorizontalAlignment.Right;
			// 
			// uxCholesterin
			// 
			uxCholesterin.BorderStyle = BorderStyle.FixedSingle;
			uxCholesterin.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxCholesterin.Location = new Point(152, 96);
			uxCholesterin.MaxLength = 3;
			uxCholesterin.Name = "uxCholesterin";
			uxCholesterin.Size = new Size(72, 20);
			uxCholesterin.TabIndex = 1096;
			uxCholesterin.Text = "";
			uxCholesterin.TextAlign = HorizontalAlignment.Right;
			// 
			// label44
			// 
			label44.Location = new Point(24, 224);
			label44.Name = "label44";
			label44.Size = new Size(112, 20);
			label44.TabIndex = 1094;
			label44.Text = "Blutdruck";
			label44.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label46
			// 
			label46.Location = new Point(24, 160);
			label46.Name = "label46";
			label46.Size = new Size(112, 20);
			label46.TabIndex = 1092;
			label46.Text = "Triglyceride";
			label46.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label48
			// 
			label48.Location = new Point(24, 128);
			label48.Name = "label48";
			label48.Size = new Size(112, 20);
			label48.TabIndex = 1090;
			label48.Text = "HDL";
			label48.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label49
			// 
			label49.Location = new Point(24, 96);
			label49.Name = "label49";
			label49.Size = new Size(112, 20);
			label49.TabIndex = 1089;
			label49.Text = "Gesamtcholesterin";
			label49.TextAlign = ContentAlignment.MiddleRight;
			// 
			// uxTaille
			// 
			uxTaille.BorderStyle = BorderStyle.FixedSingle;
			uxTaille.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxTaille.Location = new Point(152, 64);
			uxTaille.MaxLength = 3;
			uxTaille.Name = "uxTaille";
			uxTaille.Size = new Size(72, 20);
			uxTaille.TabIndex = 1095;
			uxTaille.Text = "";
			uxTaille.TextAlign = HorizontalAlignment.Right;
			// 
			// uxCholesterin2
			// 
			uxCholesterin2.BorderStyle = BorderStyle.FixedSingle;
			uxCholesterin2.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxCholesterin2.Location = new Point(288, 96);
			uxCholesterin2.MaxLength = 7;
			uxCholesterin2.Name = "uxCholesterin2";
			uxCholesterin2.Size = new Size(48, 20);
			uxCholesterin2.TabIndex = 1097;
			uxCholesterin2.Text = "";
			uxCholesterin2.TextAlign = HorizontalAlignment.Right;
			// 
			// label50
			// 
			label50.Location = new Point(24, 64);
			label50.Name = "label50";
			label50.Size = new Size(112, 20);
			label50.TabIndex = 1087;
			label50.Text = "Taillen-Umfang";
			label50.TextAlign = ContentAlignment.MiddleRight;
			// 
			// uxHdl2
			// 
			uxHdl2.BorderStyle = BorderStyle.FixedSingle;
			uxHdl2.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxHdl2.Location = new Point(288, 128);
			uxHdl2.MaxLength = 7;
			uxHdl2.Name = "uxHdl2";
			uxHdl2.Size = new Size(48, 20);
			uxHdl2.TabIndex = 1099;
			uxHdl2.Text = "";
			uxHdl2.TextAlign = HorizontalAlignment.Right;
			// 
			// uxTriglyceride2
			// 
			uxTriglyceride2.BorderStyle = BorderStyle.FixedSingle;
			uxTriglyceride2.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxTriglyceride2.Location = new Point(288, 160);
			uxTriglyceride2.MaxLength = 7;
			uxTriglyceride2.Name = "uxTriglyceride2";
			uxTriglyceride2.Size = new Size(48, 20);
			uxTriglyceride2.TabIndex = 1103;
			uxTriglyceride2.Text = "";
			uxTriglyceride2.TextAlign = HorizontalAlignment.Right;
			// 
			// uxBlutzucker2
			// 
			uxBlutzucker2.BorderStyle = BorderStyle.FixedSingle;
			uxBlutzucker2.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxBlutzucker2.Location = new Point(288, 192);
			uxBlutzucker2.MaxLength = 7;
			uxBlutzucker2.Name = "uxBlutzucker2";
			uxBlutzucker2.Size = new Size(48, 20);
			uxBlutzucker2.TabIndex = 1105;
			uxBlutzucker2.Text = "";
			uxBlutzucker2.TextAlign = HorizontalAlignment.Right;
			// 
			// label15
			// 
			label15.Location = new Point(232, 296);
			label15.Name = "label15";
			label15.Size = new Size(40, 20);
			label15.TabIndex = 1125;
			label15.Text = "mg/ml";
			label15.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// uxAdiponektin
			// 
			uxAdiponektin.BorderStyle = BorderStyle.FixedSingle;
			uxAdiponektin.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxAdiponektin.Location = new Point(152, 296);
			uxAdiponektin.MaxLength = 3;
			uxAdiponektin.Name = "uxAdiponektin";
			uxAdiponektin.Size = new Size(72, 20);
			uxAdiponektin.TabIndex = 1124;
			uxAdiponektin.Text = "";
			uxAdiponektin.TextAlign = HorizontalAlignment.Right;
			// 
			// uxLeption
			// 
			uxLeption.BorderStyle = BorderStyle.FixedSingle;
			uxLeption.Font = new Font("Microsoft Sans Serif", 8.25F);
			uxLeption.Location = new Point(152, 264);
			uxLeption.MaxLength = 3;
			uxLeption.Name = "uxLeption";
			uxLeption.Size = new Size(72, 20);
			uxLeption.TabIndex = 1121;
			uxLeption.Text = "";
			uxLeption.TextAlign = HorizontalAlignment.Right;
			// 
			// label16
			// 
			label16.Location = new Point(24, 296);
			label16.Name = "label16";
			label16.Size = new Size(112, 20);
			label16.TabIndex = 1123;
			label16.Text = "Adiponektin";
			label16.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			label13.Location = new Point(232, 264);
			label13.Name = "label13";
			label13.Size = new Size(40, 20);
			label13.TabIndex = 1122;
			label13.Text = "mg/ml";
			label13.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			label14.Location = new Point(24, 264);
			label14.Name = "label14";
			label14.Size = new Size(112, 20);
			label14.TabIndex = 1120;
			label14.Text = "Leptin";
			label14.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label32
			// 
			label32.Location = new Point(232, 192);
			label32.Name = "label32";
			label32.Size = new Size(40, 20);
			label32.TabIndex = 1119;
			label32.Text = "mg/dl";
			label32.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label61
			// 
			label61.Location = new Point(24, 32);
			label61.Name = "label61";
			label61.Size = new Size(112, 20);
			label61.TabIndex = 1088;
			label61.Text = "Datum der Messung";
			label61.TextAlign = ContentAlignment.MiddleRight;
			// 
			// uxHeader1
			// 
			uxHeader1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			| AnchorStyles.Right)));
			uxHeader1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			uxHeader1.Location = new Point(8, 8);
			uxHeader1.Name = "uxHeader1";
			uxHeader1.Size = new Size(648, 16);
			uxHeader1.TabIndex = 1127;
			// 
			// uxPrintPreview
			// 
			uxPrintPreview.FlatStyle = FlatStyle.System;
			uxPrintPreview.Location = new Point(504, 56);
			uxPrintPreview.Name = "uxPrintPreview";
			uxPrintPreview.TabIndex = 1128;
			uxPrintPreview.Text = "Vorschau";
			uxPrintPreview.Click += new EventHandler(uxPrintPreview_Click);
			// 
			// uxPrint
			// 
			uxPrint.FlatStyle = FlatStyle.System;
			uxPrint.Location = new Point(424, 56);
			uxPrint.Name = "uxPrint";
			uxPrint.TabIndex = 1128;
			uxPrint.Text = "Drucken";
			uxPrint.Click += new EventHandler(uxPrint_Click);
			// 
			// label1
			// 
			label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			label1.ForeColor = Color.FromArgb(((Int32)(((Byte)(255)))), ((Int32)(((Byte)(128)))), ((Int32)(((Byte)(0)))));
			label1.Location = new Point(424, 32);
			label1.Name = "label1";
			label1.Size = new Size(192, 23);
			label1.TabIndex = 1129;
			label1.Text = "Metabolic Test - Ergebnisse:";
			// 
			// ucMessparameter
			// 
			AutoScroll = true;
			Controls.Add(label1);
			Controls.Add(uxPrintPreview);
			Controls.Add(uxHeader1);
			Controls.Add(uxMeasureDate);
			Controls.Add(label33);
			Controls.Add(label35);
			Controls.Add(label36);
			Controls.Add(label37);
			Controls.Add(label38);
			Controls.Add(label39);
			Controls.Add(label40);
			Controls.Add(label42);
			Controls.Add(label43);
			Controls.Add(uxBlutdruck2);
			Controls.Add(uxBlutdruck1);
			Controls.Add(uxBlutzucker);
			Controls.Add(label45);
			Controls.Add(uxTriglyceride);
			Controls.Add(uxHdl);
			Controls.Add(uxCholesterin);
			Controls.Add(label44);
			Controls.Add(label46);
			Controls.Add(label48);
			Controls.Add(label49);
			Controls.Add(uxTaille);
			Controls.Add(uxCholesterin2);
			Controls.Add(label50);
			Controls.Add(uxHdl2);
			Controls.Add(uxTriglyceride2);
			Controls.Add(uxBlutzucker2);
			Controls.Add(label15);
			Controls.Add(uxAdiponektin);
			Controls.Add(uxLeption);
			Controls.Add(label16);
			Controls.Add(label13);
			Controls.Add(label14);
			Controls.Add(label32);
			Controls.Add(label61);
			Controls.Add(uxPrint);
			Name = "ucMessparameter";
			Size = new Size(664, 416);
			ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Überschreibt den Standard-UserControl_Load-Methode
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The header text is set at load time rather than in InitializeComponent.
			uxHeader1.Text = "Messparameter Metabolisches Syndrom";

		}

		public void LoadPatient(PatientInfo patientInfo)
		{
			_patientInfo = patientInfo;
			// Clears the combo list as well as the text boxes, so entries from an earlier patient
			// or the designer never mix with this patient's records.
			ResetFields(true);

			// Measurements Combo
			MetabolicManager metabolicManager = new MetabolicManager();
            metabolicManager.GetLast(patientInfo.PATIENT_ID, DateTime.Now);
			foreach (MetabolicInfo metabolicInfo in metabolicManager.List(patientInfo.PATIENT_ID))
			{
				// The combo shows the short date, while the record itself rides along as the value
				// that the handlers cast back to MetabolicInfo.
				ComboObject comboObject = new ComboObject(metabolicInfo.Datum.ToShortDateString(), metabolicInfo);
				uxMeasureDate.Items.Add(comboObject);
			}
			// Selecting index 0 raises SelectedIndexChanged, which fills the fields. With no
			// records nothing is selected, and the fields stay empty.
			if (-1 == uxMeasureDate.SelectedIndex && 0 < uxMeasureDate.Items.Count)
			{
				uxMeasureDate.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Passing false keeps the combo items; the selection handler does this to blank only the
		/// values when switching records.
		/// </summary>
		protected void ResetFields(bool doResetAllFields)
		{
			if (doResetAllFields)
				uxMeasureDate.Items.Clear();

			uxTaille.Text = string.Empty;
			uxCholesterin.Text = string.Empty;
			uxCholesterin2.Text = string.Empty;
			uxHdl.Text = string.Empty;
			uxHdl2.Text = string.Empty;
			uxTriglyceride.Text = string.Empty;
			uxTriglyceride2.Text = string.Empty;
			uxBlutzucker.Text = string.Empty;
			uxBlutzucker2.Text = string.Empty;
			uxBlutdruck1.Text = string.Empty;
			uxBlutdruck2.Text = string.Empty;
			uxLeption.Text = string.Empty;
			uxAdiponektin.Text = string.Empty;
		}

		/// <summary>
		/// Carries the information from a MetabolicInfo to UI Controlls
		/// </summary>
		/// <param name="metabolicInfo"></param>
		protected void LoadMetabolicInfoIntoForm(MetabolicInfo metabolicInfo)
		{
			// On null the fields keep whatever ResetFields left in them.
			if (null == metabolicInfo)
				return;

			uxMeasureDate.Text = metabolicInfo.Datum.ToShortDateString();
			uxTaille.Text = string.Format("{0}", metabolicInfo.Bellylength);
			// Each value is written only when it is zero or more; a negative value leaves its box
			// empty. For example, Gesamtcholesterin 200 shows "200" and, beside it, the mmol/l
			// result formatted to two decimals. The waist value has no such check and is always
			// written, and Blutdruck2 is shown only when Blutdruck1 passes its check.
			if (0 <= metabolicInfo.Gesamtcholesterin)
			{
				uxCholesterin.Text = string.Format("{0}", metabolicInfo.Gesamtcholesterin);
				uxCholesterin2.Text = string.Format("{0:N2}", UnitConverter.Cholesterin_mg2mmol(metabolicInfo.Gesamtcholesterin));
			}
			if (0 <= metabolicInfo.Hdl)
			{
				uxHdl.Text = string.Format("{0}", metabolicInfo.Hdl);
				uxHdl2.Text = string.Format("{0:N2}", UnitConverter.HdlCholesterin_mg2mmol(metabolicInfo.Hdl));
			}
			if (0 <= metabolicInfo.Triglyceride)
			{
				uxTriglyceride.Text = string.Format("{0}", metabolicInfo.Triglyceride);
				uxTriglyceride2.Text = string.Format("{0:N2}", UnitConverter.Triglyceride_mg2mmol(metabolicInfo.Triglyceride));
			}
			if (0 <= metabolicInfo.Blutzucker)
			{
				uxBlutzucker.Text = string.Format("{0}", metabolicInfo.Blutzucker);
				uxBlutzucker2.Text = string.Format("{0:N2}", UnitConverter.Bloodsugar_mg2mmol(metabolicInfo.Blutzucker));
			}
			if (0 <= metabolicInfo.Blutdruck1)
			{
				uxBlutdruck1.Text = string.Format("{0}", metabolicInfo.Blutdruck1);
				uxBlutdruck2.Text = string.Format("{0}", metabolicInfo.Blutdruck2);
			}
			if (0.0 <= metabolicInfo.Leptin)
			{
				uxLeption.Text = string.Format("{0:N2}", metabolicInfo.Leptin);
			}
			if (0.0 <= metabolicInfo.Adiponektin)
			{
				uxAdiponektin.Text = string.Format("{0:N2}", metabolicInfo.Adiponektin);
			}
		}

		private void uxMeasureDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Resetting first keeps a previous record's values from lingering in boxes the new
			// record leaves empty.
			ResetFields(false);

			if (null == _patientInfo)
				return;

			ComboObject comboObject = uxMeasureDate.SelectedItem as ComboObject;
			if (null != comboObject)
			{
				MetabolicInfo metabolicInfo = comboObject.Value as MetabolicInfo;
				LoadMetabolicInfoIntoForm(metabolicInfo);
			}
		}

		/// <summary>
		/// Does nothing when no handler is attached or the selection is not a ComboObject holding a
		/// MetabolicInfo.
		/// </summary>
		private void uxPrintPreview_Click(object sender, EventArgs e)
		{
			if (null != OnPrintPreviewMetabolicEvent)
			{
				ComboObject comboObject = uxMeasureDate.SelectedItem as ComboObject;
				if (null != comboObject)
				{
					MetabolicInfo metabolicInfo = comboObject.Value as MetabolicInfo;
					if (null != metabolicInfo)
					{
						this.OnPrintPreviewMetabolicEvent(metabolicInfo, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Same checks as the preview handler, but raises OnPrintMetabolicEvent.
		/// </summary>
		private void uxPrint_Click(object sender, EventArgs e)
		{
			if (null != OnPrintMetabolicEvent)
			{
				ComboObject comboObject = uxMeasureDate.SelectedItem as ComboObject;
				if (null != comboObject)
				{
					MetabolicInfo metabolicInfo = comboObject.Value as MetabolicInfo;
					if (null != metabolicInfo)
					{
						OnPrintMetabolicEvent(metabolicInfo, EventArgs.Empty);
					}
				}
			}
		}
	}
}
