/*
 * Shows the shortcuts read from a folder on the user's desktop as items in a carousel, and runs
 * the one at the front. The constructor reads the shortcuts once and adds them in list order, so a
 * carousel position matches an index into shortCuts. Remote keys are handled only while the page
 * is loaded: Home goes to the home page, and Ok or a left click runs the first visible item. Enter
 * on a focused item runs that item's own shortcut.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using EvreNia.Navigations;
using TelleDex.Deskop;
using TelleDex.Navigations;
using EvreNia.Remotes;
using EvreNia.OSD;
using AspxWork.OSDWindow;

namespace TelleDex.NetworkVideo
{
    public partial class Deskop : Page
    {
        List<ShortCut> shortCuts;

        public Deskop()
        {
            InitializeComponent();
            this.DeskopCarousel.MouseLeftButtonDown += DeskopCarousel_MouseLeftButtonDown;
            // Clears any existing children so that carousel positions line up with the shortCuts
            // indices used by Execute.
            this.DeskopCarousel.ChildElements.Clear();
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/网络视频/";
            shortCuts = ShortCutHandler.Read(path);
            foreach (ShortCut shortCut in shortCuts)
            {
                this.AddItem(shortCut);
            }

            this.Loaded += Deskop_Loaded;
            this.Unloaded += Deskop_Unloaded;
        }

        void Deskop_Unloaded(object sender, RoutedEventArgs e)
        {
            Command.Current.OnRemoteKey -= Current_OnRemoteKey;
        }

        void DeskopCarousel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Execute();
        }


        void Deskop_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this.DeskopCarousel);
            // Subscribed here and removed in Deskop_Unloaded, so a page that is no longer shown
            // stops reacting to remote keys.
            Command.Current.OnRemoteKey += Current_OnRemoteKey;

            ((AspxWork.OSDWindow.OSDWindow)EvreNia.OSD.OSDWindow.Current).Close();
        }

        bool Current_OnRemoteKey(RemoteKey key)
        {
            if (this.NavigationService != null)
            {
                switch (key)
                {
                    case RemoteKey.Home:
                        this.NavigationService.Navigate(new Uri("Shell/HomePage.xaml", UriKind.Relative));
                        break;

                    case RemoteKey.Ok:
                        this.Execute();
                        break;

                    default:
                        break;
                }
            }
            return false;
        }

        private void AddItem(ShortCut current)
        {
            ShortCutButton cell = new ShortCutButton();
            cell.ShortCut = current;
            cell.IsTabStop = true;
            cell.KeyDown += OnItemKeyDown;
            this.DeskopCarousel.ChildElements.Add(cell);
        }

        private void OnItemKeyDown(object sender, KeyEventArgs e)
        {
            ShortCutButton cell = (ShortCutButton)sender;
            // Runs the focused cell's own shortcut rather than the front item, and skips any cell
            // that has no shortcut.
            if (e.Key == Key.Enter && cell.ShortCut != null)
            {
                cell.ShortCut.Execute();
            }
        }

        private void Execute()
        {
            int i = this.DeskopCarousel.FirstVisibleItemIndex;
            // Guards against an index outside the list. For example, an empty folder gives a Count
            // of 0, so nothing runs.
            if (i >= 0 && i < shortCuts.Count && shortCuts[i] != null)
            {
                Command.Current.Close();
                shortCuts[i].Execute();
            }
        }
    }
}
