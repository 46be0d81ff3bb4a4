namespace BelvaLor.Controls.Xrd
{
    partial class XrdFilterItemControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxShow95 = new System.Windows.Forms.CheckBox();
            this.uxName = new System.Windows.Forms.Label();
            this.uxShow75 = new System.Windows.Forms.CheckBox();
            this.uxShow50 = new System.Windows.Forms.CheckBox();
            this.uxShowPoints = new System.Windows.Forms.CheckBox();
            this.uxShowVector = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uxShow95
            // 
            this.uxShow95.AutoSize = true;
            this.uxShow95.Checked = true;
            this.uxShow95.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxShow95.Location = new System.Drawing.Point(220, 7);
            this.uxShow95.Name = "uxShow95";
            this.uxShow95.Size = new System.Drawing.Size(15, 14);
            this.uxShow95.TabIndex = 0;
            this.uxShow95.UseVisualStyleBackColor = true;
            this.uxShow95.CheckedChanged += new System.EventHandler(this.filterChanged);
            // 
            // uxName
            // 
            this.uxName.AutoSize = true;
            this.uxName.Location = new System.Drawing.Point(3, 7);
            this.uxName.Name = "uxName";
            this.uxName.Size = new System.Drawing.Size(47, 13);
            this.uxName.TabIndex = 1;
            this.uxName.Text = "<Name>";
            // 
            // uxShow75
            // 
            this.uxShow75.AutoSize = true;
            this.uxShow75.Checked = true;
            this.uxShow75.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxShow75.Location = new System.Drawing.Point(257, 7);
            this.uxShow75.Name = "uxShow75";
            this.uxShow75.Size = new System.Drawing.Size(15, 14);
            this.uxShow75.TabIndex = 0;
            this.uxShow75.UseVisualStyleBackColor = true;
            this.uxShow75.CheckedChanged += new System.EventHandler(this.filterChanged);
            // 
            // uxShow50
            // 
            this.uxShow50.AutoSize = true;
            this.uxShow50.Checked = true;
            this.uxShow50.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxShow50.Location = new System.Drawing.Point(290, 7);
            this.uxShow50.Name = "uxShow50";
            this.uxShow50.Size = new System.Drawing.Size(15, 14);
            this.uxShow50.TabIndex = 0;
            this.uxShow50.UseVisualStyleBackColor = true;
            this.uxShow50.CheckedChanged += new System.EventHandler(this.filterChanged);
            // 
            // uxShowPoints
            // 
            this.uxShowPoints.AutoSize = true;
            this.uxShowPoints.Checked = true;
            this.uxShowPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxShowPoints.Location = new System.Drawing.Point(323, 7);
            this.uxShowPoints.Name = "uxShowPoints";
            this.uxShowPoints.Size = new System.Drawing.Size(15, 14);
            this.uxShowPoints.TabIndex = 0;
            this.uxShowPoints.UseVisualStyleBackColor = true;
            this.uxShowPoints.CheckedChanged += new System.EventHandler(this.filterChanged);
            // 
            // uxShowVector
            // 
            this.uxShowVector.AutoSize = true;
            this.uxShowVector.Checked = true;
            this.uxShowVector.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxShowVector.Location = new System.Drawing.Point(370, 7);
            this.uxShowVector.Name = "uxShowVector";
            this.uxShowVector.Size = new System.Drawing.Size(15, 14);
            this.uxShowVector.TabIndex = 0;
            this.uxShowVector.UseVisualStyleBackColor = true;
            this.uxShowVector.CheckedChanged += new System.EventHandler(this.filterChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(0, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(436, 2);
            this.label7.TabIndex = 1;
            // 
            // XrdFilterItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxShowVector);
            this.Controls.Add(this.uxShowPoints);
            this.Controls.Add(this.uxShow50);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.uxName);
            this.Controls.Add(this.uxShow75);
            this.Controls.Add(this.uxShow95);
            this.Name = "XrdFilterItemControl";
            this.Size = new System.Drawing.Size(436, 34);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox uxShow95;
        private System.Windows.Forms.Label uxName;
        private System.Windows.Forms.CheckBox uxShow75;
        private System.Windows.Forms.CheckBox uxShow50;
        private System.Windows.Forms.CheckBox uxShowPoints;
        private System.Windows.Forms.CheckBox uxShowVector;
        private System.Windows.Forms.Label label7;
    }
}
