namespace BelvaLor.MVC.Usecases.Segmental
{
	partial class ucSegmentalEdema
	{
		#region Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ControlLibrary.PictureControl pictureControl1;

		/// <summary>
		/// Die Verwendung von nicht erfolgreichen Aufrufen kann bewirken, dass der Komponenten-Designer diesen Code nicht laden kann.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pictureControl1 = new ControlLibrary.PictureControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureControl1
            // 
            this.pictureControl1.BackColor = System.Drawing.Color.Transparent;
            this.pictureControl1.BodyFmLimitHighPercent = 0D;
            this.pictureControl1.BodyFmLimitLowPercent = 0D;
            this.pictureControl1.BorderColor = System.Drawing.Color.Black;
            this.pictureControl1.BorderWidth = 0;
            this.pictureControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureControl1.Image = null;
            this.pictureControl1.Language = null;
            this.pictureControl1.Location = new System.Drawing.Point(0, 0);
            this.pictureControl1.Name = "pictureControl1";
            this.pictureControl1.SegmentalValue = null;
            this.pictureControl1.Size = new System.Drawing.Size(512, 296);
            this.pictureControl1.TabIndex = 4;
            this.pictureControl1.TabStop = false;
            this.pictureControl1.UseLocalizer = true;
            this.pictureControl1.DoubleClick += new System.EventHandler(this.pictureControl1_DoubleClick);
            // 
            // ucSegmentalEdema
            // 
            this.Controls.Add(this.pictureControl1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucSegmentalEdema";
            this.Size = new System.Drawing.Size(512, 296);
            ((System.ComponentModel.ISupportInitialize)(this.pictureControl1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
