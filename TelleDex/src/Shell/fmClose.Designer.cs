namespace TelleDex.Shell
{
    partial class fmClose
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmClose));
            this.buttonStandby = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonShutdown = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonStandby
            // 
            this.buttonStandby.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStandby.BackgroundImage")));
            this.buttonStandby.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonStandby.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStandby.Location = new System.Drawing.Point(239, 29);
            this.buttonStandby.Name = "buttonStandby";
            this.buttonStandby.Size = new System.Drawing.Size(73, 70);
            this.buttonStandby.TabIndex = 3;
            this.buttonStandby.Tag = "注销";
            this.buttonStandby.UseVisualStyleBackColor = true;
            this.buttonStandby.Click += new System.EventHandler(this.button_Click);
            this.buttonStandby.Leave += new System.EventHandler(this.button_Leave);
            this.buttonStandby.Enter += new System.EventHandler(this.button_Enter);
            this.buttonStandby.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // buttonReset
            // 
            this.buttonReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReset.BackgroundImage")));
            this.buttonReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReset.Location = new System.Drawing.Point(132, 29);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(73, 70);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.Tag = "重新启动";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.button_Click);
            this.buttonReset.Leave += new System.EventHandler(this.button_Leave);
            this.buttonReset.Enter += new System.EventHandler(this.button_Enter);
            this.buttonReset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // buttonShutdown
            // 
            this.buttonShutdown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonShutdown.BackgroundImage")));
            this.buttonShutdown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonShutdown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonShutdown.Location = new System.Drawing.Point(28, 29);
            this.buttonShutdown.Name = "buttonShutdown";
            this.buttonShutdown.Size = new System.Drawing.Size(70, 70);
            this.buttonShutdown.TabIndex = 1;
            this.buttonShutdown.Tag = "关机";
            this.buttonShutdown.UseVisualStyleBackColor = true;
            this.buttonShutdown.Click += new System.EventHandler(this.button_Click);
            this.buttonShutdown.Leave += new System.EventHandler(this.button_Leave);
            this.buttonShutdown.Enter += new System.EventHandler(this.button_Enter);
            this.buttonShutdown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // buttonClose
            // 
            this.buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.BackgroundImage")));
            this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(346, 29);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(73, 70);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Tag = "退出程序";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.button_Click);
            this.buttonClose.Leave += new System.EventHandler(this.button_Leave);
            this.buttonClose.Enter += new System.EventHandler(this.button_Enter);
            this.buttonClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labelInfo.Location = new System.Drawing.Point(193, 117);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(56, 31);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "213";
            // 
            // fmClose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(440, 167);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonShutdown);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonStandby);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "fmClose";
            this.Padding = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统关闭选项";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.fmClose_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fmClose_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonStandby;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonShutdown;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelInfo;
    }
}
