/*
 * Code-behind for a navigation bar control, wired to its buttons from the XAML. Click handlers
 * open fmMain or fmHelp as modal dialogs, act on the shared Command.Current to show the film list,
 * close or exit, or navigate the hosting frame to the home page. Hovering a button sets the title
 * text from that button's name. The hide animation is read from the control's resources at
 * construction and played on demand by HideNavigationMenu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using RemoteManager;

namespace TelleDex.Shell
{
    public partial class ShowcaseNavigator : UserControl
    {
        #region Member Variables

        /// <summary>
        /// Null when the resources have no HideNav entry, in which case HideNavigationMenu does
        /// nothing.
        /// </summary>
        Storyboard hideNav;


        #endregion //Member Variables

        #region Constructor

        public ShowcaseNavigator()
        {
            this.InitializeComponent();

            // Must come after InitializeComponent, which loads the XAML resources, and a HideNav
            // value that is not a Storyboard throws here.
            this.hideNav = (Storyboard)this.Resources["HideNav"];
            this.KeyDown += new KeyEventHandler(ShowcaseNavigator_KeyDown);
           
        }

        #endregion //Constructor

        #region Event Handlers

        #region Key Down

        private void ShowcaseNavigator_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion //Key Down

        #region Navigation Events

        public void HideNavigationMenu()
        {
            if (null != this.hideNav)
                this.hideNav.Begin(this);
        }

        public void NavigateToStartup(object sender, RoutedEventArgs e)
        {
            // The frame is found through the Music element, so nothing happens unless that element
            // sits inside a navigation host.
            NavigationService ns = NavigationService.GetNavigationService(Music);
            if (null != ns)
                ns.Navigate(new Uri("Shell/HomePage.xaml", UriKind.Relative));
        }

        public void NavigateToMusic(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this handler until the fmMain window is closed.
            new fmMain().ShowDialog();
        }

        public void NavigateToCustomerRelations(object sender, RoutedEventArgs e)
        {
            Command.Current.ShowFilmList();
        }

        public void NavigateToBillboard(object sender, RoutedEventArgs e)
        {
            new fmHelp().ShowDialog();
        }

        public void NavigateToTrader(object sender, RoutedEventArgs e)
        {
            // Exit goes through the same shared Command.Current instance that the close and
            // film-list handlers use.
            Command.Current.Exit();
        }

        private void NavigateToSalesManager(object sender, RoutedEventArgs e)
        {
            Command.Current.Close();
        }

        private void NavigationButton_MouseEnter(object sender, MouseEventArgs e)
        {
            Button b = sender as Button;
            
            if (null != b)
            {
                // Matches the buttons' x:Name values rather than their captions, so renaming a
                // button in the XAML sends it to the default title.
                switch (b.Name)
                {
                    case "WelcomeScreen":
                        this.txtTitle.Text = "U控主界面";
                        break;
                    case "Billboard":
                        this.txtTitle.Text = "系统帮助";
                        break;
                    case "Music":
                        this.txtTitle.Text = "系统参数设置";
                        break;
                    case "CustomerRelations":
                        this.txtTitle.Text = "电影管理";
                        break;
                    case "xamSALESMANAGER":
                        this.txtTitle.Text = "关闭主界面";
                        break;
                    case "xamTRADER":
                        this.txtTitle.Text = "关闭U控";
                        break;
                    // Hovering Chooser leaves whatever title was last shown.
                    case "Chooser":
                        break;
                    // Any other named button gets the generic navigation-bar title.
                    default:
                        this.txtTitle.Text = "快捷导航栏";
                        break;
                }
            }
        }

        private void NavigationButton_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        #endregion //Navigation Events

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }
        #endregion //Event Handlers
    }
}
