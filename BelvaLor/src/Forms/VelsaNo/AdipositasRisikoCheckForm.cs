/*
 * Runs an eight-question risk questionnaire for one patient as a step-by-step wizard, scores the
 * answers and stores the result. The caller must call LoadPatient before showing the form. That
 * call fills the patient header and preselects the age and BMI answers, and typing a weight later
 * re-selects the BMI answer. Every close attempt goes through the Closing handler. Unless a
 * confirmed wizard cancel has set _canClose, it runs saveResult. saveResult uses checkForm to
 * block closing while any question is unanswered. Otherwise it turns each checked radio button
 * into an answer number, then into points, and stores a FindriskInfo through FindriskManager.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.Helpers;
using ControlLibrary.FormControls;

namespace BelvaLor.Forms.VelsaNo
{
	public class AdipositasRisikoCheckForm : System.Windows.Forms.Form
	{
		private Panel panel1;
		private Label uxLineTop;
		private Label uxQ2WeightLabel;
		/// <summary>
		/// The question-text labels do not all sit in the group their number suggests: uxQ2Q is
		/// inside uxQuestion8, uxQ3Q inside uxQuestion2, and uxQ4Male, uxQ4Female and the uxQ4A*_2
		/// labels inside uxQuestion3. Go by the Controls.Add calls when editing.
		/// </summary>
		private Label uxQ13Q;
		private Label uxQ2Q;
		private Label uxQ3Q;
		private Label uxQ4Q;
		private Label uxQ5Q;
		private Label uxQ7Q;
		private Label uxQ8Q;
		private Label uxMessage;
		private Label uxQ4Male;
		private Label uxQ4Female;
		private Label uxQ4A1_2;
		private Label uxQ4A2_2;
		private Label uxQ4A3_2;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private Label label1;
        private GroupBox uxAllgemein;
        private GroupBox uxQuestion8;
        private GroupBox uxQuestion2;
        private GroupBox uxQuestion3;
        private GroupBox uxQuestion4;
        private GroupBox uxQuestion6;
        private GroupBox uxQuestion7;
        private GroupBox uxQuestion1;
        private GroupBox uxQuestion5;
        private TextBox uxWeight;
        /// <summary>
        /// The five age buttons are created with Enabled = false, so the user cannot change the age
        /// answer and only initAnswers checks one of them.
        /// </summary>
        private RadioButton uxQ1A1;
        private RadioButton uxQ1A2;
        private RadioButton uxQ1A3;
        private RadioButton uxQ1A4;
        private RadioButton uxQ1A5;
        private RadioButton uxQ2A1;
        private RadioButton uxQ2A2;
        private RadioButton uxQ2A3;
        private RadioButton uxQ3A1;
        private RadioButton uxQ3A2;
        private RadioButton uxQ3A3;
        private RadioButton uxQ4A1;
        private RadioButton uxQ4A2;
        private RadioButton uxQ5A1;
        private RadioButton uxQ5A2;
        private RadioButton uxQ8A1;
        private RadioButton uxQ8A2;
        private RadioButton uxQ8A3;
        private RadioButton uxQ6A1;
        private RadioButton uxQ6A2;
        private RadioButton uxQ7A1;
        private RadioButton uxQ7A2;
		private Label uxName;
		private Label uxSex;
		private Label uxAge;
		private Label uxBMI;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		/// <summary>
		/// Set by loadPatientIntoForm; the weight handler returns early while it is null, and
		/// saveResult reads PATIENT_ID from it.
		/// </summary>
		private PatientInfo _patientInfo;
		private Wizard wizard1;
		private WizardPage wizardPage1;
		private WizardPage wizardPage2;
		private WizardPage wizardPage3;
		private WizardPage wizardPage4;
		private WizardPage wizardPage5;
		private WizardPage wizardPage6;
		private WizardPage wizardPage7;
		private WizardPage wizardPage8;
		private WizardPage wizardPage9;
		/// <summary>
		/// Stays 0 until saveResult succeeds, then holds the total taken from FindriskInfo.Summary.
		/// </summary>
		private int _summary;

		/// <summary>
		/// False by default, so any close, including the window's close box, tries to save; only a
		/// confirmed wizard cancel sets it true and skips saving.
		/// </summary>
		private bool _canClose;


		/// <summary>
		/// Gibt den erreichten Punktwert zurück
		/// </summary>
		public int Summary
		{
			get
			{
				return _summary;
			}
		}
		public AdipositasRisikoCheckForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only disposed on an explicit Dispose, not from the finalizer path.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdipositasRisikoCheckForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.uxMessage = new System.Windows.Forms.Label();
			this.uxLineTop = new System.Windows.Forms.Label();
			this.uxQuestion5 = new System.Windows.Forms.GroupBox();
			this.uxQ5A1 = new System.Windows.Forms.RadioButton();
			this.uxQ5A2 = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.uxAllgemein = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.uxBMI = new System.Windows.Forms.Label();
			this.uxName = new System.Windows.Forms.Label();
			this.uxSex = new System.Windows.Forms.Label();
			this.uxAge = new System.Windows.Forms.Label();
			this.uxQuestion8 = new System.Windows.Forms.GroupBox();
			this.uxWeight = new System.Windows.Forms.TextBox();
			this.uxQ2WeightLabel = new System.Windows.Forms.Label();
			this.uxQ8A1 = new System.Windows.Forms.RadioButton();
			this.uxQ8A2 = new System.Windows.Forms.RadioButton();
			this.uxQ8A3 = new System.Windows.Forms.RadioButton();
			this.uxQ2Q = new System.Windows.Forms.Label();
			this.uxQuestion2 = new System.Windows.Forms.GroupBox();
			this.uxQ2A1 = new System.Windows.Forms.RadioButton();
			this.uxQ2A2 = new System.Windows.Forms.RadioButton();
			this.uxQ2A3 = new System.Windows.Forms.RadioButton();
			this.uxQ3Q = new System.Windows.Forms.Label();
			this.uxQuestion3 = new System.Windows.Forms.GroupBox();
			this.uxQ4Male = new System.Windows.Forms.Label();
			this.uxQ3A1 = new System.Windows.Forms.RadioButton();
			this.uxQ3A2 = new System.Windows.Forms.RadioButton();
			this.uxQ3A3 = new System.Windows.Forms.RadioButton();
			this.uxQ4Q = new System.Windows.Forms.Label();
			this.uxQ4Female = new System.Windows.Forms.Label();
			this.uxQ4A1_2 = new System.Windows.Forms.Label();
			this.uxQ4A2_2 = new System.Windows.Forms.Label();
			this.uxQ4A3_2 = new System.Windows.Forms.Label();
			this.uxQuestion4 = new System.Windows.Forms.GroupBox();
			this.uxQ4A1 = new System.Windows.Forms.RadioButton();
			this.uxQ4A2 = new System.Windows.Forms.RadioButton();
			this.uxQ5Q = new System.Windows.Forms.Label();
			this.uxQuestion6 = new System.Windows.Forms.GroupBox();
			this.uxQ6A1 = new System.Windows.Forms.RadioButton();
			this.uxQ6A2 = new System.Windows.Forms.RadioButton();
			this.uxQ7Q = new System.Windows.Forms.Label();
			this.uxQuestion7 = new System.Windows.Forms.GroupBox();
			this.uxQ7A1 = new System.Windows.Forms.RadioButton();
			this.uxQ7A2 = new System.Windows.Forms.RadioButton();
			this.uxQ8Q = new System.Windows.Forms.Label();
			this.uxQuestion1 = new System.Windows.Forms.GroupBox();
			this.uxQ1A1 = new System.Windows.Forms.RadioButton();
			this.uxQ1A2 = new System.Windows.Forms.RadioButton();
			this.uxQ13Q = new System.Windows.Forms.Label();
			this.uxQ1A3 = new System.Windows.Forms.RadioButton();
			this.uxQ1A4 = new System.Windows.Forms.RadioButton();
			this.uxQ1A5 = new System.Windows.Forms.RadioButton();
			this.wizard1 = new ControlLibrary.FormControls.Wizard();
			this.wizardPage2 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage1 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage9 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage8 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage7 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage6 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage5 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage4 = new ControlLibrary.FormControls.WizardPage();
			this.wizardPage3 = new ControlLibrary.FormControls.WizardPage();
			this.panel1.SuspendLayout();
			this.uxQuestion5.SuspendLayout();
			this.uxAllgemein.SuspendLayout();
			this.uxQuestion8.SuspendLayout();
			this.uxQuestion2.SuspendLayout();
			this.uxQuestion3.SuspendLayout();
			this.uxQuestion4.SuspendLayout();
			this.uxQuestion6.SuspendLayout();
			this.uxQuestion7.SuspendLayout();
			this.uxQuestion1.SuspendLayout();
			this.wizard1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.wizardPage1.SuspendLayout();
			this.wizardPage9.SuspendLayout();
			this.wizardPage8.SuspendLayout();
			this.wizardPage7.SuspendLayout();
			this.wizardPage6.SuspendLayout();
			this.wizardPage5.SuspendLayout();
			this.wizardPage4.SuspendLayout();
			this.wizardPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.uxMessage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(552, 64);
			this.panel1.TabIndex = 0;
			// 
			// uxMessage
			// 
			this.uxMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uxMessage.Location = new System.Drawing.Point(16, 16);
			this.uxMessage.Name = "uxMessage";
			this.uxMessage.Size = new System.Drawing.Size(640, 40);
			this.uxMessage.TabIndex = 0;
			this.uxMessage.Text = "CHECKRISK-Fragebogen";
			// 
			// uxLineTop
			// 
			this.uxLineTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uxLineTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxLineTop.Location = new System.Drawing.Point(0, 64);
			this.uxLineTop.Name = "uxLineTop";
			this.uxLineTop.Size = new System.Drawing.Size(552, 2);
			this.uxLineTop.TabIndex = 1;
			// 
			// uxQuestion5
			// 
			this.uxQuestion5.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion5.Controls.Add(this.uxQ5A1);
			this.uxQuestion5.Controls.Add(this.uxQ5A2);
			this.uxQuestion5.Controls.Add(this.label1);
			this.uxQuestion5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion5.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion5.Name = "uxQuestion5";
			this.uxQuestion5.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion5.TabIndex = 500;
			this.uxQuestion5.TabStop = false;
			this.uxQuestion5.Text = "Frage 5";
			// 
			// uxQ5A1
			// 
			this.uxQ5A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ5A1.Location = new System.Drawing.Point(32, 56);
			this.uxQ5A1.Name = "uxQ5A1";
			this.uxQ5A1.TabIndex = 501;
			this.uxQ5A1.Text = "Jeden Tag";
			// 
			// uxQ5A2
			// 
			this.uxQ5A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ5A2.Location = new System.Drawing.Point(32, 80);
			this.uxQ5A2.Name = "uxQ5A2";
			this.uxQ5A2.TabIndex = 502;
			this.uxQ5A2.Text = "Nicht jeden Tag";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label1.Location = new System.Drawing.Point(32, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wie oft essen Sie Obst, Gemüse oder dunkles Brot (Roggen- oder Vollkorn) ?";
			// 
			// uxAllgemein
			// 
			this.uxAllgemein.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxAllgemein.Controls.Add(this.label2);
			this.uxAllgemein.Controls.Add(this.label3);
			this.uxAllgemein.Controls.Add(this.label4);
			this.uxAllgemein.Controls.Add(this.label5);
			this.uxAllgemein.Controls.Add(this.uxBMI);
			this.uxAllgemein.Controls.Add(this.uxName);
			this.uxAllgemein.Controls.Add(this.uxSex);
			this.uxAllgemein.Controls.Add(this.uxAge);
			this.uxAllgemein.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxAllgemein.Location = new System.Drawing.Point(16, 16);
			this.uxAllgemein.Name = "uxAllgemein";
			this.uxAllgemein.Size = new System.Drawing.Size(520, 256);
			this.uxAllgemein.TabIndex = 1;
			this.uxAllgemein.TabStop = false;
			this.uxAllgemein.Text = "Patientendaten";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 97);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "BMI";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Name";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(32, 49);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(92, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Geschlecht";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(32, 73);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(92, 23);
			this.label5.TabIndex = 4;
			this.label5.Text = "Alter";
			// 
			// uxBMI
			// 
			this.uxBMI.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxBMI.Location = new System.Drawing.Point(136, 97);
			this.uxBMI.Name = "uxBMI";
			this.uxBMI.Size = new System.Drawing.Size(372, 23);
			this.uxBMI.TabIndex = 2;
			this.uxBMI.Text = "BMI";
			// 
			// uxName
			// 
			this.uxName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxName.Location = new System.Drawing.Point(136, 25);
			this.uxName.Name = "uxName";
			this.uxName.Size = new System.Drawing.Size(372, 23);
			this.uxName.TabIndex = 1;
			this.uxName.Text = "Name";
			// 
			// uxSex
			// 
			this.uxSex.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxSex.Location = new System.Drawing.Point(136, 49);
			this.uxSex.Name = "uxSex";
			this.uxSex.Size = new System.Drawing.Size(372, 23);
			this.uxSex.TabIndex = 1;
			this.uxSex.Text = "Geschlecht";
			// 
			// uxAge
			// 
			this.uxAge.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxAge.Location = new System.Drawing.Point(136, 73);
			this.uxAge.Name = "uxAge";
			this.uxAge.Size = new System.Drawing.Size(372, 23);
			this.uxAge.TabIndex = 1;
			this.uxAge.Text = "Alter";
			// 
			// uxQuestion8
			// 
			this.uxQuestion8.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion8.Controls.Add(this.uxWeight);
			this.uxQuestion8.Controls.Add(this.uxQ2WeightLabel);
			this.uxQuestion8.Controls.Add(this.uxQ8A1);
			this.uxQuestion8.Controls.Add(this.uxQ8A2);
			this.uxQuestion8.Controls.Add(this.uxQ8A3);
			this.uxQuestion8.Controls.Add(this.uxQ2Q);
			this.uxQuestion8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion8.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion8.Name = "uxQuestion8";
			this.uxQuestion8.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion8.TabIndex = 900;
			this.uxQuestion8.TabStop = false;
			this.uxQuestion8.Text = "Frage 8";
			// 
			// uxWeight
			// 
			this.uxWeight.Location = new System.Drawing.Point(112, 72);
			this.uxWeight.Name = "uxWeight";
			this.uxWeight.Size = new System.Drawing.Size(40, 21);
			this.uxWeight.TabIndex = 801;
			this.uxWeight.Text = "0";
			this.uxWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.uxWeight.TextChanged += new System.EventHandler(this.uxWeight_TextChanged);
			// 
			// uxQ2WeightLabel
			// 
			this.uxQ2WeightLabel.Location = new System.Drawing.Point(32, 72);
			this.uxQ2WeightLabel.Name = "uxQ2WeightLabel";
			this.uxQ2WeightLabel.Size = new System.Drawing.Size(80, 23);
			this.uxQ2WeightLabel.TabIndex = 1;
			this.uxQ2WeightLabel.Text = "Gewicht [kg]:";
			this.uxQ2WeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxQ8A1
			// 
			this.uxQ8A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ8A1.Location = new System.Drawing.Point(32, 104);
			this.uxQ8A1.Name = "uxQ8A1";
			this.uxQ8A1.TabIndex = 802;
			this.uxQ8A1.Text = "unter 25 kg/m²";
			// 
			// uxQ8A2
			// 
			this.uxQ8A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ8A2.Location = new System.Drawing.Point(32, 136);
			this.uxQ8A2.Name = "uxQ8A2";
			this.uxQ8A2.TabIndex = 803;
			this.uxQ8A2.Text = "25 bis 30 kg/m²";
			// 
			// uxQ8A3
			// 
			this.uxQ8A3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ8A3.Location = new System.Drawing.Point(32, 168);
			this.uxQ8A3.Name = "uxQ8A3";
			this.uxQ8A3.TabIndex = 804;
			this.uxQ8A3.Text = "über 30 kg/m²";
			// 
			// uxQ2Q
			// 
			this.uxQ2Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ2Q.Location = new System.Drawing.Point(32, 25);
			this.uxQ2Q.Name = "uxQ2Q";
			this.uxQ2Q.Size = new System.Drawing.Size(456, 40);
			this.uxQ2Q.TabIndex = 0;
			this.uxQ2Q.Text = "Wie ist bei Ihnen das Verhältnis von Körpergröße zu Körpergewicht (Body-Mass-Inde" +
				"x) ?";
			// 
			// uxQuestion2
			// 
			this.uxQuestion2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion2.Controls.Add(this.uxQ2A1);
			this.uxQuestion2.Controls.Add(this.uxQ2A2);
			this.uxQuestion2.Controls.Add(this.uxQ2A3);
			this.uxQuestion2.Controls.Add(this.uxQ3Q);
			this.uxQuestion2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion2.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion2.Name = "uxQuestion2";
			this.uxQuestion2.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion2.TabIndex = 200;
			this.uxQuestion2.TabStop = false;
			this.uxQuestion2.Text = "Frage 2";
			// 
			// uxQ2A1
			// 
			this.uxQ2A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ2A1.Location = new System.Drawing.Point(32, 56);
			this.uxQ2A1.Name = "uxQ2A1";
			this.uxQ2A1.TabIndex = 201;
			this.uxQ2A1.Text = "Nein";
			// 
			// uxQ2A2
			// 
			this.uxQ2A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ2A2.Location = new System.Drawing.Point(32, 80);
			this.uxQ2A2.Name = "uxQ2A2";
			this.uxQ2A2.Size = new System.Drawing.Size(424, 24);
			this.uxQ2A2.TabIndex = 202;
			this.uxQ2A2.Text = "Ja, in der nahen Verwandschaft bei leiblichen Eltern, Kinder, Geschwistern";
			// 
			// uxQ2A3
			// 
			this.uxQ2A3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ2A3.Location = new System.Drawing.Point(32, 104);
			this.uxQ2A3.Name = "uxQ2A3";
			this.uxQ2A3.Size = new System.Drawing.Size(424, 24);
			this.uxQ2A3.TabIndex = 203;
			this.uxQ2A3.Text = "Ja, in der entfernten Verwandschaft bei leiblichen Großeltern, Tanten, Onkel, Cou" +
				"sinen oder Cousins";
			// 
			// uxQ3Q
			// 
			this.uxQ3Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ3Q.Location = new System.Drawing.Point(32, 24);
			this.uxQ3Q.Name = "uxQ3Q";
			this.uxQ3Q.Size = new System.Drawing.Size(456, 32);
			this.uxQ3Q.TabIndex = 0;
			this.uxQ3Q.Text = "Wurde bei mindestens einem Mitglied Ihrer Verwandschaft Diabetes diagnostiziert ?" +
				"";
			// 
			// uxQuestion3
			// 
			this.uxQuestion3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion3.Controls.Add(this.uxQ4Male);
			this.uxQuestion3.Controls.Add(this.uxQ3A1);
			this.uxQuestion3.Controls.Add(this.uxQ3A2);
			this.uxQuestion3.Controls.Add(this.uxQ3A3);
			this.uxQuestion3.Controls.Add(this.uxQ4Q);
			this.uxQuestion3.Controls.Add(this.uxQ4Female);
			this.uxQuestion3.Controls.Add(this.uxQ4A1_2);
			this.uxQuestion3.Controls.Add(this.uxQ4A2_2);
			this.uxQuestion3.Controls.Add(this.uxQ4A3_2);
			this.uxQuestion3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion3.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion3.Name = "uxQuestion3";
			this.uxQuestion3.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion3.TabIndex = 300;
			this.uxQuestion3.TabStop = false;
			this.uxQuestion3.Text = "Frage 3";
			// 
			// uxQ4Male
			// 
			this.uxQ4Male.Location = new System.Drawing.Point(48, 56);
			this.uxQ4Male.Name = "uxQ4Male";
			this.uxQ4Male.TabIndex = 1;
			this.uxQ4Male.Text = "Männer";
			// 
			// uxQ3A1
			// 
			this.uxQ3A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ3A1.Location = new System.Drawing.Point(32, 80);
			this.uxQ3A1.Name = "uxQ3A1";
			this.uxQ3A1.TabIndex = 301;
			this.uxQ3A1.Text = "unter 94 cm";
			// 
			// uxQ3A2
			// 
			this.uxQ3A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ3A2.Location = new System.Drawing.Point(32, 104);
			this.uxQ3A2.Name = "uxQ3A2";
			this.uxQ3A2.TabIndex = 302;
			this.uxQ3A2.Text = "94 bis 102 cm";
			// 
			// uxQ3A3
			// 
			this.uxQ3A3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ3A3.Location = new System.Drawing.Point(32, 128);
			this.uxQ3A3.Name = "uxQ3A3";
			this.uxQ3A3.TabIndex = 303;
			this.uxQ3A3.Text = "über 102 cm";
			// 
			// uxQ4Q
			// 
			this.uxQ4Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ4Q.Location = new System.Drawing.Point(32, 25);
			this.uxQ4Q.Name = "uxQ4Q";
			this.uxQ4Q.Size = new System.Drawing.Size(456, 23);
			this.uxQ4Q.TabIndex = 0;
			this.uxQ4Q.Text = "Welchen Taillen-Umfang messen Sie auf Höhe des Bauchnabels ?";
			// 
			// uxQ4Female
			// 
			this.uxQ4Female.Location = new System.Drawing.Point(160, 56);
			this.uxQ4Female.Name = "uxQ4Female";
			this.uxQ4Female.TabIndex = 1;
			this.uxQ4Female.Text = "Frauen";
			// 
			// uxQ4A1_2
			// 
			this.uxQ4A1_2.Location = new System.Drawing.Point(160, 80);
			this.uxQ4A1_2.Name = "uxQ4A1_2";
			this.uxQ4A1_2.TabIndex = 1;
			this.uxQ4A1_2.Text = "unter 80 cm";
			this.uxQ4A1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxQ4A2_2
			// 
			this.uxQ4A2_2.Location = new System.Drawing.Point(160, 104);
			this.uxQ4A2_2.Name = "uxQ4A2_2";
			this.uxQ4A2_2.TabIndex = 1;
			this.uxQ4A2_2.Text = "80 bis 88 cm";
			this.uxQ4A2_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxQ4A3_2
			// 
			this.uxQ4A3_2.Location = new System.Drawing.Point(160, 128);
			this.uxQ4A3_2.Name = "uxQ4A3_2";
			this.uxQ4A3_2.TabIndex = 1;
			this.uxQ4A3_2.Text = "über 88 cm";
			this.uxQ4A3_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxQuestion4
			// 
			this.uxQuestion4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion4.Controls.Add(this.uxQ4A1);
			this.uxQuestion4.Controls.Add(this.uxQ4A2);
			this.uxQuestion4.Controls.Add(this.uxQ5Q);
			this.uxQuestion4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion4.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion4.Name = "uxQuestion4";
			this.uxQuestion4.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion4.TabIndex = 400;
			this.uxQuestion4.TabStop = false;
			this.uxQuestion4.Text = "Frage 4";
			// 
			// uxQ4A1
			// 
			this.uxQ4A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ4A1.Location = new System.Drawing.Point(32, 56);
			this.uxQ4A1.Name = "uxQ4A1";
			this.uxQ4A1.TabIndex = 401;
			this.uxQ4A1.Text = "Ja";
			// 
			// uxQ4A2
			// 
			this.uxQ4A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ4A2.Location = new System.Drawing.Point(32, 80);
			this.uxQ4A2.Name = "uxQ4A2";
			this.uxQ4A2.TabIndex = 402;
			this.uxQ4A2.Text = "Nein";
			// 
			// uxQ5Q
			// 
			this.uxQ5Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ5Q.Location = new System.Drawing.Point(32, 25);
			this.uxQ5Q.Name = "uxQ5Q";
			this.uxQ5Q.Size = new System.Drawing.Size(456, 32);
			this.uxQ5Q.TabIndex = 0;
			this.uxQ5Q.Text = "Haben Sie täglich mindestens 30 Minuten körperliche Bewegung ?";
			// 
			// uxQuestion6
			// 
			this.uxQuestion6.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion6.Controls.Add(this.uxQ6A1);
			this.uxQuestion6.Controls.Add(this.uxQ6A2);
			this.uxQuestion6.Controls.Add(this.uxQ7Q);
			this.uxQuestion6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion6.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion6.Name = "uxQuestion6";
			this.uxQuestion6.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion6.TabIndex = 600;
			this.uxQuestion6.TabStop = false;
			this.uxQuestion6.Text = "Frage 6";
			// 
			// uxQ6A1
			// 
			this.uxQ6A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ6A1.Location = new System.Drawing.Point(32, 56);
			this.uxQ6A1.Name = "uxQ6A1";
			this.uxQ6A1.Size = new System.Drawing.Size(248, 24);
			this.uxQ6A1.TabIndex = 601;
			this.uxQ6A1.Text = "Nein";
			// 
			// uxQ6A2
			// 
			this.uxQ6A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ6A2.Location = new System.Drawing.Point(32, 80);
			this.uxQ6A2.Name = "uxQ6A2";
			this.uxQ6A2.Size = new System.Drawing.Size(248, 24);
			this.uxQ6A2.TabIndex = 602;
			this.uxQ6A2.Text = "Ja";
			// 
			// uxQ7Q
			// 
			this.uxQ7Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ7Q.Location = new System.Drawing.Point(32, 25);
			this.uxQ7Q.Name = "uxQ7Q";
			this.uxQ7Q.Size = new System.Drawing.Size(456, 32);
			this.uxQ7Q.TabIndex = 0;
			this.uxQ7Q.Text = "Wurden Ihnen schon einmal Medikamente gegen Bluthochdruck verordnet ?";
			// 
			// uxQuestion7
			// 
			this.uxQuestion7.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion7.Controls.Add(this.uxQ7A1);
			this.uxQuestion7.Controls.Add(this.uxQ7A2);
			this.uxQuestion7.Controls.Add(this.uxQ8Q);
			this.uxQuestion7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion7.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion7.Name = "uxQuestion7";
			this.uxQuestion7.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion7.TabIndex = 700;
			this.uxQuestion7.TabStop = false;
			this.uxQuestion7.Text = "Frage 7";
			// 
			// uxQ7A1
			// 
			this.uxQ7A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ7A1.Location = new System.Drawing.Point(32, 64);
			this.uxQ7A1.Name = "uxQ7A1";
			this.uxQ7A1.TabIndex = 701;
			this.uxQ7A1.Text = "Nein";
			// 
			// uxQ7A2
			// 
			this.uxQ7A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ7A2.Location = new System.Drawing.Point(32, 88);
			this.uxQ7A2.Name = "uxQ7A2";
			this.uxQ7A2.TabIndex = 702;
			this.uxQ7A2.Text = "Ja";
			// 
			// uxQ8Q
			// 
			this.uxQ8Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ8Q.Location = new System.Drawing.Point(32, 25);
			this.uxQ8Q.Name = "uxQ8Q";
			this.uxQ8Q.Size = new System.Drawing.Size(456, 40);
			this.uxQ8Q.TabIndex = 0;
			this.uxQ8Q.Text = "Wurden bei ärztlichen Untersuchungen schon einmal zu hohe Blutzuckerwerte festges" +
				"tellt ?";
			// 
			// uxQuestion1
			// 
			this.uxQuestion1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQuestion1.Controls.Add(this.uxQ1A1);
			this.uxQuestion1.Controls.Add(this.uxQ1A2);
			this.uxQuestion1.Controls.Add(this.uxQ13Q);
			this.uxQuestion1.Controls.Add(this.uxQ1A3);
			this.uxQuestion1.Controls.Add(this.uxQ1A4);
			this.uxQuestion1.Controls.Add(this.uxQ1A5);
			this.uxQuestion1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQuestion1.Location = new System.Drawing.Point(16, 16);
			this.uxQuestion1.Name = "uxQuestion1";
			this.uxQuestion1.Size = new System.Drawing.Size(520, 256);
			this.uxQuestion1.TabIndex = 100;
			this.uxQuestion1.TabStop = false;
			this.uxQuestion1.Text = "Frage 1";
			// 
			// uxQ1A1
			// 
			this.uxQ1A1.Enabled = false;
			this.uxQ1A1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ1A1.Location = new System.Drawing.Point(32, 56);
			this.uxQ1A1.Name = "uxQ1A1";
			this.uxQ1A1.TabIndex = 101;
			this.uxQ1A1.Text = "unter 35 Jahren";
			// 
			// uxQ1A2
			// 
			this.uxQ1A2.Enabled = false;
			this.uxQ1A2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ1A2.Location = new System.Drawing.Point(32, 80);
			this.uxQ1A2.Name = "uxQ1A2";
			this.uxQ1A2.TabIndex = 102;
			this.uxQ1A2.Text = "35 bis 44 Jahre";
			// 
			// uxQ13Q
			// 
			this.uxQ13Q.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxQ13Q.Location = new System.Drawing.Point(32, 25);
			this.uxQ13Q.Name = "uxQ13Q";
			this.uxQ13Q.Size = new System.Drawing.Size(456, 23);
			this.uxQ13Q.TabIndex = 0;
			this.uxQ13Q.Text = "Wie alt sind Sie ?";
			// 
			// uxQ1A3
			// 
			this.uxQ1A3.Enabled = false;
			this.uxQ1A3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ1A3.Location = new System.Drawing.Point(32, 104);
			this.uxQ1A3.Name = "uxQ1A3";
			this.uxQ1A3.TabIndex = 103;
			this.uxQ1A3.Text = "45 bis 54 Jahre";
			// 
			// uxQ1A4
			// 
			this.uxQ1A4.Enabled = false;
			this.uxQ1A4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ1A4.Location = new System.Drawing.Point(32, 128);
			this.uxQ1A4.Name = "uxQ1A4";
			this.uxQ1A4.TabIndex = 104;
			this.uxQ1A4.Text = "55 bis 64 Jahre";
			// 
			// uxQ1A5
			// 
			this.uxQ1A5.Enabled = false;
			this.uxQ1A5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxQ1A5.Location = new System.Drawing.Point(32, 152);
			this.uxQ1A5.Name = "uxQ1A5";
			this.uxQ1A5.TabIndex = 105;
			this.uxQ1A5.Text = "älter als 64 Jahre";
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.wizardPage1);
			this.wizard1.Controls.Add(this.wizardPage9);
			this.wizard1.Controls.Add(this.wizardPage8);
			this.wizard1.Controls.Add(this.wizardPage7);
			this.wizard1.Controls.Add(this.wizardPage6);
			this.wizard1.Controls.Add(this.wizardPage5);
			this.wizard1.Controls.Add(this.wizardPage4);
			this.wizard1.Controls.Add(this.wizardPage3);
			this.wizard1.Controls.Add(this.wizardPage2);
			this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wizard1.Location = new System.Drawing.Point(0, 66);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new ControlLibrary.FormControls.WizardPage[] {
																						 this.wizardPage1,
																						 this.wizardPage2,
																						 this.wizardPage3,
																						 this.wizardPage4,
																						 this.wizardPage5,
																						 this.wizardPage6,
																						 this.wizardPage7,
																						 this.wizardPage8,
																						 this.wizardPage9});
			this.wizard1.Size = new System.Drawing.Size(552, 338);
			this.wizard1.TabIndex = 5;
			this.wizard1.CloseFromCancel += new System.ComponentModel.CancelEventHandler(this.wizard1_CloseFromCancel);
			// 
			// wizardPage2
			// 
			this.wizardPage2.Controls.Add(this.uxQuestion1);
			this.wizardPage2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage2.IsFinishPage = false;
			this.wizardPage2.Location = new System.Drawing.Point(0, 0);
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Size = new System.Drawing.Size(552, 290);
			this.wizardPage2.TabIndex = 2;
			// 
			// wizardPage1
			// 
			this.wizardPage1.Controls.Add(this.uxAllgemein);
			this.wizardPage1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage1.IsFinishPage = false;
			this.wizardPage1.Location = new System.Drawing.Point(0, 0);
			this.wizardPage1.Name = "wizardPage1";
			this.wizardPage1.Size = new System.Drawing.Size(552, 290);
			this.wizardPage1.TabIndex = 1;
			// 
			// wizardPage9
			// 
			this.wizardPage9.Controls.Add(this.uxQuestion8);
			this.wizardPage9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage9.IsFinishPage = false;
			this.wizardPage9.Location = new System.Drawing.Point(0, 0);
			this.wizardPage9.Name = "wizardPage9";
			this.wizardPage9.Size = new System.Drawing.Size(552, 290);
			this.wizardPage9.TabIndex = 9;
			// 
			// wizardPage8
			// 
			this.wizardPage8.Controls.Add(this.uxQuestion7);
			this.wizardPage8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage8.IsFinishPage = false;
			this.wizardPage8.Location = new System.Drawing.Point(0, 0);
			this.wizardPage8.Name = "wizardPage8";
			this.wizardPage8.Size = new System.Drawing.Size(552, 290);
			this.wizardPage8.TabIndex = 8;
			// 
			// wizardPage7
			// 
			this.wizardPage7.Controls.Add(this.uxQuestion6);
			this.wizardPage7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage7.IsFinishPage = false;
			this.wizardPage7.Location = new System.Drawing.Point(0, 0);
			this.wizardPage7.Name = "wizardPage7";
			this.wizardPage7.Size = new System.Drawing.Size(552, 290);
			this.wizardPage7.TabIndex = 7;
			// 
			// wizardPage6
			// 
			this.wizardPage6.Controls.Add(this.uxQuestion5);
			this.wizardPage6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage6.IsFinishPage = false;
			this.wizardPage6.Location = new System.Drawing.Point(0, 0);
			this.wizardPage6.Name = "wizardPage6";
			this.wizardPage6.Size = new System.Drawing.Size(552, 290);
			this.wizardPage6.TabIndex = 6;
			// 
			// wizardPage5
			// 
			this.wizardPage5.Controls.Add(this.uxQuestion4);
			this.wizardPage5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage5.IsFinishPage = false;
			this.wizardPage5.Location = new System.Drawing.Point(0, 0);
			this.wizardPage5.Name = "wizardPage5";
			this.wizardPage5.Size = new System.Drawing.Size(552, 290);
			this.wizardPage5.TabIndex = 5;
			// 
			// wizardPage4
			// 
			this.wizardPage4.Controls.Add(this.uxQuestion3);
			this.wizardPage4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage4.IsFinishPage = false;
			this.wizardPage4.Location = new System.Drawing.Point(0, 0);
			this.wizardPage4.Name = "wizardPage4";
			this.wizardPage4.Size = new System.Drawing.Size(552, 290);
			this.wizardPage4.TabIndex = 4;
			// 
			// wizardPage3
			// 
			this.wizardPage3.Controls.Add(this.uxQuestion2);
			this.wizardPage3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPage3.IsFinishPage = false;
			this.wizardPage3.Location = new System.Drawing.Point(0, 0);
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Size = new System.Drawing.Size(552, 290);
			this.wizardPage3.TabIndex = 3;
			// 
			// AdipositasRisikoCheckForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(552, 404);
			this.Controls.Add(this.wizard1);
			this.Controls.Add(this.uxLineTop);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 400);
			this.Name = "AdipositasRisikoCheckForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BelvaLorosition";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AdipositasRisikoCheckForm_Closing);
			this.panel1.ResumeLayout(false);
			this.uxQuestion5.ResumeLayout(false);
			this.uxAllgemein.ResumeLayout(false);
			this.uxQuestion8.ResumeLayout(false);
			this.uxQuestion2.ResumeLayout(false);
			this.uxQuestion3.ResumeLayout(false);
			this.uxQuestion4.ResumeLayout(false);
			this.uxQuestion6.ResumeLayout(false);
			this.uxQuestion7.ResumeLayout(false);
			this.uxQuestion1.ResumeLayout(false);
			this.wizard1.ResumeLayout(false);
			this.wizardPage2.ResumeLayout(false);
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage9.ResumeLayout(false);
			this.wizardPage8.ResumeLayout(false);
			this.wizardPage7.ResumeLayout(false);
			this.wizardPage6.ResumeLayout(false);
			this.wizardPage5.ResumeLayout(false);
			this.wizardPage4.ResumeLayout(false);
			this.wizardPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Daten-Handling
		/// <summary>
		/// Lädt die Daten eines Patienten in die Form
		/// </summary>
		/// <param name="patientInfo">zu ladender Patient</param>
		public void LoadPatient(PatientInfo patientInfo)
		{
			loadPatientIntoForm(patientInfo);
		}

		
		/// <summary>
		/// Überträgt die Patientendaten in die Form
		/// </summary>
		private void loadPatientIntoForm(PatientInfo patientInfo)
		{
			// A null patient sets DialogResult to Abort and leaves every label and answer
			// untouched.
			if(null == patientInfo)
			{
				DialogResult = DialogResult.Abort;
				return;
			}
			_patientInfo = patientInfo;
			uxName.Text = string.Format("{0}, {1}",patientInfo.NAME, patientInfo.VORNAME);
			uxSex.Text = string.Format("{0}", patientInfo.GESCHLECHT == SexEnum.Male ? "männlich" : "weiblich");
			uxAge.Text = string.Format("{0:N0} Jahre",patientInfo.Age);
			uxBMI.Text = string.Format("{0:N1} kg/m²",patientInfo.Bmi);
			// Runs after _patientInfo is assigned. Checking uxQ8 buttons here does not need the
			// weight handler.
			initAnswers(patientInfo.Age, patientInfo.Bmi);
		}

		/// <summary>
		/// Setzt die Default-Antworten zu aus den Patientendaten
		/// </summary>
		/// <param name="age">Alter in Jahren</param>
		/// <param name="bmi">BMI in kg/m²</param>
		private void initAnswers(int age, double bmi)
		{
			// Alter 
			if(35 > age)
				uxQ1A1.Checked = true;
			else if(35 <= age && 44 >= age)
				uxQ1A2.Checked = true;
			else if(45 <= age && 54 >= age)
				uxQ1A3.Checked = true;
			else if(54 <= age && 64 >= age)
				uxQ1A4.Checked = true;
			else if(64 < age)
				uxQ1A5.Checked = true;

			// BMI
			if(25 > bmi)
				uxQ8A1.Checked = true;
			else if(25 <= bmi && bmi <= 30)
				uxQ8A2.Checked = true;
			else
				uxQ8A3.Checked = true;

			uxAllgemein.Select();
			uxAllgemein.Focus();
		}		

		/// <summary>
		/// Prüft Form auf vollständigkeit der Antworten
		/// </summary>
		/// <returns>Nummer der ersten Frage ohne Antwort, sonst 0</returns>
		private int checkForm()
		{
			int returnValue = 0;

			// Questions are checked in order 1 to 8, so the first unanswered one wins; its group
			// box is selected before the number is returned.
			if(!uxQ1A1.Checked && !uxQ1A2.Checked && !uxQ1A3.Checked && !uxQ1A4.Checked && !uxQ1A5.Checked)
			{
				uxQuestion1.Select();
				return 1;
			}
			if(!uxQ2A1.Checked && !uxQ2A2.Checked && !uxQ2A3.Checked)
			{
				uxQuestion2.Select();
				return 2;
			}
			if(!uxQ3A1.Checked && !uxQ3A2.Checked && !uxQ3A3.Checked)
			{
				uxQuestion3.Select();
				return 3;
			}
			if(!uxQ4A1.Checked && !uxQ4A2.Checked )
			{
				uxQuestion4.Select();
				return 4;
			}
			if(!uxQ5A1.Checked && !uxQ5A2.Checked )
			{
				uxQuestion5.Select();
				return 5;
			}
			if(!uxQ6A1.Checked && !uxQ6A2.Checked )
			{
				uxQuestion6.Select();
				return 6;
			}
			if(!uxQ7A1.Checked && !uxQ7A2.Checked )
			{
				uxQuestion7.Select();
				return 7;
			}
			if(!uxQ8A1.Checked && !uxQ8A2.Checked && !uxQ8A3.Checked )
			{
				uxQuestion8.Select();
				return 8;
			}
			return returnValue;
		}

		/// <summary>
		/// Ermittelt die Nummer der ausgewählen Antwort in jeder Frage
		/// </summary>
		/// <param name="questionNumber">Fragenummer</param>
		/// <returns>Antwortnummer der Frage</returns>
		private int getAnswerNumber(int questionNumber)
		{
			// Returns 0 for a question with no checked button or a number outside 1 to 8. Radio
			// buttons in one group box are exclusive, so at most one match per case.
			switch(questionNumber)
			{
				case 1:
					if(uxQ1A1.Checked)
						return 1;
					if(uxQ1A2.Checked)
						return 2;
					if(uxQ1A3.Checked)
						return 3;
					if(uxQ1A4.Checked)
						return 4;
					if(uxQ1A5.Checked)
						return 5;
					break;
				case 2:
					if(uxQ2A1.Checked)
						return 1;
					if(uxQ2A2.Checked)
						return 2;
					if(uxQ2A3.Checked)
						return 3;
					break;
				case 3:
					if(uxQ3A1.Checked)
						return 1;
					if(uxQ3A2.Checked)
						return 2;
					if(uxQ3A3.Checked)
						return 3;
					break;
				case 4:
					if(uxQ4A1.Checked)
						return 1;
					if(uxQ4A2.Checked)
						return 2;
					break;
				case 5:
					if(uxQ5A1.Checked)
						return 1;
					if(uxQ5A2.Checked)
						return 2;
					break;
				case 6:
					if(uxQ6A1.Checked)
						return 1;
					if(uxQ6A2.Checked)
						return 2;
					break;
				case 7:
					if(uxQ7A1.Checked)
						return 1;
					if(uxQ7A2.Checked)
						return 2;
					break;
				case 8:
					if(uxQ8A1.Checked)
						return 1;
					if(uxQ8A2.Checked)
						return 2;
					if(uxQ8A3.Checked)
						return 3;
					break;
			}
			return 0;
		}
		/// <summary>
		/// Ermittelt die Punkte der ausgewählten Antwort
		/// </summary>
		/// <param name="questionNumber">Fragenummer</param>
		/// <param name="answerNumber">Antwortnummer</param>
		/// <returns>zugeordnete Punkte</returns>
		private int getPoints(int questionNumber, int answerNumber)
		{
			// Points per answer. In saveResult this only runs after checkForm returned 0, so each
			// answerNumber is at least 1. Example: age 50 (answer 3, 2 points), close relatives
			// (5), waist 94 to 102 cm (3), question 4 answer 2 (2), not every day (1), question 6
			// Ja (2), question 7 Nein (0), BMI 27 (1), giving Points1..Points8 of 2,5,3,2,1,2,0,1.
			int returnValue = 0;
			switch(questionNumber)
			{
				case 1:
					// Answer 1 (under 35) gives 0, and answer 5 (over 64) gives 4.
					returnValue = answerNumber - 1; // (Alter: 35 bis 44 = 1, 45 bis 54 = 2, 55 bis 64 = 3, über 64 = 4)
					break;
				case 2:
					switch(answerNumber)
					{
						case 1: // Nein
							returnValue = 0;
							break;
						case 2: // Ja, in der nahen Verwandschaft bei leiblichen Eltern, Kinder, Geschwistern
							returnValue = 5;
							break;
						case 3: // Ja, in der entfernten Verwandschaft bei leiblichen Großeltern, Tanten, Onkel, Cousinen oder Cousins
							returnValue = 3;
							break;
					}
					break;
				case 3:
					switch(answerNumber)
					{
						case 1: // unter 94 cm
							returnValue = 0;
							break;
						case 2: // 94 bis 102 cm
							returnValue = 3;
							break;
						case 3: // über 102 cm
							returnValue = 4;
							break;
					}
					break;
				case 4:
					switch(answerNumber)
					{
						case 1:
							returnValue = 0;
							break;
						case 2:
							returnValue = 2;
							break;
					}
					break;
				case 5:
					switch(answerNumber)
					{
						case 1: // Jeden Tag
							returnValue = 0;
							break;
						case 2: // Nicht jeden Tag
							returnValue = 1;
							break;
					}
					break;
				case 6:
					switch(answerNumber)
					{
						case 1: // Nein
							returnValue = 0;
							break;
						case 2: // Ja
							returnValue = 2;
							break;
					}
					break;
				case 7:
					switch(answerNumber)
					{
						case 1: // Nein
							returnValue = 0;
							break;
						case 2: // ja
							returnValue = 5;
							break;
					}
					break;
				case 8:
					switch(answerNumber)
					{
						case 1: // Body-Mass-Index unter 25
							returnValue = 0;
							break;
						case 2: // Body-Mass-Index zwischen 25 & 30
							returnValue = 1;
							break;
						case 3: // Body-Mass-Index über 30
							returnValue = 3;
							break;
					}
					break;
			}
			return returnValue;
		}
		#endregion

		/// <summary>
		/// berechnet den BMI-Wert aus der eingegebenen Patientengröße und dem eingegebenen Gewicht
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void uxWeight_TextChanged(object sender, EventArgs e)
		{
			// The designer sets uxWeight.Text to "0" before any patient is loaded, and this guard
			// makes that early TextChanged do nothing.
			if(null == _patientInfo)
				return;
			try
			{
				// Needs a positive stored height and a non-empty weight. Text that double.Parse
				// rejects, such as a half-typed "7,", throws into the empty catch and leaves the
				// current BMI answer as it was.
				if(0 < _patientInfo.ST_GROESSE && 0 < uxWeight.Text.Length)
				{
					// The height is cast to int before BiaCalc.GetBmi, so any fractional part is
					// dropped.
					double bmi = BiaCalc.GetBmi((int)_patientInfo.ST_GROESSE, double.Parse(uxWeight.Text));
					// Same bands as initAnswers: 24.9 selects answer 1, both 25 and 30 select
					// answer 2, and 30.1 selects answer 3.
					if(bmi < 25)
						uxQ8A1.Checked = true;
					else if(25 <= bmi && bmi <= 30)
						uxQ8A2.Checked = true;
					else
						uxQ8A3.Checked = true;
				}
			}
			catch{}
		}
		/// <summary>
		/// Speichert die eingegebenen Werte
		/// </summary>
		private bool saveResult()
		{
			// On a missing answer the wizard is moved with the question number and the user is
			// warned. The false result makes the Closing handler cancel the close.
			int emptyQuestion = checkForm();
			if( 0 < emptyQuestion)
			{
				wizard1.NextTo(emptyQuestion);
				FormHelper.ShowWarning(string.Format("Bitte die Frage Nr. {0} beantworten!", emptyQuestion));
				return false;
			}

			// Ergebnis Speichern
			FindriskInfo findInfo = new FindriskInfo();
			findInfo.Patient_FK = _patientInfo.PATIENT_ID;
			findInfo.Datum = DateTime.Now;
			findInfo.Points1 = getPoints(1, getAnswerNumber(1));
			findInfo.Points2 = getPoints(2, getAnswerNumber(2));
			findInfo.Points3 = getPoints(3, getAnswerNumber(3));
			findInfo.Points4 = getPoints(4, getAnswerNumber(4));
			findInfo.Points5 = getPoints(5, getAnswerNumber(5));
			findInfo.Points6 = getPoints(6, getAnswerNumber(6));
			findInfo.Points7 = getPoints(7, getAnswerNumber(7));
			findInfo.Points8 = getPoints(8, getAnswerNumber(8));

			// Summary is only updated on this path, before the record is stored.
			_summary = findInfo.Summary;

			// speichern
			FindriskManager mgr = new FindriskManager();
			// A new record is created on each successful save.
			mgr.Create(findInfo);
			return true;
		}

		#region Form-Events
		/// <summary>
		/// Schließt das Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AdipositasRisikoCheckForm_Closing(object sender, CancelEventArgs e)
		{
			// Only reached with _canClose false, meaning no confirmed cancel. A successful save
			// closes with OK, and a failed check keeps the dialog open.
			if(!_canClose)
			{
				if(saveResult())
					DialogResult = DialogResult.OK;
				else
					e.Cancel = true;
			}
		}

		/// <summary>
		/// Anwender möchte den Dialog beenden
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void wizard1_CloseFromCancel(object sender, CancelEventArgs e)
		{
			// Confirming sets _canClose, so the following Closing event skips saving. Declining
			// cancels the wizard's close and resets _canClose.
			if(DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie wirklich den Test abbrechen?"))
			{
				_canClose = true;
			}
			else
			{
				_canClose = false;
				e.Cancel = true;
			}
		}
		#endregion
	}
}
