/*
 * Builds a dialog for entering a new category name on top of the shared input form, adding a
 * checkbox for creating it as a main group. Callers read that choice through AsMainCategory; in
 * analysis-group mode the checkbox is hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TALManager;


namespace BelvaLor.Forms {
    public class NewCategoryForm : BelvaLor.BaseForms.InputForm {

        #region Referenzen

        private System.ComponentModel.IContainer components=null;		
        private System.Windows.Forms.CheckBox uiMainCategory;

        #endregion

        #region Member

        /// <summary>
        /// Set once in the constructor; Translate reads it to pick the analysis texts and hide the
        /// checkbox.
        /// </summary>
        private bool _isAnalysisGroup = false;

        #endregion


        #region Properties

        /// <summary>
        /// Reflects the checkbox even while hidden; since the designer checks it by default, hidden
        /// mode yields true.
        /// </summary>
        public bool AsMainCategory {
            get {return uiMainCategory.Checked; }
        }
        #endregion

        #region Constructor

        public NewCategoryForm(CTALManager talm, bool isAnalysisGroup) : base(talm) {

            InitializeComponent();
            _isAnalysisGroup = isAnalysisGroup;
        }

        #endregion

        #region protected Methoden

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region private Methoden

        private void InitializeComponent() {
			this.uiMainCategory = new System.Windows.Forms.CheckBox();			
			// 
			// uiInputBox
			// 
			this.uiInputBox.Name = "uiInputBox";			
			// 
			// uiOK
			// 
			this.uiOK.Name = "uiOK";
			this.uiOK.Click += new System.EventHandler(this.uiOK_Click);
			// 
			// uiCancel
			// 
			this.uiCancel.Name = "uiCancel";
			// 
			// uiMainCategory
			// 
			this.uiMainCategory.Checked = true;
			this.uiMainCategory.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uiMainCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiMainCategory.Location = new System.Drawing.Point(16, 116);
			this.uiMainCategory.Name = "uiMainCategory";
			this.uiMainCategory.Size = new System.Drawing.Size(216, 24);
			this.uiMainCategory.TabIndex = 5;
			this.uiMainCategory.Text = "als Hauptgruppe anlegen";
			// 
			// NewCategoryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(340, 141);
			this.Name = "NewCategoryForm";
			this.Text = "BelvaLorosition";			
			this.Controls.Add(this.uiMainCategory);
		}
		
		#endregion

        #region Translate	

        public override void Translate() {
            base.Translate();
            if (_isAnalysisGroup) {
                uiMessage.Text = getText("NewCategory", "Analysis_MESSAGE");
                uiMainCategory.Visible = false;
            } else {
                uiMessage.Text = getText("NewCategory", "MESSAGE");
                uiMainCategory.Visible = true;
            }
            // Shared in both modes; the checkbox caption here replaces the designer text.
            uiInputDescription.Text = getText("NewCategory", "DESCRIPTION");
            uiOK.Text = getText("OK");
            uiCancel.Text = getText("CANCEL");
            uiMainCategory.Text = getText("NewCategory", "AsMainCategory");
		}

        #endregion

        #region Eventhandler

        /// <summary>
        /// Checks and disables the box so the user cannot change AsMainCategory from true.
        /// </summary>
        public void SetOnlyAsMainCategory(){
            uiMainCategory.Checked = true;
            uiMainCategory.Enabled = false;
        }

        private void uiOK_Click(object sender, System.EventArgs e) {


        }

        #endregion
    }
}
