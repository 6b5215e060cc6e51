/*
 * Home page offering six launch tiles, turning mouse clicks and remote-control keys into calls on
 * Command.Current's navigation methods. On load it focuses the film tile, registers itself as the
 * current page, subscribes to remote keys and starts the "intro" storyboard. It unsubscribes on
 * unload and also whenever Play runs. The currentButton field is shared by button_Click, the
 * remote-key handler and Play.
 */
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using EvreNia;
using System.Windows;
using EvreNia.Remotes;
using AspxWork.KeybordHelper;
using System.Windows.Forms;
using System.Windows.Input;
using Button = System.Windows.Controls.Button;

namespace TelleDex.Shell
{
    public partial class HomePage : Page
    {

        #region 初始化

        public HomePage()
        {
            InitializeComponent();

            // These tab indexes set the order that simulated Tab presses move through the tiles,
            // starting from the film tile that gets focus on load and after a focus reset.
            LaunchFilmBrowser.TabIndex = 0;
            LaunchDVDBrowser.TabIndex = 1;
            LaunchPicture.TabIndex = 2;
            LaunchVideo.TabIndex = 3;
            LaunchMusic.TabIndex = 4;
            LaunchDeskop.TabIndex = 5;
            // The remote-key subscription is tied to Loaded and Unloaded, so Command.Current holds
            // this handler only while the page is shown.
            this.Loaded += HomePage_Loaded;
            this.Unloaded += HomePage_Unloaded;
        }

        private void HomePage_Unloaded(object sender, RoutedEventArgs e)
        {
            Command.Current.OnRemoteKey -= Current_OnRemoteKey;
        }

        /// <summary>
        /// Remembers the last clicked button. Up and Down clear it, and a successful Ok clears it
        /// after Play.
        /// </summary>
        Button currentButton;
        private void button_Click(object sender, RoutedEventArgs e)
        {
            currentButton = sender as Button;
            Play();
        }

        void HomePage_Loaded(object sender, RoutedEventArgs e)
        {

            Keyboard.Focus(LaunchFilmBrowser);
            Command.Current.CurrentPage = this;
            Command.Current.OnRemoteKey += Current_OnRemoteKey;
            // FindResource throws if no "intro" resource is reachable from this page.
            Storyboard sb = (Storyboard)this.FindResource("intro");
            sb.Begin(this);

        }

        /// <summary>
        /// Returns true only for Up or Down when focus had to be reset during this call. For
        /// example, with focus on a TextBox, Up refocuses the film tile, simulates Tab, clears
        /// currentButton and returns true; Ok and other keys return false.
        /// </summary>
        bool Current_OnRemoteKey(EvreNia.Remotes.RemoteKey key)
        {
            // Without a NavigationService the page is not hosted for navigation, so the key is
            // left unhandled.
            if (NavigationService == null) return false ;
            bool handled = false;

            // This is an exact type check, so a control derived from Button also triggers the
            // reset.
            if (Keyboard.FocusedElement != null && Keyboard.FocusedElement.GetType() != typeof(Button))
            {
                Keyboard.Focus(LaunchFilmBrowser);
                KeybordMethods.KeyPress(Keys.Tab);
                handled = true;
            }

            bool act = false;
            switch (key)
            {
                case RemoteKey.Up:
                    currentButton = null;
                    act = handled;
                    break;
                case RemoteKey.Down:
                    currentButton = null;
                    act = handled;
                    break;
                case RemoteKey.Ok:
                    if (currentButton != null)
                    {
                        Play();
                        currentButton = null;
                    }
                    else
                    {
                        // With no remembered button, Ok becomes a simulated Enter on whatever
                        // element has focus.
                        KeybordMethods.KeyPress(Keys.Enter);
                    }
                    break;
                default:

                    break;
            }

            // While grid is not visible, focus is pulled back to the film tile after every key.
            if (grid.Visibility != System.Windows.Visibility.Visible )
            Keyboard.Focus(LaunchFilmBrowser);

            return act;
        }

        /// <summary>
        /// The checks are independent. If currentButton matches none of the six buttons, including
        /// when it is null, nothing navigates, but the handler is still removed.
        /// </summary>
        private void Play()
        {
            if (currentButton == filmBtn)
            {
                Command.Current.NavigateFilm();
            }

            if (currentButton == videoBtn)
            {
                Command.Current.NavigateVideo();
            }

            if (currentButton == musicBtn)
            {
                Command.Current.NavigateMusic();
            }

            if (currentButton == pictureBtn)
            {
                Command.Current.NavigatePicture();
            }

            if (currentButton == deskopBtn)
            {
                Command.Current.NavigateDeskop();
            }

            if (currentButton == dvdBtn)
            {
                Command.Current.NavigateCDRom();
            }

            Command.Current.OnRemoteKey -= Current_OnRemoteKey;

        }

        /// <summary>
        /// The Launch handlers navigate directly and leave currentButton untouched.
        /// </summary>
        private void LaunchFilmBrowser_Click(object sender, RoutedEventArgs e)
        {
            Command.Current.NavigateFilm();
        }

        private void LaunchPicture_Click(object sender, RoutedEventArgs e)
        {
            Command.Current.NavigatePicture();
        }

        private void LaunchVideo_Click(object sender, RoutedEventArgs e)
        {
            Command.Current.NavigateVideo();
        }

        private void LaunchDeskop_Click(object sender, RoutedEventArgs e)
        {
            Command.Current.NavigateDeskop();
        }

        private void LaunchMusic_Click(object sender, RoutedEventArgs e)
        {
            Command.Current.NavigateMusic();
        }

        private void LaunchDVDBrowser_Click(object sender, RoutedEventArgs e)
        {
            Command.Current.NavigateCDRom();
        }

        #region 方法

        /// <summary>
        /// Starts the same "intro" storyboard that Loaded starts.
        /// </summary>
        void Init()
        {
            Storyboard sb = (Storyboard)this.FindResource("intro");
            sb.Begin(this);
        }

        #endregion
        #endregion 初始化
    }
}
