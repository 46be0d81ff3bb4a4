using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace BelvaLor.MVC.Usecases
{
	partial class ucGewichtsentwicklung
	{
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox uxEntbindungJahre;
		private System.Windows.Forms.CheckBox uxFamilieMutter;
		private System.Windows.Forms.CheckBox uxFamilieGeschwister;
		private System.Windows.Forms.CheckBox uxFamiliePartner;
		private System.Windows.Forms.CheckBox uxFamilieKinder;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox uxFamilieVater;
		private System.Windows.Forms.CheckBox uxGeburtKinder;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Label label2;
		private HeaderedSeperatorControl uxHeader1;
		private HeaderedSeperatorControl uxHeader2;
		private HeaderedSeperatorControl uxHeader3;
		private HeaderedSeperatorControl uxHeader4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox uxUebergewichtSeit;
		private System.Windows.Forms.CheckBox uxUnfall;
		private System.Windows.Forms.CheckBox uxMenopause;
		private System.Windows.Forms.CheckBox uxBlutspender;
		private System.Windows.Forms.CheckBox uxStillend;
		private System.Windows.Forms.CheckBox uxSchwanger;
		private System.Windows.Forms.TextBox uxGewichtLaenger2;
		private System.Windows.Forms.TextBox uxGewichtLaenger3;
		private System.Windows.Forms.TextBox uxGewichtLaenger1;
		private System.Windows.Forms.TextBox uxWohlfuehlGewicht;
		private System.Windows.Forms.TextBox uxHoechstesGewicht;
		private System.Windows.Forms.TextBox uxNiedrigstesGewicht;
		private System.Windows.Forms.ComboBox uxDiaeten1;
		private System.Windows.Forms.TextBox uxDiaetenHalten3;
		private System.Windows.Forms.TextBox uxDiaetenHalten2;
		private System.Windows.Forms.TextBox uxDiaetenHalten1;
		private System.Windows.Forms.ComboBox uxDiaeten2;
		private System.Windows.Forms.ComboBox uxDiaeten3;
		private System.Windows.Forms.CheckBox uxDiaeten;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.uxHeader1 = new HeaderedSeperatorControl();
			this.uxDiaeten1 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.uxEntbindungJahre = new System.Windows.Forms.TextBox();
			this.uxFamilieMutter = new System.Windows.Forms.CheckBox();
			this.uxFamilieGeschwister = new System.Windows.Forms.CheckBox();
			this.uxFamiliePartner = new System.Windows.Forms.CheckBox();
			this.uxFamilieKinder = new System.Windows.Forms.CheckBox();
			this.uxGewichtLaenger2 = new System.Windows.Forms.TextBox();
			this.uxGewichtLaenger3 = new System.Windows.Forms.TextBox();
			this.uxDiaetenHalten3 = new System.Windows.Forms.TextBox();
			this.uxDiaetenHalten2 = new System.Windows.Forms.TextBox();
			this.label68 = new System.Windows.Forms.Label();
			this.uxDiaetenHalten1 = new System.Windows.Forms.TextBox();
			this.label67 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.uxUnfall = new System.Windows.Forms.CheckBox();
			this.uxMenopause = new System.Windows.Forms.CheckBox();
			this.uxGewichtLaenger1 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.uxWohlfuehlGewicht = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.uxHoechstesGewicht = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.uxNiedrigstesGewicht = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.uxFamilieVater = new System.Windows.Forms.CheckBox();
			this.uxGeburtKinder = new System.Windows.Forms.CheckBox();
			this.uxUebergewichtSeit = new System.Windows.Forms.TextBox();
			this.uxDiaeten2 = new System.Windows.Forms.ComboBox();
			this.uxDiaeten3 = new System.Windows.Forms.ComboBox();
			this.label62 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.label64 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.uxHeader2 = new HeaderedSeperatorControl();
			this.uxHeader3 = new HeaderedSeperatorControl();
			this.uxHeader4 = new HeaderedSeperatorControl();
			this.uxDiaeten = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.uxBlutspender = new System.Windows.Forms.CheckBox();
			this.uxStillend = new System.Windows.Forms.CheckBox();
			this.uxSchwanger = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// uxHeader1
			// 
			this.uxHeader1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uxHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uxHeader1.Location = new System.Drawing.Point(8, 8);
			this.uxHeader1.Name = "uxHeader1";
			this.uxHeader1.TabIndex = 1091;
			this.uxHeader1.Size = new System.Drawing.Size(776, 16);
			// 
			// uxDiaeten1
			// 
			this.uxDiaeten1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.uxDiaeten1.DropDownWidth = 170;
			this.uxDiaeten1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxDiaeten1.Items.AddRange(new object[] {
            "",
            "Atkins-Diät",
            "BCM-Diät",
            "Blutgruppen-Diät",
            "Brigitte-Diät",
            "Fasten",
            "FdH",
            "Fit For Fun-Diät",
            "Formula-Diäten",
            "Glyx-Diät",
            "Hollywood-Stardiät",
            "Kohlsuppen-Diät",
            "Logi-Methode",
            "Low-Fat-Diät",
            "Mayr-Kur",
            "Montignac-Methode",
            "Nulldiät",
            "Optifast",
            "Pfundskur",
            "Rohkost-Diät",
            "Schalttage",
            "Schroth-Kur",
            "South-Beach-Diät",
            "Treffpunkt-Wunschgewicht",
            "Trennkost",
            "Typ-Diät",
            "Weight Watchers"});
			this.uxDiaeten1.Location = new System.Drawing.Point(304, 360);
			this.uxDiaeten1.Name = "uxDiaeten1";
			this.uxDiaeten1.TabIndex = 411;
			this.uxDiaeten1.Size = new System.Drawing.Size(128, 21);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 24);
			this.label7.Name = "label7";
			this.label7.TabIndex = 1092;
			this.label7.Size = new System.Drawing.Size(280, 20);
			this.label7.Text = "Seit wann Sind Sie übergewichtig?";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(576, 24);
			this.label8.Name = "label8";
			this.label8.TabIndex = 1094;
			this.label8.Size = new System.Drawing.Size(80, 20);
			this.label8.Text = "Entbindung vor";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxEntbindungJahre
			// 
			this.uxEntbindungJahre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxEntbindungJahre.Enabled = false;
			this.uxEntbindungJahre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxEntbindungJahre.Location = new System.Drawing.Point(664, 24);
			this.uxEntbindungJahre.Name = "uxEntbindungJahre";
			this.uxEntbindungJahre.TabIndex = 103;
			this.uxEntbindungJahre.Size = new System.Drawing.Size(32, 20);
			this.uxEntbindungJahre.Text = "";
			this.uxEntbindungJahre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxFamilieMutter
			// 
			this.uxFamilieMutter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxFamilieMutter.Location = new System.Drawing.Point(360, 160);
			this.uxFamilieMutter.Name = "uxFamilieMutter";
			this.uxFamilieMutter.TabIndex = 222;
			this.uxFamilieMutter.Size = new System.Drawing.Size(56, 20);
			this.uxFamilieMutter.Text = "Mutter";
			// 
			// uxFamilieGeschwister
			// 
			this.uxFamilieGeschwister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxFamilieGeschwister.Location = new System.Drawing.Point(424, 160);
			this.uxFamilieGeschwister.Name = "uxFamilieGeschwister";
			this.uxFamilieGeschwister.TabIndex = 223;
			this.uxFamilieGeschwister.Size = new System.Drawing.Size(88, 20);
			this.uxFamilieGeschwister.Text = "Geschwister";
			// 
			// uxFamiliePartner
			// 
			this.uxFamiliePartner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxFamiliePartner.Location = new System.Drawing.Point(520, 160);
			this.uxFamiliePartner.Name = "uxFamiliePartner";
			this.uxFamiliePartner.TabIndex = 224;
			this.uxFamiliePartner.Size = new System.Drawing.Size(64, 20);
			this.uxFamiliePartner.Text = "Partner";
			// 
			// uxFamilieKinder
			// 
			this.uxFamilieKinder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxFamilieKinder.Location = new System.Drawing.Point(592, 160);
			this.uxFamilieKinder.Name = "uxFamilieKinder";
			this.uxFamilieKinder.TabIndex = 225;
			this.uxFamilieKinder.Size = new System.Drawing.Size(88, 20);
			this.uxFamilieKinder.Text = "Kinder";
			// 
			// uxGewichtLaenger2
			// 
			this.uxGewichtLaenger2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxGewichtLaenger2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxGewichtLaenger2.Location = new System.Drawing.Point(352, 296);
			this.uxGewichtLaenger2.Name = "uxGewichtLaenger2";
			this.uxGewichtLaenger2.TabIndex = 332;
			this.uxGewichtLaenger2.Size = new System.Drawing.Size(32, 20);
			this.uxGewichtLaenger2.Text = "";
			this.uxGewichtLaenger2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxGewichtLaenger3
			// 
			this.uxGewichtLaenger3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxGewichtLaenger3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxGewichtLaenger3.Location = new System.Drawing.Point(400, 296);
			this.uxGewichtLaenger3.Name = "uxGewichtLaenger3";
			this.uxGewichtLaenger3.TabIndex = 333;
			this.uxGewichtLaenger3.Size = new System.Drawing.Size(32, 20);
			this.uxGewichtLaenger3.Text = "";
			this.uxGewichtLaenger3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxDiaetenHalten3
			// 
			this.uxDiaetenHalten3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxDiaetenHalten3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxDiaetenHalten3.Location = new System.Drawing.Point(576, 384);
			this.uxDiaetenHalten3.Name = "uxDiaetenHalten3";
			this.uxDiaetenHalten3.TabIndex = 423;
			this.uxDiaetenHalten3.Size = new System.Drawing.Size(128, 20);
			this.uxDiaetenHalten3.Text = "";
			// 
			// uxDiaetenHalten2
			// 
			this.uxDiaetenHalten2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxDiaetenHalten2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxDiaetenHalten2.Location = new System.Drawing.Point(440, 384);
			this.uxDiaetenHalten2.Name = "uxDiaetenHalten2";
			this.uxDiaetenHalten2.TabIndex = 422;
			this.uxDiaetenHalten2.Size = new System.Drawing.Size(128, 20);
			this.uxDiaetenHalten2.Text = "";
			// 
			// label68
			// 
			this.label68.Location = new System.Drawing.Point(8, 384);
			this.label68.Name = "label68";
			this.label68.TabIndex = 1125;
			this.label68.Size = new System.Drawing.Size(280, 20);
			this.label68.Text = "Wie lange konnten Sie das reduzierte Gewicht halten?";
			this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxDiaetenHalten1
			// 
			this.uxDiaetenHalten1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxDiaetenHalten1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxDiaetenHalten1.Location = new System.Drawing.Point(304, 384);
			this.uxDiaetenHalten1.Name = "uxDiaetenHalten1";
			this.uxDiaetenHalten1.TabIndex = 421;
			this.uxDiaetenHalten1.Size = new System.Drawing.Size(128, 20);
			this.uxDiaetenHalten1.Text = "";
			// 
			// label67
			// 
			this.label67.Location = new System.Drawing.Point(440, 296);
			this.label67.Name = "label67";
			this.label67.TabIndex = 1121;
			this.label67.Size = new System.Drawing.Size(32, 20);
			this.label67.Text = "kg";
			this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 360);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1117;
			this.label1.Size = new System.Drawing.Size(280, 20);
			this.label1.Text = "Welche?";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxUnfall
			// 
			this.uxUnfall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxUnfall.Location = new System.Drawing.Point(392, 72);
			this.uxUnfall.Name = "uxUnfall";
			this.uxUnfall.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.uxUnfall.TabIndex = 105;
			this.uxUnfall.Size = new System.Drawing.Size(160, 20);
			this.uxUnfall.Text = "Nach Unfall / OP / Tragödie";
			this.uxUnfall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxMenopause
			// 
			this.uxMenopause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxMenopause.Location = new System.Drawing.Point(392, 48);
			this.uxMenopause.Name = "uxMenopause";
			this.uxMenopause.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.uxMenopause.TabIndex = 104;
			this.uxMenopause.Size = new System.Drawing.Size(160, 20);
			this.uxMenopause.Text = "Nach Menopause";
			this.uxMenopause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxGewichtLaenger1
			// 
			this.uxGewichtLaenger1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxGewichtLaenger1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxGewichtLaenger1.Location = new System.Drawing.Point(304, 296);
			this.uxGewichtLaenger1.Name = "uxGewichtLaenger1";
			this.uxGewichtLaenger1.TabIndex = 331;
			this.uxGewichtLaenger1.Size = new System.Drawing.Size(32, 20);
			this.uxGewichtLaenger1.Text = "";
			this.uxGewichtLaenger1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 296);
			this.label12.Name = "label12";
			this.label12.TabIndex = 1109;
			this.label12.Size = new System.Drawing.Size(280, 20);
			this.label12.Text = "Welches Gewicht hielten Sie längere Zeit";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxWohlfuehlGewicht
			// 
			this.uxWohlfuehlGewicht.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxWohlfuehlGewicht.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxWohlfuehlGewicht.Location = new System.Drawing.Point(304, 264);
			this.uxWohlfuehlGewicht.Name = "uxWohlfuehlGewicht";
			this.uxWohlfuehlGewicht.TabIndex = 321;
			this.uxWohlfuehlGewicht.Size = new System.Drawing.Size(32, 20);
			this.uxWohlfuehlGewicht.Text = "";
			this.uxWohlfuehlGewicht.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 264);
			this.label11.Name = "label11";
			this.label11.TabIndex = 1107;
			this.label11.Size = new System.Drawing.Size(280, 20);
			this.label11.Text = "Ihr Wohlfühlgewicht";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxHoechstesGewicht
			// 
			this.uxHoechstesGewicht.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxHoechstesGewicht.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxHoechstesGewicht.Location = new System.Drawing.Point(304, 232);
			this.uxHoechstesGewicht.Name = "uxHoechstesGewicht";
			this.uxHoechstesGewicht.TabIndex = 311;
			this.uxHoechstesGewicht.Size = new System.Drawing.Size(32, 20);
			this.uxHoechstesGewicht.Text = "";
			this.uxHoechstesGewicht.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 232);
			this.label10.Name = "label10";
			this.label10.TabIndex = 1105;
			this.label10.Size = new System.Drawing.Size(280, 20);
			this.label10.Text = "Ihr höchstes Gewicht";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxNiedrigstesGewicht
			// 
			this.uxNiedrigstesGewicht.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxNiedrigstesGewicht.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxNiedrigstesGewicht.Location = new System.Drawing.Point(304, 200);
			this.uxNiedrigstesGewicht.Name = "uxNiedrigstesGewicht";
			this.uxNiedrigstesGewicht.TabIndex = 301;
			this.uxNiedrigstesGewicht.Size = new System.Drawing.Size(32, 20);
			this.uxNiedrigstesGewicht.Text = "";
			this.uxNiedrigstesGewicht.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 200);
			this.label9.Name = "label9";
			this.label9.TabIndex = 1102;
			this.label9.Size = new System.Drawing.Size(280, 20);
			this.label9.Text = "Ihr niedrigstes Gewicht";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxFamilieVater
			// 
			this.uxFamilieVater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxFamilieVater.Location = new System.Drawing.Point(304, 160);
			this.uxFamilieVater.Name = "uxFamilieVater";
			this.uxFamilieVater.TabIndex = 221;
			this.uxFamilieVater.Size = new System.Drawing.Size(48, 20);
			this.uxFamilieVater.Text = "Vater";
			// 
			// uxGeburtKinder
			// 
			this.uxGeburtKinder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxGeburtKinder.Location = new System.Drawing.Point(392, 24);
			this.uxGeburtKinder.Name = "uxGeburtKinder";
			this.uxGeburtKinder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.uxGeburtKinder.TabIndex = 102;
			this.uxGeburtKinder.Size = new System.Drawing.Size(160, 20);
			this.uxGeburtKinder.Text = "Nach Geburt der Kinder";
			this.uxGeburtKinder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uxGeburtKinder.CheckedChanged += new System.EventHandler(this.uxGeburtKinder_CheckedChanged);
			// 
			// uxUebergewichtSeit
			// 
			this.uxUebergewichtSeit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxUebergewichtSeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxUebergewichtSeit.Location = new System.Drawing.Point(304, 24);
			this.uxUebergewichtSeit.Name = "uxUebergewichtSeit";
			this.uxUebergewichtSeit.TabIndex = 101;
			this.uxUebergewichtSeit.Size = new System.Drawing.Size(32, 20);
			this.uxUebergewichtSeit.Text = "";
			this.uxUebergewichtSeit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// uxDiaeten2
			// 
			this.uxDiaeten2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.uxDiaeten2.DropDownWidth = 170;
			this.uxDiaeten2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxDiaeten2.Items.AddRange(new object[] {
            "",
            "Atkins-Diät",
            "BCM-Diät",
            "Blutgruppen-Diät",
            "Brigitte-Diät",
            "Fasten",
            "FdH",
            "Fit For Fun-Diät",
            "Formula-Diäten",
            "Glyx-Diät",
            "Hollywood-Stardiät",
            "Kohlsuppen-Diät",
            "Logi-Methode",
            "Low-Fat-Diät",
            "Mayr-Kur",
            "Montignac-Methode",
            "Nulldiät",
            "Optifast",
            "Pfundskur",
            "Rohkost-Diät",
            "Schalttage",
            "Schroth-Kur",
            "South-Beach-Diät",
            "Treffpunkt-Wunschgewicht",
            "Trennkost",
            "Typ-Diät",
            "Weight Watchers"});
			this.uxDiaeten2.Location = new System.Drawing.Point(440, 360);
			this.uxDiaeten2.Name = "uxDiaeten2";
			this.uxDiaeten2.TabIndex = 412;
			this.uxDiaeten2.Size = new System.Drawing.Size(128, 21);
			// 
			// uxDiaeten3
			// 
			this.uxDiaeten3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.uxDiaeten3.DropDownWidth = 170;
			this.uxDiaeten3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.uxDiaeten3.Items.AddRange(new object[] {
            "",
            "Atkins-Diät",
            "BCM-Diät",
            "Blutgruppen-Diät",
            "Brigitte-Diät",
            "Fasten",
            "FdH",
            "Fit For Fun-Diät",
            "Formula-Diäten",
            "Glyx-Diät",
            "Hollywood-Stardiät",
            "Kohlsuppen-Diät",
            "Logi-Methode",
            "Low-Fat-Diät",
            "Mayr-Kur",
            "Montignac-Methode",
            "Nulldiät",
            "Optifast",
            "Pfundskur",
            "Rohkost-Diät",
            "Schalttage",
            "Schroth-Kur",
            "South-Beach-Diät",
            "Treffpunkt-Wunschgewicht",
            "Trennkost",
            "Typ-Diät",
            "Weight Watchers"});
			this.uxDiaeten3.Location = new System.Drawing.Point(576, 360);
			this.uxDiaeten3.Name = "uxDiaeten3";
			this.uxDiaeten3.TabIndex = 413;
			this.uxDiaeten3.Size = new System.Drawing.Size(128, 21);
			// 
			// label62
			// 
			this.label62.Location = new System.Drawing.Point(352, 200);
			this.label62.Name = "label62";
			this.label62.TabIndex = 1123;
			this.label62.Size = new System.Drawing.Size(32, 20);
			this.label62.Text = "kg";
			this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(352, 232);
			this.label63.Name = "label63";
			this.label63.TabIndex = 1119;
			this.label63.Size = new System.Drawing.Size(32, 20);
			this.label63.Text = "kg";
			this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(352, 264);
			this.label64.Name = "label64";
			this.label64.TabIndex = 1122;
			this.label64.Size = new System.Drawing.Size(32, 20);
			this.label64.Text = "kg";
			this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label84
			// 
			this.label84.Location = new System.Drawing.Point(712, 384);
			this.label84.Name = "label84";
			this.label84.TabIndex = 1118;
			this.label84.Size = new System.Drawing.Size(32, 20);
			this.label84.Text = "Jahre";
			this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label85
			// 
			this.label85.Location = new System.Drawing.Point(704, 24);
			this.label85.Name = "label85";
			this.label85.TabIndex = 1120;
			this.label85.Size = new System.Drawing.Size(40, 20);
			this.label85.Text = "Jahren";
			this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 160);
			this.label2.Name = "label2";
			this.label2.TabIndex = 1103;
			this.label2.Size = new System.Drawing.Size(280, 20);
			this.label2.Text = "Gibt es in Ihrer Familie Übergewicht?";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxHeader2
			// 
			this.uxHeader2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uxHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uxHeader2.Location = new System.Drawing.Point(8, 96);
			this.uxHeader2.Name = "uxHeader2";
			this.uxHeader2.TabIndex = 1133;
			this.uxHeader2.Size = new System.Drawing.Size(776, 16);
			// 
			// uxHeader3
			// 
			this.uxHeader3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uxHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uxHeader3.Location = new System.Drawing.Point(8, 184);
			this.uxHeader3.Name = "uxHeader3";
			this.uxHeader3.TabIndex = 1134;
			this.uxHeader3.Size = new System.Drawing.Size(776, 16);
			// 
			// uxHeader4
			// 
			this.uxHeader4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uxHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uxHeader4.Location = new System.Drawing.Point(8, 320);
			this.uxHeader4.Name = "uxHeader4";
			this.uxHeader4.TabIndex = 1135;
			this.uxHeader4.Size = new System.Drawing.Size(776, 16);
			// 
			// uxDiaeten
			// 
			this.uxDiaeten.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxDiaeten.Location = new System.Drawing.Point(304, 336);
			this.uxDiaeten.Name = "uxDiaeten";
			this.uxDiaeten.TabIndex = 401;
			this.uxDiaeten.Size = new System.Drawing.Size(48, 20);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 336);
			this.label3.Name = "label3";
			this.label3.TabIndex = 1105;
			this.label3.Size = new System.Drawing.Size(280, 20);
			this.label3.Text = "Haben Sie schon Diäten gemacht?";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.TabIndex = 1103;
			this.label4.Size = new System.Drawing.Size(280, 20);
			this.label4.Text = "Sind Sie schwanger?";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(360, 112);
			this.label5.Name = "label5";
			this.label5.TabIndex = 1103;
			this.label5.Size = new System.Drawing.Size(48, 20);
			this.label5.Text = "stillend?";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 136);
			this.label6.Name = "label6";
			this.label6.TabIndex = 1103;
			this.label6.Size = new System.Drawing.Size(280, 20);
			this.label6.Text = "Sind Sie Blutspender?";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uxBlutspender
			// 
			this.uxBlutspender.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxBlutspender.Location = new System.Drawing.Point(304, 136);
			this.uxBlutspender.Name = "uxBlutspender";
			this.uxBlutspender.TabIndex = 211;
			this.uxBlutspender.Size = new System.Drawing.Size(48, 20);
			// 
			// uxStillend
			// 
			this.uxStillend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxStillend.Location = new System.Drawing.Point(416, 112);
			this.uxStillend.Name = "uxStillend";
			this.uxStillend.TabIndex = 202;
			this.uxStillend.Size = new System.Drawing.Size(48, 20);
			// 
			// uxSchwanger
			// 
			this.uxSchwanger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxSchwanger.Location = new System.Drawing.Point(304, 112);
			this.uxSchwanger.Name = "uxSchwanger";
			this.uxSchwanger.TabIndex = 201;
			this.uxSchwanger.Size = new System.Drawing.Size(48, 20);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(344, 24);
			this.label13.Name = "label13";
			this.label13.TabIndex = 1118;
			this.label13.Size = new System.Drawing.Size(32, 20);
			this.label13.Text = "Jahre";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucGewichtsentwicklung
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.uxHeader4);
			this.Controls.Add(this.uxHeader3);
			this.Controls.Add(this.uxHeader2);
			this.Controls.Add(this.uxDiaeten1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.uxEntbindungJahre);
			this.Controls.Add(this.uxFamilieMutter);
			this.Controls.Add(this.uxFamilieGeschwister);
			this.Controls.Add(this.uxFamiliePartner);
			this.Controls.Add(this.uxFamilieKinder);
			this.Controls.Add(this.uxGewichtLaenger2);
			this.Controls.Add(this.uxGewichtLaenger3);
			this.Controls.Add(this.uxDiaetenHalten3);
			this.Controls.Add(this.uxDiaetenHalten2);
			this.Controls.Add(this.label68);
			this.Controls.Add(this.uxDiaetenHalten1);
			this.Controls.Add(this.label67);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.uxUnfall);
			this.Controls.Add(this.uxMenopause);
			this.Controls.Add(this.uxGewichtLaenger1);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.uxWohlfuehlGewicht);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.uxHoechstesGewicht);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.uxNiedrigstesGewicht);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.uxFamilieVater);
			this.Controls.Add(this.uxGeburtKinder);
			this.Controls.Add(this.uxUebergewichtSeit);
			this.Controls.Add(this.uxDiaeten2);
			this.Controls.Add(this.uxDiaeten3);
			this.Controls.Add(this.label62);
			this.Controls.Add(this.label63);
			this.Controls.Add(this.label64);
			this.Controls.Add(this.label84);
			this.Controls.Add(this.label85);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.uxHeader1);
			this.Controls.Add(this.uxDiaeten);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.uxBlutspender);
			this.Controls.Add(this.uxStillend);
			this.Controls.Add(this.uxSchwanger);
			this.Controls.Add(this.label13);
			this.Name = "ucGewichtsentwicklung";
			this.Size = new System.Drawing.Size(792, 464);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
