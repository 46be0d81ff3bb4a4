namespace BelvaLor.Forms
{
  partial class NomogramFileForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.uxText = new System.Windows.Forms.TextBox();
      this.uxName = new System.Windows.Forms.Label();
      this.uxNote = new System.Windows.Forms.TextBox();
      this.uxLoadNomogram = new System.Windows.Forms.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.SuspendLayout();
      // 
      // uxText
      // 
      this.uxText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.uxText.Location = new System.Drawing.Point(13, 105);
      this.uxText.Multiline = true;
      this.uxText.Name = "uxText";
      this.uxText.Size = new System.Drawing.Size(511, 207);
      this.uxText.TabIndex = 0;
      // 
      // uxName
      // 
      this.uxName.Location = new System.Drawing.Point(13, 13);
      this.uxName.Name = "uxName";
      this.uxName.Size = new System.Drawing.Size(429, 23);
      this.uxName.TabIndex = 1;
      this.uxName.Text = "<Name>";
      // 
      // uxNote
      // 
      this.uxNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.uxNote.Location = new System.Drawing.Point(13, 39);
      this.uxNote.Multiline = true;
      this.uxNote.Name = "uxNote";
      this.uxNote.Size = new System.Drawing.Size(511, 60);
      this.uxNote.TabIndex = 0;
      // 
      // uxLoadNomogram
      // 
      this.uxLoadNomogram.Location = new System.Drawing.Point(448, 13);
      this.uxLoadNomogram.Name = "uxLoadNomogram";
      this.uxLoadNomogram.Size = new System.Drawing.Size(75, 23);
      this.uxLoadNomogram.TabIndex = 2;
      this.uxLoadNomogram.Text = "Load";
      this.uxLoadNomogram.UseVisualStyleBackColor = true;
      this.uxLoadNomogram.Click += new System.EventHandler(this.UxLoadNomogramClick);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.DefaultExt = "PRD (*.prd)|*.prd";
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // NomogramFileForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(536, 324);
      this.Controls.Add(this.uxLoadNomogram);
      this.Controls.Add(this.uxName);
      this.Controls.Add(this.uxNote);
      this.Controls.Add(this.uxText);
      this.Name = "NomogramFileForm";
      this.Text = "NomogramFileForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.Button uxLoadNomogram;
    private System.Windows.Forms.TextBox uxNote;
    private System.Windows.Forms.Label uxName;
    private System.Windows.Forms.TextBox uxText;
  }
}
