/*
 * Shows playlists as rendered cover images in a carousel, where the user picks one to play, add or
 * edit with the keyboard, mouse, buttons or remote keys. Loading the page hooks the remote-key
 * handler and calls AddList, which fills the carousel from PlayManager.Current.Search. Moving the
 * selection goes through PreviousAlbum and NextAlbum. Reading the Current property also scrolls
 * the selected record to the carousel's center. Add and Edit open a modal playlist form, then
 * rebuild the list. While that form is open, isDialog makes the remote handler ignore keys.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Input;
using EvreNia.Remotes;
using EvreNia.MediaPlays;
using EvreNia.OSD;
using Infragistics.Windows.DataPresenter;

namespace TelleDex.MusicBrowser
{
    /// <summary>
    /// MusicBrowser.xaml 的交互逻辑
    /// </summary>
    public partial class MusicBrowser : Page
    {
        /// <summary>
        /// Stays false until the first Previous/Next move or records-in-view change picks the
        /// center record; AddList's select of record 0 does not set it.
        /// </summary>
        private bool _selectionInitialized;
        /// <summary>
        /// Playlists from the last search; AddImage adds one carousel item per entry, so items and
        /// this list go out of step once AddList repeats them.
        /// </summary>
        private List<PlayList> playLists;
        /// <summary>
        /// Drawn at 120x120 for playlists whose Icon is null.
        /// </summary>
        private BitmapImage defaultIcon;
        /// <summary>
        /// True only while a modal playlist form opened by Add or Edit is showing; it keeps remote
        /// keys and a second Add/Edit from acting during that time.
        /// </summary>
        private bool isDialog;
        /// <summary>
        /// Passed both to the search in AddList and to the form Add opens.
        /// </summary>
        private ListEnum listType;

        public MusicBrowser()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MusicBrowser_Loaded);
            this.Unloaded += new RoutedEventHandler(MusicBrowser_Unloaded);
            albumCarousel.MouseDoubleClick += new MouseButtonEventHandler(albumCarousel_MouseDoubleClick);
            albumCarousel.KeyUp += new KeyEventHandler(albumCarousel_KeyUp);
            // Relative URI, so the image is looked up against the application's base location.
            defaultIcon = new BitmapImage(new Uri("Images/Music.png", UriKind.Relative));
        }

        void albumCarousel_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys are ignored unless Command.Current reports active.
            if (Command.Current.IsActive)
            {
                switch (e.Key)
                {
                    // Up is caught here but does nothing.
                    case Key.Up:
                        break;
                    case Key.Return:
                        Play();
                        break;
                    case Key.Space:
                        Play();
                        break;
                    case Key.Left:
                        PreviousAlbum();
                        break;
                    case Key.Right:
                        NextAlbum();
                        break;
                }
            }
        }

        void albumCarousel_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Command.Current.IsActive)
            {
                Play();
            }
        }

        void MusicBrowser_Unloaded(object sender, RoutedEventArgs e)
        {
            Command.Current.IsShowClose = false;
            
            // Removing a new delegate instance still detaches the handler added in Loaded, because
            // delegates compare equal by target and method.
            Command.Current.OnRemoteKey -= new RemoteKeyHadnler(Current_OnRemoteKey);
        }

        void MusicBrowser_Loaded(object sender, RoutedEventArgs e)
        {
            Command.Current.IsShowClose = true;
            Command.Current.CurrentPage = this;
            Command.Current.OnRemoteKey += new RemoteKeyHadnler(Current_OnRemoteKey);
            // The page claims remote input before AddList rebuilds the carousel.
            OSDWindow.Current.Close();
            AddList();
        }

        private void AddList()
        {
            // Rebuilds from scratch, so after Add or Edit the selection and name text start over.
            albumCarousel.DataItems.Clear();
            txtAlbumName.Text = "";
            playLists = PlayManager.Current.Search(listType);
            if (playLists.Count > 0)
            {
                // AddImage adds every playlist on each pass, so small lists are repeated until
                // there are at least 8 items. For example, 3 playlists give 3, 6, then 9 items,
                // while 10 playlists give one pass of 10.
                while (albumCarousel.DataItems.Count < 8)
                {
                    AddImage();
                }
            }
            if (albumCarousel.DataItems.Count > 0)
            {
                // Selecting the first record fires OnAlbumSelected, which fills in the name text.
                albumCarousel.Records[0].IsSelected = true;
            }
        }

        private void AddImage()
        {
            // The Tag keeps the PlayList so Current can map a selected image back to it.
            foreach (PlayList playList in playLists)
            {
                Image image = new Image();
                image.Source = GetImage(playList);
                image.Stretch = Stretch.Fill;
                image.Width = 301;
                image.Height = 301;
                image.Tag = playList;
                albumCarousel.DataItems.Add(image);
            }
        }

        /// <summary>
        /// Renders a 301x301 bitmap, the same size as the carousel Image, with either the
        /// playlist's own icon filling it or the default icon in a 120x120 box at (80,80). The
        /// playlist name is drawn on top in bold 18pt BlueViolet at (2,10).
        /// </summary>
        private RenderTargetBitmap GetImage(PlayList playList)
        {

            FormattedText formattedText = new FormattedText(playList.Name, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
               FlowDirection.LeftToRight, new Typeface(FontFamily, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal), 18, Brushes.BlueViolet);

            DrawingVisual drawingvisual = new DrawingVisual();
            DrawingContext drawingContext = drawingvisual.RenderOpen();
            if (playList.Icon != null)
            {
                drawingContext.DrawImage(playList.Icon, new Rect(0, 0, 301, 301));
            }
            else
            {
                drawingContext.DrawImage(defaultIcon, new Rect(80, 80, 120, 120));
            }
            drawingContext.DrawText(formattedText, new System.Windows.Point(2, 10));
            // The context must be closed before the visual holds the drawing that Render captures.
            drawingContext.Close();
            RenderTargetBitmap bmp = new RenderTargetBitmap(301, 301, 0, 0, PixelFormats.Pbgra32);

            bmp.Render(drawingvisual);
            return bmp;
        }

        private bool Current_OnRemoteKey(RemoteKey key)
        {
            // Starts true, so the method also returns true when the guard below skips every key;
            // only keys not listed in the switch return false.
            bool isSuccess = true;
            // Keys act only while the page is hosted in navigation and no playlist form is open.
            if (NavigationService != null && !isDialog)
            {
                switch (key)
                {
                    case RemoteKey.Cancel:
                        Command.Current.Home();
                        break;
                    case RemoteKey.Previous:
                        PreviousAlbum();
                        break;
                    case RemoteKey.Menu:
                        Play();
                        break;
                    case RemoteKey.Play:
                        Play();
                        break;
                    case RemoteKey.Add:
                        Add();
                        break;
                    case RemoteKey.Next:
                        NextAlbum();
                        break;
                    case RemoteKey.Edit:
                        Edit();
                        break;
                    default:
                        isSuccess = false;
                        break;
                }
            }
            return isSuccess;
        }

        private void OnAlbumSelected(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // Reading Current here also scrolls the newly selected record to the center.
            if (Current != null)
            {
                txtAlbumName.Text = Current.Name;
            }
        }

        /// <summary>
        /// Takes the first selected record, casts its first cell value to Image and returns the
        /// PlayList in its Tag. It returns null when nothing is selected or the tag is not a
        /// PlayList. Each read has a side effect: it scrolls that record to the carousel center.
        /// </summary>
        private PlayList Current
        {
            get
            {
                PlayList current = null;
                if (albumCarousel.SelectedItems.Records.Count > 0)
                {
                    DataRecord dr = albumCarousel.SelectedItems.Records[0] as DataRecord;
                    if (dr != null)
                    {
                        ScrollCarouselItemToCenterPosition(dr, albumCarousel);
                        Cell cell = dr.Cells[0];
                        Image selectedImage = (Image)cell.Value;
                        if (selectedImage != null)
                        {
                            current = selectedImage.Tag as PlayList;
                        }
                    }
                }
                return current;
            }
        }

        // Handle the PreviousButton click events 'Click' event handler.
        private void OnSelectPreviousAlbum(object sender, EventArgs e)
        {
            PreviousAlbum();
        }

        private void PreviousAlbum()
        {
            int recordCount = albumCarousel.Records.Count;
            if (recordCount > 0)
            {
                if (_selectionInitialized)
                {
                    if (albumCarousel.SelectedItems.Records.Count > 0)
                    {
                        int currentIndex = albumCarousel.SelectedItems.Records[0].Index;
                        int newIndex = currentIndex - 1;
                        // Wraps to the end. With 9 records, index 0 becomes -1 + 9 = 8.
                        if (newIndex < 0)
                        {
                            newIndex += recordCount;
                        }
                        albumCarousel.Records[newIndex].IsSelected = true;
                    }
                    else
                    {
                        // select the first album
                        albumCarousel.Records[Math.Min(GetCenterPositionOffset(albumCarousel) - 1, albumCarousel.Records.Count - 1)].IsSelected = true;
                    }
                }
                else
                {
                    // The first move selects the record in the center slot of the first page
                    // rather than stepping. With 5 items per page the offset is 3, so index 2 is
                    // chosen, clamped to the last record when fewer exist.
                    albumCarousel.Records[Math.Min(GetCenterPositionOffset(albumCarousel) - 1, albumCarousel.Records.Count - 1)].IsSelected = true;
                    _selectionInitialized = true;
                }
            }
        }

        private void OnSelectNextAlbum(object sender, EventArgs e)
        {
            NextAlbum();
        }
        /// <summary>
        /// 选择下一张
        /// </summary>
        private void NextAlbum()
        {
            int recordCount = albumCarousel.Records.Count;
            if (recordCount > 0)
            {
                if (_selectionInitialized)
                {
                    if (albumCarousel.SelectedItems.Records.Count > 0)
                    {
                        int currentIndex = albumCarousel.SelectedItems.Records[0].Index;
                        int newIndex = currentIndex + 1;
                        // Wraps to the start. With 9 records, index 8 becomes 9 - 9 = 0.
                        if (newIndex >= recordCount)
                        {
                            newIndex -= recordCount;
                        }
                        albumCarousel.Records[newIndex].IsSelected = true;
                    }
                    else
                    {
                        // select the first album
                        albumCarousel.Records[Math.Min(GetCenterPositionOffset(albumCarousel) - 1, albumCarousel.Records.Count - 1)].IsSelected = true;
                    }
                }
                else
                {
                    // select the first album
                    albumCarousel.Records[Math.Min(GetCenterPositionOffset(albumCarousel) - 1, albumCarousel.Records.Count - 1)].IsSelected = true;
                    _selectionInitialized = true;
                }
            }
        }

        private void OnRecordsInViewChanged(object sender, Infragistics.Windows.DataPresenter.Events.RecordsInViewChangedEventArgs e)
        {
            // Sets the same centered first selection as the first Previous/Next move, once records
            // are laid out.
            if (!_selectionInitialized && albumCarousel.Records.Count > 0)
            {
                albumCarousel.Records[Math.Min((GetCenterPositionOffset(albumCarousel) - 1), albumCarousel.Records.Count - 1)].IsSelected = true;
                _selectionInitialized = true;
            }
        }

        private bool ScrollCarouselItemToCenterPosition(DataRecord record, DataPresenterBase dataPresenter)
        {
            int offset = GetCenterPositionOffset(dataPresenter);
            // Moves the view so the record sits in the center slot. With 5 items per page (offset
            // 3) and record 7, the offset becomes 7 - 3 + 1 = 5, so records 5 to 9 are shown with
            // 7 in the middle.
            dataPresenter.ScrollInfo.SetVerticalOffset(record.Index - offset + 1);
            // Always returns true.
            return true;
        }

        /// <summary>
        /// Returns the one-based center slot of a page: 5 items per page give 2 plus 1 for the
        /// remainder, so 3; 4 items give 2. Any presenter that is not a carousel gives 0.
        /// </summary>
        private int GetCenterPositionOffset(DataPresenterBase dataPresenter)
        {
            // When the visible area is an even number, the center position is between two items. 
            // Since we want whole items, we still need to scroll to get one item centered using an
            // even number
            Infragistics.Windows.Controls.CarouselViewSettings viewSettings = null;
            if (dataPresenter is XamDataCarousel)
            {
                viewSettings = ((XamDataCarousel)dataPresenter).ViewSettings;
            }
            else if (dataPresenter is XamDataPresenter && ((XamDataPresenter)dataPresenter).View is CarouselView)
            {
                viewSettings = ((CarouselView)((XamDataPresenter)dataPresenter).View).ViewSettings;
            }
            else
            {
                return 0;
            }

            int remainder;
            Math.DivRem(viewSettings.ItemsPerPage, 2, out remainder);
            int centerIndex = viewSettings.ItemsPerPage / 2;
            if (remainder > 0)
                centerIndex++;

            return centerIndex;
        }

        private void Play()
        {
            // Current is read several times, and each read repeats the scroll-to-center.
            if (Current != null)
            {
                // Command.Current is closed before playback starts.
                Command.Current.Close();
                Current.Play();
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Add();
        }
        private void Add()
        {
            if (!isDialog)
            {
                isDialog = true;
                // ShowDialog blocks until the form closes, so AddList then reloads any playlist
                // the form created under this listType.
                new RemoteManager.fmPlayList(listType).ShowDialog();
                AddList();
                // Cleared only after ShowDialog returns normally.
                isDialog = false;
            }
        }
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            // Edit needs a selected playlist; the form gets that PlayList itself instead of the
            // list type.
            if (Current!=null && !isDialog)
            {
                isDialog = true;
                new RemoteManager.fmPlayList(Current).ShowDialog();
                AddList();
                isDialog = false;
            }
        }
    }
}
