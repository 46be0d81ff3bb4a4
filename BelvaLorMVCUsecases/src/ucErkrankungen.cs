/*
 * A WinForms user control shows a questionnaire about pre-existing conditions and copies part of
 * it to and from an AnamneseInfo object. LoadAnamneseInfoIntoForm first resets the mapped controls
 * to defaults and then applies the stored integer flags and list indexes. CompleteAnamneseInfo
 * writes the current control state back as 0/1 flags and indexes. Three normal/abnormal checkbox
 * pairs are kept mutually exclusive by CheckedChanged handlers, so only the abnormal box's state
 * is stored. Neither method reads or writes the allergy lists, hormone checkboxes, free-text
 * boxes, uxTSH or uxTyroxin.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BelvaLor.Info;

namespace BelvaLor.MVC.Usecases
{
    /// <summary>
    /// The controls are created and placed in InitializeComponent. The public load and save methods
    /// are the only way data enters or leaves this control.
    /// </summary>
    public class ucErkrankungen : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// The fields from label29 through label2 are laid out but never read or written outside
		/// InitializeComponent, so their values exist only in the UI.
		/// </summary>
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox textBox20;
		private System.Windows.Forms.CheckBox checkBox45;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.CheckBox checkBox46;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.TextBox textBox35;
		private System.Windows.Forms.TextBox textBox28;
		private System.Windows.Forms.Label label66;
		private BelvaLor.MVC.Usecases.HeaderedSeperatorControl uxHeader1;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;


		/// <summary>
		/// Each index in these three combo boxes is stored as an integer, and index 0 is the blank
		/// first item in each list.
		/// </summary>
		private System.Windows.Forms.ComboBox uxHerzMedikamentation;
		private System.Windows.Forms.ComboBox uxHerz;
		private System.Windows.Forms.ComboBox uxDiabetesMedikamentation;
        private System.Windows.Forms.CheckBox uxDiabetes3;
        private System.Windows.Forms.CheckBox uxDiabetes1;
        private System.Windows.Forms.CheckBox uxDiabetes2;
        private System.Windows.Forms.CheckBox uxHerzinfarkt;
        /// <summary>
        /// Pairs numbered 1 and 2 act like radio buttons, with 1 meaning normal and 2 meaning
        /// abnormal or reduced; the stored flag comes from box 2 only.
        /// </summary>
        private System.Windows.Forms.CheckBox uxNieren1;
        private System.Windows.Forms.CheckBox uxNieren2;
		private System.Windows.Forms.CheckBox uxHarnsaeure1;
        private System.Windows.Forms.CheckBox uxHarnsaeure2;
        private System.Windows.Forms.CheckBox uxSchilddruese1;
        private System.Windows.Forms.CheckBox uxSchilddruese2;
        private System.Windows.Forms.TextBox uxPsychoMedikamente;
        private System.Windows.Forms.CheckBox uxPsycho3;
        private System.Windows.Forms.CheckBox uxPsycho1;
        private System.Windows.Forms.CheckBox uxPsycho2;
        private System.Windows.Forms.CheckBox uxDarm3;
        private System.Windows.Forms.CheckBox uxDarm2;
        private System.Windows.Forms.CheckBox uxDarm1;
        private System.Windows.Forms.TextBox uxTSH;
        private System.Windows.Forms.TextBox uxTyroxin;
        private System.Windows.Forms.TextBox uxRheumaMedikamente;
        private System.Windows.Forms.CheckBox uxRheuma;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run before any load or save call, because it creates every
        /// control those methods touch.
        /// </summary>
        public ucErkrankungen()
        {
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label29 = new System.Windows.Forms.Label();
            this.textBox20 = new System.Windows.Forms.TextBox();
            this.checkBox45 = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.checkBox46 = new System.Windows.Forms.CheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.uxPsychoMedikamente = new System.Windows.Forms.TextBox();
            this.uxPsycho3 = new System.Windows.Forms.CheckBox();
            this.uxPsycho1 = new System.Windows.Forms.CheckBox();
            this.label54 = new System.Windows.Forms.Label();
            this.uxPsycho2 = new System.Windows.Forms.CheckBox();
            this.uxDarm3 = new System.Windows.Forms.CheckBox();
            this.uxDarm2 = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.uxDarm1 = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.uxTSH = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uxSchilddruese1 = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.uxSchilddruese2 = new System.Windows.Forms.CheckBox();
            this.uxHarnsaeure1 = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.uxHarnsaeure2 = new System.Windows.Forms.CheckBox();
            this.uxNieren1 = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.uxNieren2 = new System.Windows.Forms.CheckBox();
            this.uxHerzinfarkt = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.uxHerzMedikamentation = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.uxHerz = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.uxDiabetesMedikamentation = new System.Windows.Forms.ComboBox();
            this.uxDiabetes3 = new System.Windows.Forms.CheckBox();
            this.uxTyroxin = new System.Windows.Forms.TextBox();
            this.uxDiabetes1 = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.uxDiabetes2 = new System.Windows.Forms.CheckBox();
            this.uxRheumaMedikamente = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.textBox35 = new System.Windows.Forms.TextBox();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.uxRheuma = new System.Windows.Forms.CheckBox();
            this.uxHeader1 = new BelvaLor.MVC.Usecases.HeaderedSeperatorControl();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(512, 352);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(72, 24);
            this.label29.TabIndex = 1148;
            this.label29.Text = "Medikamente";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox20
            // 
            this.textBox20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBox20.Location = new System.Drawing.Point(592, 352);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(176, 20);
            this.textBox20.TabIndex = 313;
            this.textBox20.Text = "";
            // 
            // checkBox45
            // 
            this.checkBox45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox45.Location = new System.Drawing.Point(208, 352);
            this.checkBox45.Name = "checkBox45";
            this.checkBox45.Size = new System.Drawing.Size(112, 24);
            this.checkBox45.TabIndex = 311;
            this.checkBox45.Text = "\"Pille\"";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(8, 352);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(184, 20);
            this.label31.TabIndex = 1144;
            this.label31.Text = "Hormonbehandlungen";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox46
            // 
            this.checkBox46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox46.Location = new System.Drawing.Point(328, 352);
            this.checkBox46.Name = "checkBox46";
            this.checkBox46.Size = new System.Drawing.Size(80, 24);
            this.checkBox46.TabIndex = 312;
            this.checkBox46.Text = "Menopause";
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(512, 272);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(72, 24);
            this.label55.TabIndex = 1143;
            this.label55.Text = "Medikamente";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxPsychoMedikamente
            // 
            this.uxPsychoMedikamente.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxPsychoMedikamente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.uxPsychoMedikamente.Location = new System.Drawing.Point(592, 272);
            this.uxPsychoMedikamente.Name = "uxPsychoMedikamente";
            this.uxPsychoMedikamente.Size = new System.Drawing.Size(176, 20);
            this.uxPsychoMedikamente.TabIndex = 244;
            this.uxPsychoMedikamente.Text = "";
            // 
            // uxPsycho3
            // 
            this.uxPsycho3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxPsycho3.Location = new System.Drawing.Point(408, 272);
            this.uxPsycho3.Name = "uxPsycho3";
            this.uxPsycho3.Size = new System.Drawing.Size(96, 24);
            this.uxPsycho3.TabIndex = 243;
            this.uxPsycho3.Text = "Depressionen";
            // 
            // uxPsycho1
            // 
            this.uxPsycho1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxPsycho1.Location = new System.Drawing.Point(208, 272);
            this.uxPsycho1.Name = "uxPsycho1";
            this.uxPsycho1.Size = new System.Drawing.Size(112, 24);
            this.uxPsycho1.TabIndex = 241;
            this.uxPsycho1.Text = "Anorexia nervosa";
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(8, 272);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(184, 20);
            this.label54.TabIndex = 1138;
            this.label54.Text = "Psychosomatische Erkrankungen";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxPsycho2
            // 
            this.uxPsycho2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxPsycho2.Location = new System.Drawing.Point(328, 272);
            this.uxPsycho2.Name = "uxPsycho2";
            this.uxPsycho2.Size = new System.Drawing.Size(64, 24);
            this.uxPsycho2.TabIndex = 242;
            this.uxPsycho2.Text = "Bulimie";
            // 
            // uxDarm3
            // 
            this.uxDarm3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxDarm3.Location = new System.Drawing.Point(408, 240);
            this.uxDarm3.Name = "uxDarm3";
            this.uxDarm3.Size = new System.Drawing.Size(112, 24);
            this.uxDarm3.TabIndex = 233;
            this.uxDarm3.Text = "Colitis Ulcerosa";
            // 
            // uxDarm2
            // 
            this.uxDarm2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxDarm2.Location = new System.Drawing.Point(328, 240);
            this.uxDarm2.Name = "uxDarm2";
            this.uxDarm2.Size = new System.Drawing.Size(72, 24);
            this.uxDarm2.TabIndex = 232;
            this.uxDarm2.Text = "Reizdarm";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(8, 240);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(184, 20);
            this.label53.TabIndex = 1134;
            this.label53.Text = "Darmerkrankungen";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxDarm1
            // 
            this.uxDarm1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxDarm1.Location = new System.Drawing.Point(208, 240);
            this.uxDarm1.Name = "uxDarm1";
            this.uxDarm1.Size = new System.Drawing.Size(96, 24);
            this.uxDarm1.TabIndex = 231;
            this.uxDarm1.Text = "Morbus Crohn";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(488, 208);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(96, 20);
            this.label52.TabIndex = 1133;
            this.label52.Text = "Medikamente";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxTSH
            // 
            this.uxTSH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxTSH.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uxTSH.Location = new System.Drawing.Point(688, 176);
            this.uxTSH.Name = "uxTSH";
            this.uxTSH.Size = new System.Drawing.Size(32, 20);
            this.uxTSH.TabIndex = 214;
            this.uxTSH.Text = "";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(656, 176);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(32, 20);
            this.label28.TabIndex = 1132;
            this.label28.Text = "TSH";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(720, 176);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(24, 20);
            this.label60.TabIndex = 1131;
            this.label60.Text = "mg";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(432, 176);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(96, 20);
            this.label25.TabIndex = 1129;
            this.label25.Text = "Medikamente:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxSchilddruese1
            // 
            this.uxSchilddruese1.Checked = true;
            this.uxSchilddruese1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxSchilddruese1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxSchilddruese1.Location = new System.Drawing.Point(208, 176);
            this.uxSchilddruese1.Name = "uxSchilddruese1";
            this.uxSchilddruese1.Size = new System.Drawing.Size(56, 24);
            this.uxSchilddruese1.TabIndex = 211;
            this.uxSchilddruese1.Text = "normal";
            this.uxSchilddruese1.CheckedChanged += new System.EventHandler(this.uxSchilddruese_CheckedChanged);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 176);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(184, 20);
            this.label24.TabIndex = 1124;
            this.label24.Text = "Schilddrüsenfunktion";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxSchilddruese2
            // 
            this.uxSchilddruese2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxSchilddruese2.Location = new System.Drawing.Point(328, 176);
            this.uxSchilddruese2.Name = "uxSchilddruese2";
            this.uxSchilddruese2.Size = new System.Drawing.Size(96, 24);
            this.uxSchilddruese2.TabIndex = 212;
            this.uxSchilddruese2.Text = "reduziert";
            this.uxSchilddruese2.CheckedChanged += new System.EventHandler(this.uxSchilddruese_CheckedChanged);
            // 
            // uxHarnsaeure1
            // 
            this.uxHarnsaeure1.Checked = true;
            this.uxHarnsaeure1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxHarnsaeure1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxHarnsaeure1.Location = new System.Drawing.Point(528, 144);
            this.uxHarnsaeure1.Name = "uxHarnsaeure1";
            this.uxHarnsaeure1.Size = new System.Drawing.Size(56, 24);
            this.uxHarnsaeure1.TabIndex = 203;
            this.uxHarnsaeure1.Text = "normal";
            this.uxHarnsaeure1.CheckedChanged += new System.EventHandler(this.uxHarnsaeure_CheckedChanged);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(432, 144);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(96, 24);
            this.label23.TabIndex = 1121;
            this.label23.Text = "Harnsäurespiegel:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxHarnsaeure2
            // 
            this.uxHarnsaeure2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxHarnsaeure2.Location = new System.Drawing.Point(592, 136);
            this.uxHarnsaeure2.Name = "uxHarnsaeure2";
            this.uxHarnsaeure2.Size = new System.Drawing.Size(184, 40);
            this.uxHarnsaeure2.TabIndex = 204;
            this.uxHarnsaeure2.Text = "erhöht (>6 / 8 (Männer) mg/dl)";
            this.uxHarnsaeure2.CheckedChanged += new System.EventHandler(this.uxHarnsaeure_CheckedChanged);
            // 
            // uxNieren1
            // 
            this.uxNieren1.Checked = true;
            this.uxNieren1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxNieren1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxNieren1.Location = new System.Drawing.Point(208, 144);
            this.uxNieren1.Name = "uxNieren1";
            this.uxNieren1.Size = new System.Drawing.Size(56, 24);
            this.uxNieren1.TabIndex = 201;
            this.uxNieren1.Text = "normal";
            this.uxNieren1.CheckedChanged += new System.EventHandler(this.uxNieren_CheckedChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 144);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(184, 20);
            this.label22.TabIndex = 1118;
            this.label22.Text = "Nierenfunktion";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxNieren2
            // 
            this.uxNieren2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxNieren2.Location = new System.Drawing.Point(328, 144);
            this.uxNieren2.Name = "uxNieren2";
            this.uxNieren2.Size = new System.Drawing.Size(96, 24);
            this.uxNieren2.TabIndex = 202;
            this.uxNieren2.Text = "eingeschränkt";
            this.uxNieren2.CheckedChanged += new System.EventHandler(this.uxNieren_CheckedChanged);
            // 
            // uxHerzinfarkt
            // 
            this.uxHerzinfarkt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxHerzinfarkt.Location = new System.Drawing.Point(448, 96);
            this.uxHerzinfarkt.Name = "uxHerzinfarkt";
            this.uxHerzinfarkt.Size = new System.Drawing.Size(48, 24);
            this.uxHerzinfarkt.TabIndex = 131;
            this.uxHerzinfarkt.Text = "Ja";
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label21.Location = new System.Drawing.Point(8, 96);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(432, 24);
            this.label21.TabIndex = 1116;
            this.label21.Text = "Hat ein Verwandter ersten Grades vor dem 60. Lebensjahr einen Herzinfarkt erlitte" +
                "n?";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(496, 64);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 24);
            this.label20.TabIndex = 1115;
            this.label20.Text = "Medikamention";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxHerzMedikamentation
            // 
            this.uxHerzMedikamentation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxHerzMedikamentation.DropDownWidth = 250;
            this.uxHerzMedikamentation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.uxHerzMedikamentation.Items.AddRange(new object[] {
            "",
            "ß-Blocker",
            "Diuretika (Wassertabletten)",
            "Blutverdünnende Mittel (Aspirin)"});
            this.uxHerzMedikamentation.Location = new System.Drawing.Point(592, 64);
            this.uxHerzMedikamentation.Name = "uxHerzMedikamentation";
            this.uxHerzMedikamentation.Size = new System.Drawing.Size(176, 21);
            this.uxHerzMedikamentation.TabIndex = 112;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(496, 32);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 24);
            this.label19.TabIndex = 1113;
            this.label19.Text = "Medikamention";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxHerz
            // 
            this.uxHerz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxHerz.DropDownWidth = 330;
            this.uxHerz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.uxHerz.Items.AddRange(new object[] {
            "",
            "KHK, Arteriosklerose",
            "Stenosen",
            "Gefäßerkrankungen (Thrombosen, Krampfadern)"});
            this.uxHerz.Location = new System.Drawing.Point(208, 64);
            this.uxHerz.Name = "uxHerz";
            this.uxHerz.Size = new System.Drawing.Size(264, 21);
            this.uxHerz.TabIndex = 111;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 64);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 20);
            this.label18.TabIndex = 1111;
            this.label18.Text = "Herz/Kreislauferkrankungen";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxDiabetesMedikamentation
            // 
            this.uxDiabetesMedikamentation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxDiabetesMedikamentation.DropDownWidth = 190;
            this.uxDiabetesMedikamentation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.uxDiabetesMedikamentation.Items.AddRange(new object[] {
            "",
            "keine",
            "Metformin",
            "Sulfonylharnstoffe",
            "Insulin"});
            this.uxDiabetesMedikamentation.Location = new System.Drawing.Point(592, 32);
            this.uxDiabetesMedikamentation.Name = "uxDiabetesMedikamentation";
            this.uxDiabetesMedikamentation.Size = new System.Drawing.Size(176, 21);
            this.uxDiabetesMedikamentation.TabIndex = 104;
            // 
            // uxDiabetes3
            // 
            this.uxDiabetes3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxDiabetes3.Location = new System.Drawing.Point(320, 32);
            this.uxDiabetes3.Name = "uxDiabetes3";
            this.uxDiabetes3.Size = new System.Drawing.Size(160, 24);
            this.uxDiabetes3.TabIndex = 103;
            this.uxDiabetes3.Text = "bei Verwandten 1. Grades?";
            // 
            // uxTyroxin
            // 
            this.uxTyroxin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxTyroxin.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uxTyroxin.Location = new System.Drawing.Point(592, 176);
            this.uxTyroxin.Name = "uxTyroxin";
            this.uxTyroxin.Size = new System.Drawing.Size(32, 20);
            this.uxTyroxin.TabIndex = 213;
            this.uxTyroxin.Text = "";
            // 
            // uxDiabetes1
            // 
            this.uxDiabetes1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxDiabetes1.Location = new System.Drawing.Point(208, 32);
            this.uxDiabetes1.Name = "uxDiabetes1";
            this.uxDiabetes1.Size = new System.Drawing.Size(48, 24);
            this.uxDiabetes1.TabIndex = 101;
            this.uxDiabetes1.Text = "Typ 1";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 392);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(184, 20);
            this.label30.TabIndex = 1092;
            this.label30.Text = "Einnahme von";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(8, 32);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(184, 20);
            this.label51.TabIndex = 1090;
            this.label51.Text = "Diabetes mellitus";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxDiabetes2
            // 
            this.uxDiabetes2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxDiabetes2.Location = new System.Drawing.Point(264, 32);
            this.uxDiabetes2.Name = "uxDiabetes2";
            this.uxDiabetes2.Size = new System.Drawing.Size(48, 24);
            this.uxDiabetes2.TabIndex = 102;
            this.uxDiabetes2.Text = "Typ 2";
            // 
            // uxRheumaMedikamente
            // 
            this.uxRheumaMedikamente.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxRheumaMedikamente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.uxRheumaMedikamente.Location = new System.Drawing.Point(592, 208);
            this.uxRheumaMedikamente.Name = "uxRheumaMedikamente";
            this.uxRheumaMedikamente.Size = new System.Drawing.Size(176, 20);
            this.uxRheumaMedikamente.TabIndex = 222;
            this.uxRheumaMedikamente.Text = "";
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(8, 208);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(184, 20);
            this.label56.TabIndex = 1103;
            this.label56.Text = "Rheuma und Gelenkserkrankungen";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(8, 320);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(184, 20);
            this.label57.TabIndex = 1102;
            this.label57.Text = "Lebensmittelallergien";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox35
            // 
            this.textBox35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBox35.Location = new System.Drawing.Point(592, 320);
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new System.Drawing.Size(176, 20);
            this.textBox35.TabIndex = 304;
            this.textBox35.Text = "";
            // 
            // textBox28
            // 
            this.textBox28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBox28.Location = new System.Drawing.Point(208, 384);
            this.textBox28.Multiline = true;
            this.textBox28.Name = "textBox28";
            this.textBox28.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox28.Size = new System.Drawing.Size(576, 48);
            this.textBox28.TabIndex = 401;
            this.textBox28.Text = "";
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(536, 320);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(48, 20);
            this.label66.TabIndex = 1101;
            this.label66.Text = "Sonstige";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(536, 176);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(48, 20);
            this.label26.TabIndex = 1127;
            this.label26.Text = "Tyroxin";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(624, 176);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(24, 20);
            this.label27.TabIndex = 1128;
            this.label27.Text = "mg";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxRheuma
            // 
            this.uxRheuma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxRheuma.Location = new System.Drawing.Point(208, 208);
            this.uxRheuma.Name = "uxRheuma";
            this.uxRheuma.Size = new System.Drawing.Size(56, 24);
            this.uxRheuma.TabIndex = 221;
            this.uxRheuma.Text = "ja";
            // 
            // uxHeader1
            // 
            this.uxHeader1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.uxHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uxHeader1.Location = new System.Drawing.Point(8, 8);
            this.uxHeader1.Name = "uxHeader1";
            this.uxHeader1.Size = new System.Drawing.Size(808, 16);
            this.uxHeader1.TabIndex = 1149;
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.DropDownWidth = 170;
            this.comboBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBox4.Items.AddRange(new object[] {
            "",
            "Eier",
            "Erdbeere",
            "Fruktose",
            "Glutenhaltiges Getreide",
            "Laktose",
            "Milch",
            "Nüsse",
            "Sellerie",
            "Soja"});
            this.comboBox4.Location = new System.Drawing.Point(432, 320);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(104, 21);
            this.comboBox4.TabIndex = 303;
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.DropDownWidth = 170;
            this.comboBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBox5.Items.AddRange(new object[] {
            "",
            "Eier",
            "Erdbeere",
            "Fruktose",
            "Glutenhaltiges Getreide",
            "Laktose",
            "Milch",
            "Nüsse",
            "Sellerie",
            "Soja"});
            this.comboBox5.Location = new System.Drawing.Point(320, 320);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(104, 21);
            this.comboBox5.TabIndex = 302;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.DropDownWidth = 170;
            this.comboBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBox6.Items.AddRange(new object[] {
            "",
            "Eier",
            "Erdbeere",
            "Fruktose",
            "Glutenhaltiges Getreide",
            "Laktose",
            "Milch",
            "Nüsse",
            "Sellerie",
            "Soja"});
            this.comboBox6.Location = new System.Drawing.Point(208, 320);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(104, 21);
            this.comboBox6.TabIndex = 301;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(8, 304);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(808, 2);
            this.label1.TabIndex = 1150;
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(8, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(808, 2);
            this.label2.TabIndex = 1150;
            // 
            // ucErkrankungen
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxHeader1);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.textBox20);
            this.Controls.Add(this.checkBox45);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.checkBox46);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.uxPsychoMedikamente);
            this.Controls.Add(this.uxPsycho3);
            this.Controls.Add(this.uxPsycho1);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.uxPsycho2);
            this.Controls.Add(this.uxDarm3);
            this.Controls.Add(this.uxDarm2);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.uxDarm1);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.uxTSH);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uxSchilddruese1);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.uxSchilddruese2);
            this.Controls.Add(this.uxHarnsaeure1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.uxHarnsaeure2);
            this.Controls.Add(this.uxNieren1);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.uxNieren2);
            this.Controls.Add(this.uxHerzinfarkt);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.uxHerzMedikamentation);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.uxHerz);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.uxDiabetesMedikamentation);
            this.Controls.Add(this.uxDiabetes3);
            this.Controls.Add(this.uxTyroxin);
            this.Controls.Add(this.uxDiabetes1);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.uxDiabetes2);
            this.Controls.Add(this.uxRheumaMedikamente);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.textBox35);
            this.Controls.Add(this.textBox28);
            this.Controls.Add(this.label66);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.uxRheuma);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.comboBox6);
            this.Controls.Add(this.label2);
            this.Name = "ucErkrankungen";
            this.Size = new System.Drawing.Size(824, 432);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// base.OnLoad runs first, so handlers subscribed to Load execute before the header caption
		/// is assigned.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			uxHeader1.Text = "Liegen folgende Erkrankungen vor?";
		}

        /// <summary>
        /// Resetting first means a null argument leaves a blank default form, and any field not
        /// covered below keeps its reset value.
        /// </summary>
        public void LoadAnamneseInfoIntoForm(AnamneseInfo anamneseInfo)
        {
            resetForm();
            if (null == anamneseInfo)
                return;

            uxDiabetes1.Checked = (1 == anamneseInfo.Diabetes1);
            uxDiabetes2.Checked = (1 == anamneseInfo.Diabetes2);
            uxDiabetes3.Checked = (1 == anamneseInfo.Diabetes3);
            // SelectedIndex must lie within the list, which is 0 to 4 here and 0 to 3 for the
            // heart lists; a larger stored value makes the ComboBox throw
            // ArgumentOutOfRangeException.
            uxDiabetesMedikamentation.SelectedIndex = anamneseInfo.Diabetes_medikamentation;
            uxHerz.SelectedIndex = anamneseInfo.Herz;
            uxHerzMedikamentation.SelectedIndex = anamneseInfo.Herz_medikamentation;
            uxHerzinfarkt.Checked = (1 == anamneseInfo.Herzinfarktfamilie);
            // Trace for Nieren = 2: the else branch checks uxNieren2, the next line sets it back
            // to false, and the handler re-checks uxNieren1, so any value other than 1 ends up as
            // normal.
            if (0 == anamneseInfo.Nieren)
                uxNieren1.Checked = true;
            else
                uxNieren2.Checked = true;
            uxNieren2.Checked = (1 == anamneseInfo.Nieren);
            // Only box 2 is set here; the CheckedChanged handler updates box 1, which resetForm
            // already left checked.
            uxHarnsaeure2.Checked = (1 == anamneseInfo.Harnsauere);
            uxSchilddruese2.Checked = (1 == anamneseInfo.Schilddruese);
            uxRheuma.Checked = (1 == anamneseInfo.Rheuma);
            uxRheumaMedikamente.Text = anamneseInfo.Rheuma_medikamente;
            uxDarm1.Checked = (1 == anamneseInfo.Darm_1);
            uxDarm2.Checked = (1 == anamneseInfo.Darm_2);
            uxDarm3.Checked = (1 == anamneseInfo.Darm_3);
            uxPsycho1.Checked = (1 == anamneseInfo.Psychosomatische_1);
            uxPsycho2.Checked = (1 == anamneseInfo.Psychosomatische_2);
            uxPsycho3.Checked = (1 == anamneseInfo.Psychosomatische_3);
            uxPsychoMedikamente.Text = anamneseInfo.Psychosomatische_medikamente;
        }

        /// <summary>
        /// Returns false only when the argument is null; otherwise it overwrites the mapped fields
        /// and returns true.
        /// </summary>
        public bool CompleteAnamneseInfo(AnamneseInfo anamneseInfo)
        {
            if (null == anamneseInfo)
                return false;

            anamneseInfo.Diabetes1 = (uxDiabetes1.Checked? 1 : 0);
            anamneseInfo.Diabetes2 = (uxDiabetes2.Checked ? 1 : 0);
            anamneseInfo.Diabetes3 = (uxDiabetes3.Checked ? 1 : 0);
            // An index of -1 means nothing is selected and is stored as 0, the blank entry, so a
            // saved value always loads back without throwing.
            anamneseInfo.Diabetes_medikamentation = (-1 == uxDiabetesMedikamentation.SelectedIndex ? 0 : uxDiabetesMedikamentation.SelectedIndex);
            anamneseInfo.Herz = (-1 == uxHerz.SelectedIndex ? 0 : uxHerz.SelectedIndex);
            anamneseInfo.Herz_medikamentation = (-1 == uxHerzMedikamentation.SelectedIndex ? 0 : uxHerzMedikamentation.SelectedIndex);
            anamneseInfo.Herzinfarktfamilie = (uxHerzinfarkt.Checked ? 1 : 0);
            // Only the abnormal box is saved; the handlers guarantee uxNieren1 holds the opposite
            // value.
            anamneseInfo.Nieren = (uxNieren2.Checked ? 1 : 0);
            anamneseInfo.Harnsauere = (uxHarnsaeure2.Checked ? 1 : 0);
            anamneseInfo.Schilddruese = (uxSchilddruese2.Checked ? 1 : 0);
            anamneseInfo.Rheuma = (uxRheuma.Checked ? 1 : 0);
            anamneseInfo.Rheuma_medikamente = uxRheumaMedikamente.Text;
            anamneseInfo.Darm_1 = (uxDarm1.Checked ? 1 : 0);
            anamneseInfo.Darm_2 = (uxDarm2.Checked ? 1 : 0);
            anamneseInfo.Darm_3 = (uxDarm3.Checked ? 1 : 0);
            anamneseInfo.Psychosomatische_1 = (uxPsycho1.Checked ? 1 : 0);
            anamneseInfo.Psychosomatische_2 = (uxPsycho2.Checked ? 1 : 0);
            anamneseInfo.Psychosomatische_3 = (uxPsycho3.Checked ? 1 : 0);
            anamneseInfo.Psychosomatische_medikamente = uxPsychoMedikamente.Text;
            return true;
        }

        /// <summary>
        /// Checking box 1 of each pair fires its handler, which already clears box 2; the explicit
        /// false that follows causes no further event.
        /// </summary>
        private void resetForm()
        {
            uxDiabetes1.Checked = false;
            uxDiabetes2.Checked = false;
            uxDiabetes3.Checked = false;
            // Index 0 selects the empty string that each of these combo boxes lists first.
            uxDiabetesMedikamentation.SelectedIndex = 0;
            uxHerz.SelectedIndex = 0;
            uxHerzMedikamentation.SelectedIndex = 0;
            uxHerzinfarkt.Checked = false;
            uxNieren1.Checked = true;
            uxNieren2.Checked = false;
            uxHarnsaeure1.Checked = true;
            uxHarnsaeure2.Checked = false;
            uxSchilddruese1.Checked = true;
            uxSchilddruese2.Checked = false;
            uxRheuma.Checked = false;
            uxRheumaMedikamente.Text = "";
            uxDarm1.Checked = false;
            uxDarm2.Checked = false;
            uxDarm3.Checked = false;
            uxPsycho1.Checked = false;
            uxPsycho2.Checked = false;
            uxPsycho3.Checked = false;
            uxPsychoMedikamente.Text = "";
        }

        /// <summary>
        /// Trace: the user checks uxNieren2, so this handler sets uxNieren1 to false. That change
        /// fires this handler again, and it sets uxNieren2 to true, which it already is, so no
        /// further event is raised. Unchecking either box checks the other, so exactly one box
        /// stays checked.
        /// </summary>
        private void uxNieren_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == uxNieren1)
            {
                uxNieren2.Checked = !uxNieren1.Checked;
            }
            else
            {
                uxNieren1.Checked = !uxNieren2.Checked;
            }
        }

        /// <summary>
        /// Works the same as the kidney handler, so exactly one of the two uric acid boxes stays
        /// checked.
        /// </summary>
        private void uxHarnsaeure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == uxHarnsaeure1)
            {
                uxHarnsaeure2.Checked = !uxHarnsaeure1.Checked;
            }
            else
            {
                uxHarnsaeure1.Checked = !uxHarnsaeure2.Checked;
            }
        }

        /// <summary>
        /// Works the same as the kidney handler; box 1 starts checked from the designer, so the
        /// pair begins as normal.
        /// </summary>
        private void uxSchilddruese_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender == uxSchilddruese1)
            {
                uxSchilddruese2.Checked = !uxSchilddruese1.Checked;
            }
            else
            {
                uxSchilddruese1.Checked = !uxSchilddruese2.Checked;
            }
        }
    }
}
