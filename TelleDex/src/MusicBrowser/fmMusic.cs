using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvreNia.Commons;
using EvreNia.MediaPlays;

namespace TelleDex.MusicBrowser
{
    /// <summary>
    /// Player-choice dialog. Focusing a button or moving the mouse over it shows that button's Tag,
    /// centred in labelInfo.
    /// </summary>
    internal class fmMusic : RemoteManager.fmBase
    {
        private List<Button> buttons = new List<Button>();
        /// <summary>
        /// Ends in a backslash because image file names are appended directly.
        /// </summary>
        private string path = Path.GetDirectoryName(Application.ExecutablePath) + "\\images\\";
        public fmMusic()
        {
            InitializeComponent();
            this.buttons.Add(this.buttonMCE);
            this.buttons.Add(this.buttonKuWo);
            this.buttons.Add(this.buttonFoobar);
            this.buttons.Add(this.buttonCD);
            this.buttons.Add(this.buttonClose);
            // Runs after InitializeComponent so it replaces the designer's image and Tag for
            // buttonMCE. new Bitmap throws if the file is missing from the images folder.
            if (EvreNia.Commons.OperatingSystem.IsWin7)
            {
                buttonMCE.BackgroundImage = new Bitmap(this.path + "MCE.jpg");
                buttonMCE.Tag = "用Win7媒体中心播放音乐";
            }
            else
            {
                buttonMCE.BackgroundImage = new Bitmap(this.path + "MediaPlayer.jpg");
                this.buttonMCE.Tag = "用MeidaPlayer播放音乐";
            }
            buttonMCE.Focus();
            this.isActiveOnClose = false;
        }

        private void button_Enter(object sender, EventArgs e)
        {
            (sender as Button).FlatStyle = FlatStyle.Standard;
            // Every wired button needs a non-null Tag, or ToString throws.
            labelInfo.Text = (sender as Button).Tag.ToString();
            // Runs after Text is set because AutoSize changes the label width. For example, a form
            // width of 574 and a label width of 200 give x = 187.
            labelInfo.Location = new System.Drawing.Point((this.Width - labelInfo.Width) / 2, labelInfo.Location.Y);
        }

        private void button_Leave(object sender, EventArgs e)
        {
            (sender as Button).FlatStyle = FlatStyle.Flat;
        }

        private void button_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.Execute(sender);
            }
        }

        private void Execute(object sender)
        {
            // The CD and Close buttons act at once and leave playerType empty.
            string playerType = string.Empty;
            if (sender == this.buttonFoobar)
            {
                playerType = "FooBar";
            }
            if (sender == this.buttonKuWo)
            {
                playerType = "KwMusic";
            }
            if (sender == this.buttonMCE)
            {
                playerType = "Mce";
            }
            if (sender == this.buttonCD)
            {
                Command.Current.NavigateCDRom();
            }
            if (sender == this.buttonClose)
            {
                PlayManager.Current.Close();
            }
            // Closes the dialog for every button before any player is started.
            this.Close();
            if (!string.IsNullOrEmpty(playerType))
            {
                // If Setup fails, the music list is shown instead.
                if (PlayManager.Current.Setup(playerType))
                {
                    Command.Current.Close();
                }
                else
                {
                    Command.Current.NavigateMusicList();
                }
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            this.Execute(sender);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMusic));
            this.buttonFoobar = new System.Windows.Forms.Button();
            this.buttonKuWo = new System.Windows.Forms.Button();
            this.buttonMCE = new System.Windows.Forms.Button();
            this.buttonCD = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.buttonFoobar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFoobar.BackgroundImage")));
            this.buttonFoobar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonFoobar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFoobar.Location = new System.Drawing.Point(244, 29);
            this.buttonFoobar.Name = "buttonFoobar";
            this.buttonFoobar.Size = new System.Drawing.Size(73, 70);
            this.buttonFoobar.TabIndex = 3;
            this.buttonFoobar.Tag = "用Foobar2000播放";
            this.buttonFoobar.UseVisualStyleBackColor = true;
            this.buttonFoobar.Click += new System.EventHandler(this.button_Click);
            this.buttonFoobar.Leave += new System.EventHandler(this.button_Leave);
            this.buttonFoobar.Enter += new System.EventHandler(this.button_Enter);
            this.buttonFoobar.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonFoobar.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.buttonFoobar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.buttonKuWo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonKuWo.BackgroundImage")));
            this.buttonKuWo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonKuWo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonKuWo.Location = new System.Drawing.Point(137, 29);
            this.buttonKuWo.Name = "buttonKuWo";
            this.buttonKuWo.Size = new System.Drawing.Size(73, 70);
            this.buttonKuWo.TabIndex = 2;
            this.buttonKuWo.Tag = "用酷我音乐盒播放网络音乐";
            this.buttonKuWo.UseVisualStyleBackColor = true;
            this.buttonKuWo.Click += new System.EventHandler(this.button_Click);
            this.buttonKuWo.Leave += new System.EventHandler(this.button_Leave);
            this.buttonKuWo.Enter += new System.EventHandler(this.button_Enter);
            this.buttonKuWo.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonKuWo.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.buttonKuWo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.buttonMCE.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonMCE.BackgroundImage")));
            this.buttonMCE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonMCE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMCE.Location = new System.Drawing.Point(33, 29);
            this.buttonMCE.Name = "buttonMCE";
            this.buttonMCE.Size = new System.Drawing.Size(70, 70);
            this.buttonMCE.TabIndex = 1;
            this.buttonMCE.Tag = "Windows媒体中心";
            this.buttonMCE.UseVisualStyleBackColor = true;
            this.buttonMCE.Click += new System.EventHandler(this.button_Click);
            this.buttonMCE.Leave += new System.EventHandler(this.button_Leave);
            this.buttonMCE.Enter += new System.EventHandler(this.button_Enter);
            this.buttonMCE.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonMCE.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.buttonMCE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.buttonCD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCD.BackgroundImage")));
            this.buttonCD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCD.Location = new System.Drawing.Point(351, 29);
            this.buttonCD.Name = "buttonCD";
            this.buttonCD.Size = new System.Drawing.Size(73, 70);
            this.buttonCD.TabIndex = 4;
            this.buttonCD.Tag = "播放音乐CD";
            this.buttonCD.UseVisualStyleBackColor = true;
            this.buttonCD.Click += new System.EventHandler(this.button_Click);
            this.buttonCD.Leave += new System.EventHandler(this.button_Leave);
            this.buttonCD.Enter += new System.EventHandler(this.button_Enter);
            this.buttonCD.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonCD.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.buttonCD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("微软雅黑", 21.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.labelInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.labelInfo.Location = new System.Drawing.Point(249, 121);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(68, 38);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "213";
            this.buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.BackgroundImage")));
            this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(463, 29);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(73, 70);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Tag = "关闭所有音乐播放程序";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.button_Click);
            this.buttonClose.Leave += new System.EventHandler(this.button_Leave);
            this.buttonClose.Enter += new System.EventHandler(this.button_Enter);
            this.buttonClose.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.buttonClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor  = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(558, 167);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonCD);
            this.Controls.Add(this.buttonMCE);
            this.Controls.Add(this.buttonKuWo);
            this.Controls.Add(this.buttonFoobar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "fmMusic";
            this.Padding = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择音乐播放程序";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private IContainer components;
        private Button buttonFoobar;
        private Button buttonKuWo;
        private Button buttonMCE;
        private Button buttonCD;
        private Label labelInfo;
        private Button buttonClose;

        private int count;

        /// <summary>
        /// Mouse hover gives the same style and info as keyboard focus.
        /// </summary>
        private void button_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).FlatStyle = FlatStyle.Standard;
            labelInfo.Text = (sender as Button).Tag.ToString();
            labelInfo.Location = new System.Drawing.Point((this.Width - labelInfo.Width) / 2, labelInfo.Location.Y);
        }

        /// <summary>
        /// The button that holds keyboard focus keeps its style.
        /// </summary>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            if (!(sender as Button).Focused)
            {
                (sender as Button).FlatStyle = FlatStyle.Flat;
            }
        }
    }
}
