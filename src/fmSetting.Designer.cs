namespace FillTRF_blog_C1
{
    partial class fmSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConfirm = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSignName = new System.Windows.Forms.TextBox();
            this.txtSignImageAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(170, 164);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(165, 48);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "Save";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(333, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please enter your name";
            // 
            // txtSignName
            // 
            this.txtSignName.Location = new System.Drawing.Point(14, 16);
            this.txtSignName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSignName.Name = "txtSignName";
            this.txtSignName.Size = new System.Drawing.Size(313, 26);
            this.txtSignName.TabIndex = 2;
            // 
            // txtSignImageAddress
            // 
            this.txtSignImageAddress.Location = new System.Drawing.Point(14, 75);
            this.txtSignImageAddress.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSignImageAddress.Name = "txtSignImageAddress";
            this.txtSignImageAddress.Size = new System.Drawing.Size(313, 26);
            this.txtSignImageAddress.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AllowDrop = true;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(361, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Signature image recommended in .jpg, png format";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(337, 68);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(201, 52);
            this.button1.TabIndex = 6;
            this.button1.Text = "Please select the signature image file";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // fmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 228);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSignImageAddress);
            this.Controls.Add(this.txtSignName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnConfirm);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "fmSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSignName;
        private System.Windows.Forms.TextBox txtSignImageAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
    }
}
