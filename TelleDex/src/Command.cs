/*
 * Singleton that acts as the main window for the dialogs and routes everything the main window
 * does. Start must run first. It loads the setup, film and play list data beside the program, sets
 * the OSD window, registers itself with fmBase, starts the remote receiver and shows the home
 * page. A remote key goes to the close dialog's handler if one is subscribed, otherwise to the
 * page's handler. A key that neither handles falls to OnHotKey. Close only hides the window and
 * Active shows it again, each first calling Start or Stop on it.
 */
using System;
using System.Windows.Controls;
using EvreNia.Commons;
using EvreNia.Plays;
using EvreNia.Processes;
using EvreNia.Remotes;
using RemoteManager;
using TelleDex.Shell;

namespace TelleDex
{
    /// <summary>
    /// 程序的命令中心：遥控按键交给显示的页面（或关闭对话框），页面导航，主窗口的显示、隐藏和退出
    /// </summary>
    public class Command : IMainWindow
    {
        /// <summary>
        /// Created once, on first use of the class. Its window stays null until Start runs, so
        /// IsActive is false before then and the window calls throw.
        /// </summary>
        private static readonly Command current = new Command();
        private MainWindow window;

        public static Command Current
        {
            get { return current; }
        }

        /// <summary>
        /// 显示的页面处理遥控按键
        /// </summary>
        public event RemoteKeyHadnler OnRemoteKey;

        /// <summary>
        /// 关闭对话框显示时由它处理遥控按键
        /// </summary>
        public event RemoteKeyHadnler OnCloseKey;

        public Page CurrentPage { get; set; }

        public bool IsShowClose { get; set; }

        public bool IsActive
        {
            get { return window != null && window.IsActive; }
        }

        /// <summary>
        /// 主窗口载入时：读取设置和数据，开始接收遥控按键，显示主界面
        /// </summary>
        public void Start(MainWindow window)
        {
            this.window = window;
            SetupHandler.Current = new SetupHandler(DataFile.BesideProgram("Setup.xml"));
            EvreNia.Plays.PlayManager.Current = new EvreNia.Plays.PlayManager(DataFile.BesideProgram("Films.xml"));
            EvreNia.MediaPlays.PlayManager.Current = new EvreNia.MediaPlays.PlayManager(DataFile.BesideProgram("PlayLists.xml"));
            EvreNia.OSD.OSDWindow.Current = new AspxWork.OSDWindow.OSDWindow();
            // Dialogs derived from fmBase call Active on this object when they close.
            fmBase.MainWindow = this;
            RemoteHandler.Current = new RemoteHandler();
            // 按键来自接收器的线程，交给界面线程处理
            RemoteHandler.Current.OnRemoteKey += key =>
            {
                // BeginInvoke only queues the key and returns, so the receiver is told true before
                // any page has seen the key.
                window.Dispatcher.BeginInvoke(new Action(() => HandleRemoteKey(key)));
                return true;
            };
            RemoteHandler.Current.Start();
            Navigate(new HomePage());
        }

        public void HandleRemoteKey(RemoteKey key)
        {
            // While OnCloseKey has a subscriber, the page handler is skipped entirely. If several
            // delegates are subscribed, the last one's return value decides.
            RemoteKeyHadnler handler = OnCloseKey ?? OnRemoteKey;
            if (handler == null || !handler(key))
            {
                OnHotKey(key);
            }
        }

        /// <summary>
        /// 页面没有处理的按键
        /// </summary>
        public bool OnHotKey(RemoteKey key)
        {
            switch (key)
            {
                case RemoteKey.Home:
                    Home();
                    return true;
                case RemoteKey.Power:
                    // A second Power press while the close dialog is open opens no second dialog,
                    // but still counts as handled.
                    if (OnCloseKey == null)
                    {
                        new fmClose().Show();
                    }
                    return true;
                case RemoteKey.Music:
                    Navigations.Music.Execute();
                    return true;
                case RemoteKey.Photos:
                    NavigatePicture();
                    return true;
                // Other keys are reported as unhandled.
                default:
                    return false;
            }
        }

        public void Active()
        {
            window.Stop();
            window.Active();
        }

        /// <summary>
        /// 隐藏主窗口
        /// </summary>
        public void Close()
        {
            window.Start();
            window.Hide();
        }

        public void Exit()
        {
            RemoteHandler.Current.Close();
            window.Exit();
        }

        /// <summary>
        /// 显示主窗口的主界面
        /// </summary>
        public void Home()
        {
            Navigate(new HomePage());
            // Navigation happens before the window is shown, so it reappears already on the home
            // page.
            Active();
        }

        public void NavigateFilm()
        {
            Navigate(new FilmBrowser.FilmBrowser());
        }

        public void NavigateDeskop()
        {
            Navigate(new NetworkVideo.Deskop());
        }

        public void NavigateMusicList()
        {
            Navigate(new MusicBrowser.MusicBrowser());
        }

        /// <summary>
        /// 选择音乐播放程序
        /// </summary>
        public void NavigateMusic()
        {
            // ShowDialog blocks until the music dialog closes.
            new MusicBrowser.fmMusic().ShowDialog();
        }

        public void NavigatePicture()
        {
            Navigations.Picture.Execute();
        }

        public void NavigateVideo()
        {
            // The main window is hidden before the video starts playing.
            Close();
            EvreNia.Plays.PlayManager.Current.PlayVideo();
        }

        public void NavigateCDRom()
        {
            Close();
            EvreNia.Plays.PlayManager.Current.PlayCD();
        }

        public void ShowFilmList()
        {
            new fmFilmList().ShowDialog();
        }

        private void Navigate(Page page)
        {
            window.PageFrame.Navigate(page);
        }
    }
}
