using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALManager;

namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// Summary description for BaseControl.
	/// </summary>
	public class BaseControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// May stay null. GetText and onLoad check for that and fall back instead of throwing.
		/// </summary>
		protected CTALManager _talm;

		public BaseControl()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			// Translate runs on Load rather than in the constructor, so a derived constructor can
			// assign _talm first.
			Load += new EventHandler(onLoad);
		}

        /// <summary>
        /// Get Text from TALManager
        /// </summary>
        /// <param name="text">Language Key</param>
        /// <returns>Translation</returns>
        protected virtual string GetText(string text)
        {
            // A key that is missing, empty or throws yields the key in brackets. For example, an
            // unknown "Save" returns "[Save]".
            string ret = string.Empty;
            try
            {
                if (_talm != null)
                    ret = _talm[text];
            }
            catch
            {

            }
            finally
            {
                if (ret == null || ret.Length == 0)
                    ret = string.Format("[{0}]", text);  
            }
            return ret;

        }
		/// <summary>
		/// Override to set control texts. It is called once on Load and again each time the manager
		/// raises Del.
		/// </summary>
		protected virtual void Translate()
		{
		}

        private void onLoad(object sender, EventArgs e)
        {
            // Subscribing lets a language switch re-run Translate on an already loaded control.
            if (_talm != null)
                _talm.Del += new TALManager.CTALManager.InitStringDelegate(Translate);
            Translate();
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

		#region Init Component
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			// 
			// BaseControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
