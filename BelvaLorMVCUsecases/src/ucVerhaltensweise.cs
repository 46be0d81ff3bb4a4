/*
 * Lays out a fixed German questionnaire, shown in a scrollable panel. Occupation and working hours
 * appear under the first heading. Meals, daily fluid intake, coffee, alcohol, smoking and a
 * free-text remark appear under the second. The whole layout is built in InitializeComponent, and
 * OnLoad fills in the two heading captions. The only behavior is that ticking the smoking "Ja" box
 * enables the cigarettes-per-day field. All other check boxes are independent plain CheckBoxes, so
 * several options in one row can be ticked together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel;

namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// Summary description for ucVerhaltensweise.
	/// </summary>
	public class ucVerhaltensweise : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The two section headings get their captions only in OnLoad, not in the designer code.
		/// </summary>
		private HeaderedSeperatorControl uxHeader1;
		private HeaderedSeperatorControl uxHeader2;
		private System.Windows.Forms.CheckBox checkBox27;
		private System.Windows.Forms.CheckBox checkBox26;
		private System.Windows.Forms.CheckBox checkBox20;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label69;
		/// <summary>
		/// This is the free-text occupation field beside label69.
		/// </summary>
		private System.Windows.Forms.TextBox textBox51;
		private System.Windows.Forms.CheckBox checkBox33;
		private System.Windows.Forms.CheckBox checkBox35;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.CheckBox checkBox37;
		private System.Windows.Forms.CheckBox checkBox38;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.CheckBox checkBox31;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.CheckBox checkBox28;
		/// <summary>
		/// The cigarettes-per-day field starts disabled and follows checkBox38.
		/// </summary>
		private System.Windows.Forms.TextBox textBox52;
		private System.Windows.Forms.TextBox textBox49;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.TextBox textBox50;
		private System.Windows.Forms.CheckBox checkBox36;
		private System.Windows.Forms.Label label77;
		/// <summary>
		/// The beer, wine and schnapps amounts are plain text boxes with no numeric validation in
		/// this control.
		/// </summary>
		private System.Windows.Forms.TextBox textBox48;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.TextBox textBox47;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.CheckBox checkBox34;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.CheckBox checkBox29;
		private System.Windows.Forms.CheckBox checkBox30;
		private System.Windows.Forms.CheckBox checkBox32;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucVerhaltensweise()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary> 
		/// Bereinigen der verwendeten Ressourcen.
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.uxHeader1 = new HeaderedSeperatorControl();
			this.uxHeader2 = new HeaderedSeperatorControl();
			this.checkBox27 = new System.Windows.Forms.CheckBox();
			this.checkBox26 = new System.Windows.Forms.CheckBox();
			this.checkBox20 = new System.Windows.Forms.CheckBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.label70 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.textBox51 = new System.Windows.Forms.TextBox();
			this.checkBox33 = new System.Windows.Forms.CheckBox();
			this.checkBox35 = new System.Windows.Forms.CheckBox();
			this.label76 = new System.Windows.Forms.Label();
			this.checkBox37 = new System.Windows.Forms.CheckBox();
			this.checkBox38 = new System.Windows.Forms.CheckBox();
			this.label75 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.label82 = new System.Windows.Forms.Label();
			this.checkBox31 = new System.Windows.Forms.CheckBox();
			this.label79 = new System.Windows.Forms.Label();
			this.checkBox28 = new System.Windows.Forms.CheckBox();
			this.textBox52 = new System.Windows.Forms.TextBox();
			this.textBox49 = new System.Windows.Forms.TextBox();
			this.label83 = new System.Windows.Forms.Label();
			this.label80 = new System.Windows.Forms.Label();
			this.textBox50 = new System.Windows.Forms.TextBox();
			this.checkBox36 = new System.Windows.Forms.CheckBox();
			this.label77 = new System.Windows.Forms.Label();
			this.textBox48 = new System.Windows.Forms.TextBox();
			this.label78 = new System.Windows.Forms.Label();
			this.textBox47 = new System.Windows.Forms.TextBox();
			this.label74 = new System.Windows.Forms.Label();
			this.checkBox34 = new System.Windows.Forms.CheckBox();
			this.label73 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.checkBox29 = new System.Windows.Forms.CheckBox();
			this.checkBox30 = new System.Windows.Forms.CheckBox();
			this.checkBox32 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// uxHeader1
			// 
			this.uxHeader1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uxHeader1.Location = new System.Drawing.Point(8, 8);
			this.uxHeader1.Name = "uxHeader1";
			this.uxHeader1.Size = new System.Drawing.Size(712, 16);
			this.uxHeader1.TabIndex = 1095;
			// 
			// uxHeader2
			// 
			this.uxHeader2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uxHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uxHeader2.Location = new System.Drawing.Point(8, 96);
			this.uxHeader2.Name = "uxHeader2";
			this.uxHeader2.Size = new System.Drawing.Size(712, 16);
			this.uxHeader2.TabIndex = 1096;
			// 
			// checkBox27
			// 
			this.checkBox27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox27.Location = new System.Drawing.Point(552, 64);
			this.checkBox27.Name = "checkBox27";
			this.checkBox27.Size = new System.Drawing.Size(88, 24);
			this.checkBox27.TabIndex = 1103;
			this.checkBox27.Text = "Außendienst";
			// 
			// checkBox26
			// 
			this.checkBox26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox26.Location = new System.Drawing.Point(456, 64);
			this.checkBox26.Name = "checkBox26";
			this.checkBox26.Size = new System.Drawing.Size(88, 24);
			this.checkBox26.TabIndex = 1102;
			this.checkBox26.Text = "Schicht";
			// 
			// checkBox20
			// 
			this.checkBox20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox20.Location = new System.Drawing.Point(360, 64);
			this.checkBox20.Name = "checkBox20";
			this.checkBox20.Size = new System.Drawing.Size(88, 24);
			this.checkBox20.TabIndex = 1101;
			this.checkBox20.Text = "Abends";
			// 
			// checkBox7
			// 
			this.checkBox7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox7.Location = new System.Drawing.Point(256, 64);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(88, 24);
			this.checkBox7.TabIndex = 1100;
			this.checkBox7.Text = "Vormittags";
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(16, 64);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(224, 20);
			this.label70.TabIndex = 1099;
			this.label70.Text = "Arbeitszeiten?";
			this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label69
			// 
			this.label69.Location = new System.Drawing.Point(16, 32);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(224, 20);
			this.label69.TabIndex = 1097;
			this.label69.Text = "Welchen Beruf üben Sie aus?";
			this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox51
			// 
			this.textBox51.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBox51.Location = new System.Drawing.Point(256, 32);
			this.textBox51.Name = "textBox51";
			this.textBox51.Size = new System.Drawing.Size(440, 20);
			this.textBox51.TabIndex = 1098;
			this.textBox51.Text = "";
			// 
			// checkBox33
			// 
			this.checkBox33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox33.Location = new System.Drawing.Point(456, 152);
			this.checkBox33.Name = "checkBox33";
			this.checkBox33.Size = new System.Drawing.Size(96, 24);
			this.checkBox33.TabIndex = 1109;
			this.checkBox33.Text = "mehr als 3l";
			// 
			// checkBox35
			// 
			this.checkBox35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox35.Location = new System.Drawing.Point(360, 184);
			this.checkBox35.Name = "checkBox35";
			this.checkBox35.Size = new System.Drawing.Size(160, 24);
			this.checkBox35.TabIndex = 1114;
			this.checkBox35.Text = "mehr als 2 Tassen pro Tag";
			// 
			// label76
			// 
			this.label76.Location = new System.Drawing.Point(256, 216);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(32, 20);
			this.label76.TabIndex = 1117;
			this.label76.Text = "Bier";
			this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox37
			// 
			this.checkBox37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox37.Location = new System.Drawing.Point(360, 240);
			this.checkBox37.Name = "checkBox37";
			this.checkBox37.Size = new System.Drawing.Size(96, 24);
			this.checkBox37.TabIndex = 1126;
			this.checkBox37.Text = "pro Woche";
			// 
			// checkBox38
			// 
			this.checkBox38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox38.Location = new System.Drawing.Point(256, 272);
			this.checkBox38.Name = "checkBox38";
			this.checkBox38.Size = new System.Drawing.Size(72, 24);
			this.checkBox38.TabIndex = 1125;
			this.checkBox38.Text = "Ja";
			this.checkBox38.CheckedChanged += new System.EventHandler(this.checkBox38_CheckedChanged);
			// 
			// label75
			// 
			this.label75.Location = new System.Drawing.Point(336, 216);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(16, 20);
			this.label75.TabIndex = 1118;
			this.label75.Text = "l";
			this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label81
			// 
			this.label81.Location = new System.Drawing.Point(16, 304);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(224, 24);
			this.label81.TabIndex = 1132;
			this.label81.Text = "Bemerkung";
			this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label82
			// 
			this.label82.Location = new System.Drawing.Point(392, 272);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(80, 20);
			this.label82.TabIndex = 1128;
			this.label82.Text = "Zigaretten/Tag";
			this.label82.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox31
			// 
			this.checkBox31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox31.Location = new System.Drawing.Point(256, 152);
			this.checkBox31.Name = "checkBox31";
			this.checkBox31.Size = new System.Drawing.Size(96, 24);
			this.checkBox31.TabIndex = 1110;
			this.checkBox31.Text = "weniger als 2l";
			// 
			// label79
			// 
			this.label79.Location = new System.Drawing.Point(592, 216);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(40, 20);
			this.label79.TabIndex = 1124;
			this.label79.Text = "Gläser";
			this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox28
			// 
			this.checkBox28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox28.Location = new System.Drawing.Point(256, 120);
			this.checkBox28.Name = "checkBox28";
			this.checkBox28.Size = new System.Drawing.Size(88, 24);
			this.checkBox28.TabIndex = 1107;
			this.checkBox28.Text = "morgens";
			// 
			// textBox52
			// 
			this.textBox52.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox52.Enabled = false;
			this.textBox52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBox52.Location = new System.Drawing.Point(360, 272);
			this.textBox52.Name = "textBox52";
			this.textBox52.Size = new System.Drawing.Size(24, 20);
			this.textBox52.TabIndex = 1129;
			this.textBox52.Text = "";
			// 
			// textBox49
			// 
			this.textBox49.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBox49.Location = new System.Drawing.Point(552, 216);
			this.textBox49.Name = "textBox49";
			this.textBox49.Size = new System.Drawing.Size(32, 20);
			this.textBox49.TabIndex = 1122;
			this.textBox49.Text = "";
			// 
			// label83
			// 
			this.label83.Location = new System.Drawing.Point(16, 272);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(224, 24);
			this.label83.TabIndex = 1131;
			this.label83.Text = "Rauchen Sie?";
			this.label83.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label80
			// 
			this.label80.Location = new System.Drawing.Point(488, 216);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(56, 20);
			this.label80.TabIndex = 1123;
			this.label80.Text = "Schnäpse";
			this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox50
			// 
			this.textBox50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBox50.Location = new System.Drawing.Point(256, 304);
			this.textBox50.Multiline = true;
			this.textBox50.Name = "textBox50";
			this.textBox50.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox50.Size = new System.Drawing.Size(456, 48);
			this.textBox50.TabIndex = 1130;
			this.textBox50.Text = "";
			// 
			// checkBox36
			// 
			this.checkBox36.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox36.Location = new System.Drawing.Point(256, 240);
			this.checkBox36.Name = "checkBox36";
			this.checkBox36.Size = new System.Drawing.Size(72, 24);
			this.checkBox36.TabIndex = 1127;
			this.checkBox36.Text = "pro Tag";
			// 
			// label77
			// 
			this.label77.Location = new System.Drawing.Point(440, 216);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(40, 20);
			this.label77.TabIndex = 1121;
			this.label77.Text = "Gläser";
			this.label77.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox48
			// 
			this.textBox48.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBox48.Location = new System.Drawing.Point(400, 216);
			this.textBox48.Name = "textBox48";
			this.textBox48.Size = new System.Drawing.Size(32, 20);
			this.textBox48.TabIndex = 1119;
			this.textBox48.Text = "";
			// 
			// label78
			// 
			this.label78.Location = new System.Drawing.Point(360, 216);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(32, 20);
			this.label78.TabIndex = 1120;
			this.label78.Text = "Wein";
			this.label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox47
			// 
			this.textBox47.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBox47.Location = new System.Drawing.Point(296, 216);
			this.textBox47.Name = "textBox47";
			this.textBox47.Size = new System.Drawing.Size(32, 20);
			this.textBox47.TabIndex = 1116;
			this.textBox47.Text = "";
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(16, 216);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(224, 24);
			this.label74.TabIndex = 1115;
			this.label74.Text = "Trinken Sie Alkohol?";
			this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox34
			// 
			this.checkBox34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox34.Location = new System.Drawing.Point(256, 184);
			this.checkBox34.Name = "checkBox34";
			this.checkBox34.TabIndex = 1113;
			this.checkBox34.Text = "1-2 Tassen/Tag";
			// 
			// label73
			// 
			this.label73.Location = new System.Drawing.Point(16, 184);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(224, 24);
			this.label73.TabIndex = 1112;
			this.label73.Text = "Trinken Sie Kaffee?";
			this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label72
			// 
			this.label72.Location = new System.Drawing.Point(16, 152);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(224, 24);
			this.label72.TabIndex = 1108;
			this.label72.Text = "Wieviel trinken Sie pro Tag (ohne Alkohol)";
			this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label71
			// 
			this.label71.Location = new System.Drawing.Point(16, 120);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(224, 20);
			this.label71.TabIndex = 1104;
			this.label71.Text = "Welche Mahlzeit ist ihnen am wichtigsten?";
			this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBox29
			// 
			this.checkBox29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox29.Location = new System.Drawing.Point(360, 120);
			this.checkBox29.Name = "checkBox29";
			this.checkBox29.Size = new System.Drawing.Size(88, 24);
			this.checkBox29.TabIndex = 1105;
			this.checkBox29.Text = "mittags";
			// 
			// checkBox30
			// 
			this.checkBox30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox30.Location = new System.Drawing.Point(456, 120);
			this.checkBox30.Name = "checkBox30";
			this.checkBox30.Size = new System.Drawing.Size(88, 24);
			this.checkBox30.TabIndex = 1106;
			this.checkBox30.Text = "abends";
			// 
			// checkBox32
			// 
			this.checkBox32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox32.Location = new System.Drawing.Point(360, 152);
			this.checkBox32.Name = "checkBox32";
			this.checkBox32.Size = new System.Drawing.Size(96, 24);
			this.checkBox32.TabIndex = 1111;
			this.checkBox32.Text = "2-3 l";
			// 
			// ucVerhaltensweise
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.checkBox33);
			this.Controls.Add(this.checkBox35);
			this.Controls.Add(this.label76);
			this.Controls.Add(this.checkBox37);
			this.Controls.Add(this.checkBox38);
			this.Controls.Add(this.label75);
			this.Controls.Add(this.label81);
			this.Controls.Add(this.label82);
			this.Controls.Add(this.checkBox31);
			this.Controls.Add(this.label79);
			this.Controls.Add(this.checkBox28);
			this.Controls.Add(this.textBox52);
			this.Controls.Add(this.textBox49);
			this.Controls.Add(this.label83);
			this.Controls.Add(this.label80);
			this.Controls.Add(this.textBox50);
			this.Controls.Add(this.checkBox36);
			this.Controls.Add(this.label77);
			this.Controls.Add(this.textBox48);
			this.Controls.Add(this.label78);
			this.Controls.Add(this.textBox47);
			this.Controls.Add(this.label74);
			this.Controls.Add(this.checkBox34);
			this.Controls.Add(this.label73);
			this.Controls.Add(this.label72);
			this.Controls.Add(this.label71);
			this.Controls.Add(this.checkBox29);
			this.Controls.Add(this.checkBox30);
			this.Controls.Add(this.checkBox32);
			this.Controls.Add(this.checkBox27);
			this.Controls.Add(this.checkBox26);
			this.Controls.Add(this.checkBox20);
			this.Controls.Add(this.checkBox7);
			this.Controls.Add(this.label70);
			this.Controls.Add(this.label69);
			this.Controls.Add(this.textBox51);
			this.Controls.Add(this.uxHeader2);
			this.Controls.Add(this.uxHeader1);
			this.Name = "ucVerhaltensweise";
			this.Size = new System.Drawing.Size(728, 392);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// base.OnLoad runs first, then the captions are assigned. They are hard-coded German
		/// strings; this control does not derive from BaseControl and does no translation.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			uxHeader1.Text = "Beruf";
			uxHeader2.Text = "Verhaltensweisen";
		}

		/// <summary>
		/// This keeps the cigarette count editable only while "Ja" is ticked. Unticking disables
		/// the field but leaves its text as it is.
		/// </summary>
		private void checkBox38_CheckedChanged(object sender, EventArgs e)
		{
			textBox52.Enabled = checkBox38.Checked;
		}
	}
}
