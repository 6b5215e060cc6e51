using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelleDex.Shell
{
    internal partial class fmClose : Form
    {
        /// <summary>
        /// Kept in on-screen left-to-right order (x = 28, 132, 239, 346), so index moves focus the
        /// way Left and Right point.
        /// </summary>
        List<Button> buttons = new List<Button>();
        int index;

        public fmClose()
        {
            InitializeComponent();

            buttons.Add(this.buttonShutdown);
            buttons.Add(this.buttonReset);
            buttons.Add(this.buttonStandby);
            buttons.Add(this.buttonClose);
        }

        #region 遥控 事件处理

        bool Current_OnRemoteKey(EvreNia.Remotes.RemoteKey key)
        {
            // Brings the dialog to the foreground first so that Focus on a button takes effect.
            if (this.Handle != EvreNia.Processes.ProcessHandler.GetFocus())
            {
                EvreNia.Processes.ProcessHandler.ActiveWindow(this.Handle);
            }

            switch (key)
            {
                // Left from the first button wraps to the last (0 → 3), and Right wraps back (3 →
                // 0).
                case EvreNia.Remotes.RemoteKey.Left:
                    if (index > 0)
                    {
                        index--;
                    }
                    else
                    {
                        index = 3;
                    }

                    this.buttons[index].Focus();
                    break;
                case EvreNia.Remotes.RemoteKey.Right:
                    if (index < 3)
                    {
                        index++;
                    }
                    else
                    {
                        index = 0;
                    }
                    this.buttons[index].Focus();
                    break;

                case EvreNia.Remotes.RemoteKey.Up:
                    Execute(this.buttons[index]); 
                    break;

                case EvreNia.Remotes.RemoteKey.Down:
                    Close(); 
                    break;

                case EvreNia.Remotes.RemoteKey.Exit:
                    break;
            }
            // Every key is reported as handled, including Exit, which does nothing here.
            return true;
        }


        #endregion

        #region Button 事件处理

        private void button_Enter(object sender, EventArgs e)
        {
            ((Button)sender).FlatStyle = FlatStyle.Standard;
            // The Tag text is shown as the button's caption, so every button using this handler
            // needs a non-null Tag.
            this.labelInfo.Text = ((Button)sender).Tag.ToString();
        }

        private void button_Leave(object sender, EventArgs e)
        {
            ((Button)sender).FlatStyle = FlatStyle.Flat;
        }

        private void button_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Enter)
            {
                Execute(sender);
            }

        }
        /// <summary>
        /// All four buttons share these handlers, so the action is chosen by comparing the sender's
        /// reference.
        /// </summary>
        void Execute(object sender)
        {
            if (sender == this.buttonStandby)
            {
                EvreNia.Processes.NircmdHelper.Standby();
            }
            if (sender == this.buttonReset)
            {
                EvreNia.Processes.NircmdHelper.Reboot();
            }
            if (sender == this.buttonShutdown)
            {
                EvreNia.Processes.NircmdHelper.Shutdown();
            }
            if (sender == this.buttonClose)
            {
                // Closing first runs fmClose_FormClosed, which unsubscribes and clears IsShowClose
                // before the program exits.
                this.Close();
                Command.Current.Exit();
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            Execute(sender);
        }
        #endregion

        #region Form 事件处理
        private void fmClose_Load(object sender, EventArgs e)
        {
            // Subscribes to OnCloseKey rather than OnRemoteKey; fmClose_FormClosed removes the
            // same handler.
            Command.Current.OnCloseKey += new EvreNia.Remotes.RemoteKeyHadnler(Current_OnRemoteKey);
            Command.Current.IsShowClose = true;
        }

        private void fmClose_FormClosed(object sender, FormClosedEventArgs e)
        {
            Command.Current.IsShowClose = false;
            Command.Current.OnCloseKey -= new EvreNia.Remotes.RemoteKeyHadnler(Current_OnRemoteKey);
        }
        #endregion
    }
}
