namespace BelvaLor.MVC.Usecases.Segmental
{
	partial class ucSegmental
	{
		#region Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ControlLibrary.PictureControl pictureControl1;
		private System.Windows.Forms.Label uxSegmentalHint;
        private System.Windows.Forms.Label uxHint;

		/// <summary>
		/// Die Verwendung von nicht erfolgreichen Aufrufen kann bewirken, dass der Komponenten-Designer diesen Code nicht laden kann.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pictureControl1 = new ControlLibrary.PictureControl(this.components, this._talm);
            this.uxSegmentalHint = new System.Windows.Forms.Label();
            this.uxHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureControl1
            // 
            this.pictureControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureControl1.BackColor = System.Drawing.Color.Transparent;
            this.pictureControl1.BorderColor = System.Drawing.Color.Black;
            this.pictureControl1.BorderWidth = 0;
            this.pictureControl1.Language = null;
            this.pictureControl1.Location = new System.Drawing.Point(8, 8);
            this.pictureControl1.Name = "pictureControl1";
            this.pictureControl1.SegmentalValue = null;
            this.pictureControl1.Size = new System.Drawing.Size(496, 280);
            this.pictureControl1.TabIndex = 4;
            this.pictureControl1.TabStop = false;
            this.pictureControl1.UseLocalizer = true;
            // 
            // uxSegmentalHint
            // 
            this.uxSegmentalHint.BackColor = System.Drawing.SystemColors.Info;
            this.uxSegmentalHint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxSegmentalHint.Location = new System.Drawing.Point(8, 8);
            this.uxSegmentalHint.Name = "uxSegmentalHint";
            this.uxSegmentalHint.Size = new System.Drawing.Size(296, 72);
            this.uxSegmentalHint.TabIndex = 5;
            this.uxSegmentalHint.Text = "Eine Segmentale BIA Auswertung ist nicht möglich, da die Meßdaten nicht vollständi" +
                "g sind.";
            this.uxSegmentalHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uxSegmentalHint.Visible = false;
            // 
            // uxHint
            // 
            this.uxHint.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxHint.Location = new System.Drawing.Point(120, 88);
            this.uxHint.Name = "uxHint";
            this.uxHint.Size = new System.Drawing.Size(496, 72);
            this.uxHint.TabIndex = 5;
            this.uxHint.Text = "Segmentalwerte beruhen auf statistischen Näherungen!";
            this.uxHint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ucSegmental
            // 
            this.Controls.Add(this.uxSegmentalHint);
            this.Controls.Add(this.pictureControl1);
            this.Controls.Add(this.uxHint);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucSegmental";
            this.Size = new System.Drawing.Size(512, 296);
            this.Resize += new System.EventHandler(this.ucSegmental_Resize);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
