/*
 * Builds one read-only block of text and shows it in a borderless multiline text box when the form
 * loads. The text covers the license and program version with its formula type, the system ID, the
 * program and working paths, a disclaimer, an expiry or demo notice, and the manufacturer's
 * contact. The text comes from the static license controller, the settings, the environment and
 * localized strings fetched through getText. The constructor only lays out the controls, so the
 * text exists only once OnLoad has run.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using BelvaLor.Exchange;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Kernel.Settings;
using BelvaLor.Core;
using BelvaLor.Licensing;
using BelvaLor.Utils;
using BelvaLor.BusinessLogic.Calculation;


namespace BelvaLor.Forms
{
	public class AboutForm : BelvaLor.BaseForms.BaseForm
	{
		#region controls 
		private System.Windows.Forms.Label uiLicenseInfo;
		private System.Windows.Forms.Button uiOk;
		private System.Windows.Forms.TextBox uxLicenseText;
		private Container components = null;
		#endregion

		#region constructor
		public AboutForm(TALManager.CTALManager talm) : base(talm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			
			// Gives the read-only text box the form's background (white, set in
			// InitializeComponent) so it blends in; this must come after InitializeComponent,
			// which assigns that colour.
			this.uxLicenseText.BackColor = this.BackColor;		
		}
		#endregion
		
		#region Clean up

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
		#endregion

		#region Form Code
		private void InitializeComponent()
		{ 
			this.uiLicenseInfo = new System.Windows.Forms.Label();
			this.uiOk = new System.Windows.Forms.Button();
			this.uxLicenseText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// uiLicenseInfo
			// 
			this.uiLicenseInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.uiLicenseInfo.BackColor = System.Drawing.Color.Transparent;
			this.uiLicenseInfo.Location = new System.Drawing.Point(8, 434);
			this.uiLicenseInfo.Name = "uiLicenseInfo";
			this.uiLicenseInfo.Size = new System.Drawing.Size(424, 37);
			this.uiLicenseInfo.TabIndex = 1;
			this.uiLicenseInfo.Text = "[LicenseInfo]";
			this.uiLicenseInfo.Visible = false;
			// 
			// uiOk
			// 
			this.uiOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.uiOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiOk.Location = new System.Drawing.Point(357, 447);
			this.uiOk.Name = "uiOk";
			this.uiOk.Size = new System.Drawing.Size(75, 23);
			this.uiOk.TabIndex = 1;
			this.uiOk.Text = "Ok";
			// 
			// uxLicenseText
			// 
			this.uxLicenseText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uxLicenseText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.uxLicenseText.Location = new System.Drawing.Point(10, 8);
			this.uxLicenseText.Multiline = true;
			this.uxLicenseText.Name = "uxLicenseText";
			this.uxLicenseText.ReadOnly = true;
			this.uxLicenseText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.uxLicenseText.Size = new System.Drawing.Size(422, 418);
			this.uxLicenseText.TabIndex = 9;
			// 
			// AboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(442, 480);
			this.ControlBox = false;
			this.Controls.Add(this.uxLicenseText);
			this.Controls.Add(this.uiOk);
			this.Controls.Add(this.uiLicenseInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Methods

		protected override void OnLoad(EventArgs e)
		{
			// Calls the base first so BaseForm's load handling has run before the text is built.
			base.OnLoad (e);

			int remainingDays = LicenseController.Licenser.LicenseData.RemainingDays;
			StringBuilder sb = new StringBuilder();
			
			// Sets the formula-type label, and later checks override earlier ones: if IsTbw2 and
			// segmental-without-geriatric both hold, the segmental label wins because it is
			// assigned last.
			String gl = "Norvale";
			if (BelvaLor.BusinessLogic.Calculation.Utils.IsTbw2())
			{
				gl = "Sun et. al.; Am J Clin Nutr 2003;77:331--40. ";
			}			
			if (LicenseController.Licenser.IsSegmental && !LicenseController.Licenser.IsGeriatric)
			{
				gl = "Norvale Segmental V090824";
			}

			string[] appInfoText = Application.ProductVersion.Split('.');
			string strAppInfo = string.Format("{0}.{1}.{2} (rev:{3})\r\nFormeltyp: {4}",
							appInfoText[0], 
							appInfoText[1],
							appInfoText[2],
							appInfoText[3],
							gl);

			string licenseTypeText = getLicenseTypeText();

			sb.AppendFormat("{0} - {1}\r\nVersion: {2}\r\n\r\n{3}:\r\n{4}\r\n{5}\r\n\r\n",
				LicenseController.Licenser.LicenseData.ApplicationName,
								licenseTypeText,
								strAppInfo,
								getText("LicenseInfo", "LicenseOwner"),
								LicenseController.Licenser.LicenseData.Anbieter,
								LicenseController.Licenser.LicenseData.CustomerNo);

			// The flag is set on the static SystemInfo before GetSystemInfo is called, so it
			// applies to that call.
			SystemInfo.UseProcessorID = true;
			sb.AppendFormat("System-ID: {1}{0}{0}", Environment.NewLine,SystemInfo.GetSystemInfo(""));
			

			string workDir = Env.WorkingDirectory;
			// A null or empty working directory falls back to the base directory, so the
			// working-path line always shows a path.
			if(String.IsNullOrEmpty(workDir))
			{
				workDir = Env.BASE_DIRECTORY;
			}

			sb.AppendFormat("Programmpfad: {1}{0}Arbeitspfad: {2}{0}{0}",
							Environment.NewLine, Env.BASE_DIRECTORY, workDir, SettingsControler.Instance.Settings.DatabasePath);
			
			sb.AppendFormat("{1}{0}{0}", Environment.NewLine, getText("Disclaimer.Text"));

			// Picks the notice: demo or full license first, then IsObteLor chooses the fixed
			// German wording over the localized text.
			if (LicenseController.Licenser.LicenseData.IsDemo)
			{
				if (LicenseController.Licenser.IsObteLor)
				{
					sb.Append("Ihre Lizenz läuft in weniger als 30 Tagen ab, bitte wenden Sie sich rechtzeitig an Kestrel Nutrition Services - A-0000 Sampletown, Example Road 1, Tel.: 0800/000 000!" + Environment.NewLine + Environment.NewLine + "DEMO Lizenzen sind 30 Tage lauffähig und erlauben das Anlegen von max. 20 Patienten.");
				}
				else
				sb.Append(getText("LicenseInfo", "DemoInformation"));
			}
			else
			{
				string message = String.Empty;
				if (LicenseController.Licenser.IsObteLor)
				{
					message = "Ihre BelvaLor Jahreslizenz läuft in {0} Tagen aus. Sie erhalten zeitgerecht und kostenlos die neue Jahres-Update CD-Rom von der Kestrel Nutrition Services - A-0000 Sampletown, Example Road 1, Tel.: 0800/000 000.";
				}
				else {
					message = getText("Lizenz_Info_Hinweis_1");
				}
				// The chosen message gets RemainingDays as {0} and Anbieter as {1}; for example,
				// 42 remaining days turns the fixed text into "... läuft in 42 Tagen aus.".
				sb.AppendFormat(message, LicenseController.Licenser.LicenseData.RemainingDays, LicenseController.Licenser.LicenseData.Anbieter);
			}

			sb.AppendFormat("{0}{0}{1}:{0}{0}Norvale Instruments Ltd{0}Example Street 1{0}D-00000 Sampletown{0}Tel: +49000000000, Mail: info@norvale.example",
							Environment.NewLine, getText("Hersteller"));

			uxLicenseText.Text = sb.ToString();
		}

		/// <summary>
		/// Maps the license type to a display name; any value other than the two professional kinds
		/// falls to "Standard".
		/// </summary>
		private static String getLicenseTypeText()
		{
			String licenseTypeText;
			switch (LicenseController.Licenser.LicenseData.LicenseType)
			{
				case LicenseTypeEnum.Professional:
					licenseTypeText = "Professional";
					break;
				case LicenseTypeEnum.ProfessionalScientific:
					licenseTypeText = "Professional Scientific";
					break;
				default:
					licenseTypeText = "Standard";
					break;
			}
			return licenseTypeText;
		}
		#endregion
	}
}
