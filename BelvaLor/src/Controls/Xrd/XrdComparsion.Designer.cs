namespace BelvaLor.Controls.Xrd
{
    partial class XrdComparsion
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::BelvaLor.Controls.Xrd.XrdComparsion));
            toolStrip1 = new global::System.Windows.Forms.ToolStrip();
            uxPrdLoad = new global::System.Windows.Forms.ToolStripButton();
            uxGrdLoad = new global::System.Windows.Forms.ToolStripButton();
            uxCrdLoad = new global::System.Windows.Forms.ToolStripButton();
            uxXrdReset = new global::System.Windows.Forms.ToolStripButton();
            uxContainer = new global::System.Windows.Forms.SplitContainer();
            uxNomogram = new global::ControlLibrary.Nomogram(components);
            uxPanelItems = new global::System.Windows.Forms.Panel();
            xrdFilterHeaderItemControl1 = new global::BelvaLor.Controls.Xrd.XrdFilterHeaderItemControl(_talm);
            openFileDialog1 = new global::System.Windows.Forms.OpenFileDialog();
            toolStrip1.SuspendLayout();
            uxContainer.Panel1.SuspendLayout();
            uxContainer.Panel2.SuspendLayout();
            uxContainer.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)uxNomogram).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { uxPrdLoad, uxGrdLoad, uxCrdLoad, uxXrdReset });
            toolStrip1.Location = new global::System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new global::System.Drawing.Size(731, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // uxPrdLoad
            // 
            uxPrdLoad.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            uxPrdLoad.Image = (global::System.Drawing.Image)resources.GetObject("uxPrdLoad.Image");
            uxPrdLoad.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            uxPrdLoad.Name = "uxPrdLoad";
            uxPrdLoad.Size = new global::System.Drawing.Size(77, 22);
            uxPrdLoad.Text = "PRDE öffnen";
            uxPrdLoad.Click += uxPrdLoadClick;
            // 
            // uxGrdLoad
            // 
            uxGrdLoad.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            uxGrdLoad.Image = (global::System.Drawing.Image)resources.GetObject("uxGrdLoad.Image");
            uxGrdLoad.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            uxGrdLoad.Name = "uxGrdLoad";
            uxGrdLoad.Size = new global::System.Drawing.Size(78, 22);
            uxGrdLoad.Text = "GRDE öffnen";
            uxGrdLoad.Click += uxGrdLoadClick;
            // 
            // uxCrdLoad
            // 
            uxCrdLoad.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            uxCrdLoad.Image = (global::System.Drawing.Image)resources.GetObject("uxCrdLoad.Image");
            uxCrdLoad.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            uxCrdLoad.Name = "uxCrdLoad";
            uxCrdLoad.Size = new global::System.Drawing.Size(78, 22);
            uxCrdLoad.Text = "CRDE öffnen";
            uxCrdLoad.Click += uxCrdLoadClick;
            // 
            // uxXrdReset
            // 
            uxXrdReset.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            uxXrdReset.Image = (global::System.Drawing.Image)resources.GetObject("uxXrdReset.Image");
            uxXrdReset.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            uxXrdReset.Name = "uxXrdReset";
            uxXrdReset.Size = new global::System.Drawing.Size(119, 22);
            uxXrdReset.Text = "Nomogramm leeren";
            uxXrdReset.Click += uxXrdResetClick;
            // 
            // uxContainer
            // 
            uxContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
            uxContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
            uxContainer.Location = new global::System.Drawing.Point(0, 25);
            uxContainer.Name = "uxContainer";
            // 
            // uxContainer.Panel1
            // 
            uxContainer.Panel1.Controls.Add(uxNomogram);
            uxContainer.Panel1.Padding = new global::System.Windows.Forms.Padding(5);
            // 
            // uxContainer.Panel2
            // 
            uxContainer.Panel2.Controls.Add(uxPanelItems);
            uxContainer.Panel2.Controls.Add(xrdFilterHeaderItemControl1);
            uxContainer.Size = new global::System.Drawing.Size(731, 340);
            uxContainer.SplitterDistance = 306;
            uxContainer.TabIndex = 1;
            // 
            // uxNomogram
            // 
            uxNomogram.A1 = 0D;
            uxNomogram.A2 = 0D;
            uxNomogram.A3 = 0D;
            uxNomogram.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            uxNomogram.Angle = 0D;
            uxNomogram.B1 = 0D;
            uxNomogram.B2 = 0D;
            uxNomogram.B3 = 0D;
            uxNomogram.DrawPiccolliInBackground = false;
            uxNomogram.DrawQuantiles = false;
            uxNomogram.Location = new global::System.Drawing.Point(5, 5);
            uxNomogram.Name = "uxNomogram";
            uxNomogram.Ox = 0D;
            uxNomogram.Oy = 0D;
            uxNomogram.RangeWidth = 60;
            uxNomogram.Size = new global::System.Drawing.Size(293, 289);
            uxNomogram.TabIndex = 1;
            uxNomogram.TabStop = false;
            uxNomogram.UseLocalizer = true;
            // 
            // uxPanelItems
            // 
            uxPanelItems.Dock = global::System.Windows.Forms.DockStyle.Fill;
            uxPanelItems.Location = new global::System.Drawing.Point(0, 34);
            uxPanelItems.Name = "uxPanelItems";
            uxPanelItems.Size = new global::System.Drawing.Size(421, 306);
            uxPanelItems.TabIndex = 3;
            // 
            // xrdFilterHeaderItemControl1
            // 
            xrdFilterHeaderItemControl1.Dock = global::System.Windows.Forms.DockStyle.Top;
            xrdFilterHeaderItemControl1.Location = new global::System.Drawing.Point(0, 0);
            xrdFilterHeaderItemControl1.Name = "xrdFilterHeaderItemControl1";
            xrdFilterHeaderItemControl1.Size = new global::System.Drawing.Size(421, 34);
            xrdFilterHeaderItemControl1.TabIndex = 2;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // XrdComparsion
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(uxContainer);
            Controls.Add(toolStrip1);
            Name = "XrdComparsion";
            Size = new global::System.Drawing.Size(731, 365);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            uxContainer.Panel1.ResumeLayout(false);
            uxContainer.Panel2.ResumeLayout(false);
            uxContainer.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)uxNomogram).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer uxContainer;
        private ControlLibrary.Nomogram uxNomogram;
        private System.Windows.Forms.ToolStripButton uxPrdLoad;
        private System.Windows.Forms.ToolStripButton uxGrdLoad;
        private System.Windows.Forms.ToolStripButton uxCrdLoad;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton uxXrdReset;
        private System.Windows.Forms.Panel uxPanelItems;
        private XrdFilterHeaderItemControl xrdFilterHeaderItemControl1;

    }
}
