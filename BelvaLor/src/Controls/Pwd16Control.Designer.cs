namespace BelvaLor.Controls {
    partial class Pwd16Control {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.ux1 = new System.Windows.Forms.TextBox();
            this.ux2 = new System.Windows.Forms.TextBox();
            this.ux3 = new System.Windows.Forms.TextBox();
            this.ux4 = new System.Windows.Forms.TextBox();
            this.ux8 = new System.Windows.Forms.TextBox();
            this.ux7 = new System.Windows.Forms.TextBox();
            this.ux6 = new System.Windows.Forms.TextBox();
            this.ux5 = new System.Windows.Forms.TextBox();
            this.ux12 = new System.Windows.Forms.TextBox();
            this.ux11 = new System.Windows.Forms.TextBox();
            this.ux10 = new System.Windows.Forms.TextBox();
            this.ux9 = new System.Windows.Forms.TextBox();
            this.ux16 = new System.Windows.Forms.TextBox();
            this.ux15 = new System.Windows.Forms.TextBox();
            this.ux14 = new System.Windows.Forms.TextBox();
            this.ux13 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ux1
            // 
            this.ux1.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux1.Location = new System.Drawing.Point(0, 0);
            this.ux1.MaxLength = 1;
            this.ux1.Name = "ux1";
            this.ux1.PasswordChar = '●';
            this.ux1.Size = new System.Drawing.Size(20, 23);
            this.ux1.TabIndex = 0;
            this.ux1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux1.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux2
            // 
            this.ux2.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux2.Location = new System.Drawing.Point(21, 0);
            this.ux2.MaxLength = 1;
            this.ux2.Name = "ux2";
            this.ux2.PasswordChar = '●';
            this.ux2.Size = new System.Drawing.Size(20, 23);
            this.ux2.TabIndex = 1;
            this.ux2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux2.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux3
            // 
            this.ux3.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux3.Location = new System.Drawing.Point(42, 0);
            this.ux3.MaxLength = 1;
            this.ux3.Name = "ux3";
            this.ux3.PasswordChar = '●';
            this.ux3.Size = new System.Drawing.Size(20, 23);
            this.ux3.TabIndex = 2;
            this.ux3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux3.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux4
            // 
            this.ux4.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux4.Location = new System.Drawing.Point(63, 0);
            this.ux4.MaxLength = 1;
            this.ux4.Name = "ux4";
            this.ux4.PasswordChar = '●';
            this.ux4.Size = new System.Drawing.Size(20, 23);
            this.ux4.TabIndex = 3;
            this.ux4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux4.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux8
            // 
            this.ux8.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux8.Location = new System.Drawing.Point(152, 0);
            this.ux8.MaxLength = 1;
            this.ux8.Name = "ux8";
            this.ux8.PasswordChar = '●';
            this.ux8.Size = new System.Drawing.Size(20, 23);
            this.ux8.TabIndex = 7;
            this.ux8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux8.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux7
            // 
            this.ux7.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux7.Location = new System.Drawing.Point(131, 0);
            this.ux7.MaxLength = 1;
            this.ux7.Name = "ux7";
            this.ux7.PasswordChar = '●';
            this.ux7.Size = new System.Drawing.Size(20, 23);
            this.ux7.TabIndex = 6;
            this.ux7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux7.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux6
            // 
            this.ux6.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux6.Location = new System.Drawing.Point(110, 0);
            this.ux6.MaxLength = 1;
            this.ux6.Name = "ux6";
            this.ux6.PasswordChar = '●';
            this.ux6.Size = new System.Drawing.Size(20, 23);
            this.ux6.TabIndex = 5;
            this.ux6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux6.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux5
            // 
            this.ux5.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux5.Location = new System.Drawing.Point(89, 0);
            this.ux5.MaxLength = 1;
            this.ux5.Name = "ux5";
            this.ux5.PasswordChar = '●';
            this.ux5.Size = new System.Drawing.Size(20, 23);
            this.ux5.TabIndex = 4;
            this.ux5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux5.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux12
            // 
            this.ux12.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux12.Location = new System.Drawing.Point(241, 0);
            this.ux12.MaxLength = 1;
            this.ux12.Name = "ux12";
            this.ux12.PasswordChar = '●';
            this.ux12.Size = new System.Drawing.Size(20, 23);
            this.ux12.TabIndex = 11;
            this.ux12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux12.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux11
            // 
            this.ux11.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux11.Location = new System.Drawing.Point(220, 0);
            this.ux11.MaxLength = 1;
            this.ux11.Name = "ux11";
            this.ux11.PasswordChar = '●';
            this.ux11.Size = new System.Drawing.Size(20, 23);
            this.ux11.TabIndex = 10;
            this.ux11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux11.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux10
            // 
            this.ux10.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux10.Location = new System.Drawing.Point(199, 0);
            this.ux10.MaxLength = 1;
            this.ux10.Name = "ux10";
            this.ux10.PasswordChar = '●';
            this.ux10.Size = new System.Drawing.Size(20, 23);
            this.ux10.TabIndex = 9;
            this.ux10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux10.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux9
            // 
            this.ux9.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux9.Location = new System.Drawing.Point(178, 0);
            this.ux9.MaxLength = 1;
            this.ux9.Name = "ux9";
            this.ux9.PasswordChar = '●';
            this.ux9.Size = new System.Drawing.Size(20, 23);
            this.ux9.TabIndex = 8;
            this.ux9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux9.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux16
            // 
            this.ux16.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux16.Location = new System.Drawing.Point(330, 0);
            this.ux16.MaxLength = 1;
            this.ux16.Name = "ux16";
            this.ux16.PasswordChar = '●';
            this.ux16.Size = new System.Drawing.Size(20, 23);
            this.ux16.TabIndex = 15;
            this.ux16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux16.TextChanged += new System.EventHandler(this.ux16_TextChanged);
            // 
            // ux15
            // 
            this.ux15.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux15.Location = new System.Drawing.Point(309, 0);
            this.ux15.MaxLength = 1;
            this.ux15.Name = "ux15";
            this.ux15.PasswordChar = '●';
            this.ux15.Size = new System.Drawing.Size(20, 23);
            this.ux15.TabIndex = 14;
            this.ux15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux15.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux14
            // 
            this.ux14.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux14.Location = new System.Drawing.Point(288, 0);
            this.ux14.MaxLength = 1;
            this.ux14.Name = "ux14";
            this.ux14.PasswordChar = '●';
            this.ux14.Size = new System.Drawing.Size(20, 23);
            this.ux14.TabIndex = 13;
            this.ux14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux14.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // ux13
            // 
            this.ux13.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.ux13.Location = new System.Drawing.Point(267, 0);
            this.ux13.MaxLength = 1;
            this.ux13.Name = "ux13";
            this.ux13.PasswordChar = '●';
            this.ux13.Size = new System.Drawing.Size(20, 23);
            this.ux13.TabIndex = 12;
            this.ux13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ux13.TextChanged += new System.EventHandler(this.ux1to15_TextChanged);
            // 
            // Pwd16Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ux16);
            this.Controls.Add(this.ux15);
            this.Controls.Add(this.ux14);
            this.Controls.Add(this.ux13);
            this.Controls.Add(this.ux12);
            this.Controls.Add(this.ux11);
            this.Controls.Add(this.ux10);
            this.Controls.Add(this.ux9);
            this.Controls.Add(this.ux8);
            this.Controls.Add(this.ux7);
            this.Controls.Add(this.ux6);
            this.Controls.Add(this.ux5);
            this.Controls.Add(this.ux4);
            this.Controls.Add(this.ux3);
            this.Controls.Add(this.ux2);
            this.Controls.Add(this.ux1);
            this.Name = "Pwd16Control";
            this.Size = new System.Drawing.Size(350, 23);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ux1;
        private System.Windows.Forms.TextBox ux2;
        private System.Windows.Forms.TextBox ux3;
        private System.Windows.Forms.TextBox ux4;
        private System.Windows.Forms.TextBox ux8;
        private System.Windows.Forms.TextBox ux7;
        private System.Windows.Forms.TextBox ux6;
        private System.Windows.Forms.TextBox ux5;
        private System.Windows.Forms.TextBox ux12;
        private System.Windows.Forms.TextBox ux11;
        private System.Windows.Forms.TextBox ux10;
        private System.Windows.Forms.TextBox ux9;
        private System.Windows.Forms.TextBox ux16;
        private System.Windows.Forms.TextBox ux15;
        private System.Windows.Forms.TextBox ux14;
        private System.Windows.Forms.TextBox ux13;
    }
}
