/*
 * Adds text lookup to BaseControl. getText resolves a key through the supplied translation
 * manager, using the patient's print language when a patient is given, and falls back to the key
 * wrapped in brackets.
 */
using BelvaLor.Info;
using BelvaLor.Kernel;

namespace ControlLibrary
{
    public abstract class BaseTranslatedControl : BaseControl
    {
        protected TALManager.CTALManager _talm;

        public BelvaLor.Info.PatientInfo Patient { get; private set; }

        private System.ComponentModel.Container components;

        public BaseTranslatedControl(TALManager.CTALManager talm, BelvaLor.Info.PatientInfo patient = null)
		{
            // With a null manager _talm stays null and every getText call returns the bracketed
            // key.
            if (talm != null)
                _talm = talm;

            this.Patient = patient;
            InitializeComponent();
        }

        #region Clean up
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Componentdesignercode
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected virtual void Translate()
        { 
            
        }

        protected virtual string getText(string formname, string text)
        {
            return getText(formname + "." + text);
        }

        protected virtual string getText(string text)
        {
            string result = string.Empty;
            try
            {
                if(_talm != null)
                {
                    if (Patient == null)
                    {
                        result = _talm[text];
                    }
                    else
                    {
                        // Hyphens become underscores, so a language value of "de-CH" is passed as
                        // "de_CH".
                        result = _talm.Translate(text, Patient.PRINT_LANG.Replace('-', '_'));
                    }
                }
            }
            catch 
            {

            }
            finally
            {
                // Also covers a swallowed exception or a null lookup result: getText("Main",
                // "Title") then returns "[Main.Title]".
                if (string.IsNullOrEmpty(result))
                {
                    result = string.Format("[{0}]", text);
                }
            }
            return result;
        }


    }
}
