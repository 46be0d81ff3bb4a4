/*
 * A user control that collects an age range, a BMI range and a sex choice, and hands them back
 * together as one CrdeImportFilterInfo. The designer code lays out two pairs of from/to text boxes
 * and three radio buttons, with "beide" checked at start. OnLoad attaches key filters that
 * restrict what can be typed: integer keys for the age boxes and decimal keys for the BMI boxes.
 * GetCrdeImportFilter reads the boxes and radio buttons each time it is called, so it returns
 * whatever the user has entered at that moment.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BelvaLor.Helpers;
using BelvaLor.BusinessLogic;

using BelvaLor.Utils;
using BelvaLor.Info;

namespace BelvaLor.Controls
{
	public class CrdeImportFilterControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox uxAgeFrom;
		private System.Windows.Forms.TextBox uxAgeTo;
		private System.Windows.Forms.TextBox uxBmiFrom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox uxBmiTo;
		private System.Windows.Forms.RadioButton uxMale;
		private System.Windows.Forms.RadioButton uxFemale;
		private System.Windows.Forms.RadioButton uxSexBoth;
		private System.ComponentModel.Container components = null;
		
		public CrdeImportFilterControl()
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
				if (components != null) 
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
			this.label1 = new System.Windows.Forms.Label();
			this.uxAgeFrom = new System.Windows.Forms.TextBox();
			this.uxAgeTo = new System.Windows.Forms.TextBox();
			this.uxBmiFrom = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.uxBmiTo = new System.Windows.Forms.TextBox();
			this.uxMale = new System.Windows.Forms.RadioButton();
			this.uxFemale = new System.Windows.Forms.RadioButton();
			this.uxSexBoth = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();

			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Alter (von-bis)";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			
			this.uxAgeFrom.Location = new System.Drawing.Point(88, 0);
			this.uxAgeFrom.Name = "uxAgeFrom";
			this.uxAgeFrom.Size = new System.Drawing.Size(48, 20);
			this.uxAgeFrom.TabIndex = 1;
			this.uxAgeFrom.Text = "";

			this.uxAgeTo.Location = new System.Drawing.Point(144, 0);
			this.uxAgeTo.Name = "uxAgeTo";
			this.uxAgeTo.Size = new System.Drawing.Size(48, 20);
			this.uxAgeTo.TabIndex = 1;
			this.uxAgeTo.Text = "";

			this.uxBmiFrom.Location = new System.Drawing.Point(88, 24);
			this.uxBmiFrom.Name = "uxBmiFrom";
			this.uxBmiFrom.Size = new System.Drawing.Size(48, 20);
			this.uxBmiFrom.TabIndex = 3;
			this.uxBmiFrom.Text = "";

			this.label2.Location = new System.Drawing.Point(0, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "BMI (von-bis)";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;

			this.uxBmiTo.Location = new System.Drawing.Point(144, 24);
			this.uxBmiTo.Name = "uxBmiTo";
			this.uxBmiTo.Size = new System.Drawing.Size(48, 20);
			this.uxBmiTo.TabIndex = 4;
			this.uxBmiTo.Text = "";
			
			this.uxMale.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxMale.Location = new System.Drawing.Point(88, 48);
			this.uxMale.Name = "uxMale";
			this.uxMale.TabIndex = 5;
			this.uxMale.Text = "männlich";
			
			this.uxFemale.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxFemale.Location = new System.Drawing.Point(88, 72);
			this.uxFemale.Name = "uxFemale";
			this.uxFemale.TabIndex = 6;
			this.uxFemale.Text = "weiblich";
			
			this.uxSexBoth.Checked = true;
			this.uxSexBoth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSexBoth.Location = new System.Drawing.Point(88, 96);
			this.uxSexBoth.Name = "uxSexBoth";
			this.uxSexBoth.TabIndex = 7;
			this.uxSexBoth.TabStop = true;
			this.uxSexBoth.Text = "beide";
			
			this.Controls.Add(this.uxMale);
			this.Controls.Add(this.uxBmiFrom);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.uxBmiTo);
			this.Controls.Add(this.uxAgeFrom);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.uxAgeTo);
			this.Controls.Add(this.uxFemale);
			this.Controls.Add(this.uxSexBoth);
			this.Name = "CrdeImportFilterControl";
			this.Size = new System.Drawing.Size(304, 128);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Returns the filter as CrdeImportFilterInfo.
		/// </summary>
		/// <returns>Filter values.</returns>
		public CrdeImportFilterInfo GetCrdeImportFilter()
		{
			// Each branch below overwrites this starting value. With "beide" checked, which is the
			// designer default, the result is SexEnum.Unknown.
			SexEnum sex = SexEnum.Male;
			if (uxMale.Checked) 
				sex = SexEnum.Male;
			else if (uxFemale.Checked) 
				sex = SexEnum.Female;
			else sex = SexEnum.Unknown;
			
			return new CrdeImportFilterInfo(Converter.ToInt32(uxAgeFrom.Text), Converter.ToInt32(uxAgeTo.Text), Converter.ToDouble(uxBmiFrom.Text), Converter.ToDouble(uxBmiTo.Text), sex);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// These handlers only filter keystrokes. They do not check the box contents or the
			// from/to order.
			uxAgeFrom.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			uxAgeTo.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			uxBmiFrom.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
			uxBmiTo.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Decimal);
		}
		
	}
}
