using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter;
using System.Windows.Media.Imaging;
using System.Globalization;
using EvreNia.Processes;
using EvreNia.Plays;
using RemoteManager;
using System.Windows.Input;
using EvreNia.Remotes;
using Infragistics.Windows.Controls;
using EvreNia.Commons;

namespace TelleDex.FilmBrowser
{
	public partial class FilmBrowser : Page
	{
        /// <summary>
        /// Stays false until a first selection has been made. Until then the previous/next handlers
        /// and OnRecordsInViewChanged select the centre record instead of stepping from a current
        /// one.
        /// </summary>
        private bool _selectionInitialized;
        private BitmapImage defaultIcon;

		/// <summary>
		/// Any exception during construction is shown in a message box instead of propagating, so
		/// the page can come up partly initialised.
		/// </summary>
		public FilmBrowser()
		{
            try
            {
                this.InitializeComponent();
                this.txtAlbumName.Text = "";
                this.FindName("TextBoxSearch");

                this.Loaded += new RoutedEventHandler(FilmBrowser_Loaded);
                this.Unloaded += new RoutedEventHandler(FilmBrowser_Unloaded);

                this.albumCarousel.MouseDoubleClick += new MouseButtonEventHandler(albumCarousel_MouseDoubleClick);
                this.albumCarousel.KeyUp += new KeyEventHandler(albumCarousel_KeyUp);

                this.defaultIcon = ImageUtility.GetIcon(Environment.CurrentDirectory + "/Images/Film.png");

                // NextAlbum treats index 9 as the last slot of a page, which matches this size of
                // 10 (indices 0–9). Change both together.
                this.films.PageSize = 10;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
		}

        #region 键盘事件处理

        private void albumCarousel_KeyUp(object sender, KeyEventArgs e)
        {
            if (Command.Current.IsActive == false) return;

            switch (e.Key)
            { 
                case Key.Space:
                case Key.Return:
                    this.Play();
                    break;

                case Key.Left:
                    this.PreviousAlbum();
                    break;

                case Key.Right:
                    this.NextAlbum();
                    break;

                case Key.PageUp:
                    // A new page is built only when the move reports success. Passing false skips
                    // films.Read, so the carousel is rebuilt from the collection as the move left
                    // it.
                    if (this.films.MoveLast())
                    {
                        this.AddFilm(false);
                    }
                    break;

                case Key.PageDown:
                    if (this.films.MoveNext())
                    { 
                        this.AddFilm(false);
                    }
                    break;
            }
        }

        void albumCarousel_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Command.Current.IsActive == false) return;
            this.Play();
        }

        #endregion

        #region 页面事件处理

        /// <summary>
        /// Pairs with the subscription in FilmBrowser_Loaded, so remote keys stop reaching this
        /// page once it is unloaded. A new delegate for the same instance method compares equal, so
        /// the removal matches.
        /// </summary>
        void FilmBrowser_Unloaded(object sender, RoutedEventArgs e)
        {
            Command.Current.IsShowClose = false;
            Command.Current.OnRemoteKey -= new RemoteKeyHadnler(Current_OnRemoteKey);
        }

		void FilmBrowser_Loaded(object sender, RoutedEventArgs e)
		{
            Command.Current.IsShowClose = true;
            Command.Current.CurrentPage = this;
            Command.Current.OnRemoteKey += new RemoteKeyHadnler(Current_OnRemoteKey);

            EvreNia.OSD.OSDWindow.Current.Close();

            // With no films read yet, the search dialog runs modally first, so the carousel below
            // is filled after the user has had a chance to add films.
            PlayManager.Current.Read();
            if (PlayManager.Current.FilmCount == 0)
            {
                new fmSearch().ShowDialog();
            }
            this.AddFilm(true);

        }

        #endregion

        #region 返回方法

        /// <summary>
        /// Rebuilds the carousel from scratch. When isLoad is true, it first re-reads the
        /// collection with the current filter.
        /// </summary>
        private void AddFilm(bool isLoad)
        {
            this.albumCarousel.DataItems.Clear();
            if (isLoad)
            {
                this.films.Read(filter);
            }
            // AddImage appends the whole page each time, so short pages are repeated until there
            // are at least 8 items. For example, 3 films give 9 items and 10 films give 10. The
            // Count check keeps an empty collection from looping forever.
            if (this.films.Count > 0)
            {
                while (this.albumCarousel.DataItems.Count < 8)
                {
                    this.AddImage();
                }
            }
            // PageIndex is zero-based, so one is added for display.
            this.txtPage.Text = string.Format("共有 {0} 部电影， 每页{1}部， {2} / {3} 页", films.RecordCount, films.PageSize, films.PageIndex + 1, films.PageCount);

            if (albumCarousel.Records.Count > 0)
            {
                // Indicate that initial selection has been established
                this._selectionInitialized = true;

                if (albumCarousel.Records.Count > 4)
                {
                    albumCarousel.Records[3].IsSelected = true;
                }
                else
                {
                    albumCarousel.Records[0].IsSelected = true;
                }
                // Reading Current also scrolls the selected record to the centre position.
                this.txtAlbumName.Text = this.Current.Name;
            }

        }

        private void AddImage()
        {
            foreach (Film film in films)
            {
                Image image = new Image();
                image.Source = GetImage(film);
                image.Stretch = Stretch.Fill;
                image.Width = 301;
                image.Height = 301;
                // Current maps the selected record back to its film through this Tag, so every
                // carousel item must carry one.
                image.Tag = film;
                albumCarousel.DataItems.Add(image);
            }
        }

        private RenderTargetBitmap GetImage(Film film)
        {
            var formattedText = new FormattedText(film.Name, new CultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface(this.FontFamily, FontStyles.Normal, FontWeights.Bold, new FontStretch()), 18, Brushes.BlueViolet);

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            // A film icon fills the whole 301×301 tile. The default icon is drawn smaller, at
            // 120×120 from (80,80). The title is drawn last, so it sits over either image.
            if (film.Icon != null)
            {
                drawingContext.DrawImage(film.Icon, new Rect(0, 0, 301, 301));
            }
            else
            {
                drawingContext.DrawImage(this.defaultIcon, new Rect(80, 80, 120, 120));
            }
            drawingContext.DrawText(formattedText, new Point(2, 10));
            // The drawing is only committed when the context is closed, so this must precede
            // Render.
            drawingContext.Close();

            RenderTargetBitmap bmp = new RenderTargetBitmap(301, 301, 0, 0, PixelFormats.Pbgra32);
            bmp.Render(drawingVisual);
            return bmp;
        }
        /// <summary>
        /// 按键处理
        /// </summary>
        bool Current_OnRemoteKey(RemoteKey key)
        {
            // Returns false when the page is not hosted in navigation or the command is inactive.
            // While a dialog is open, every key is reported as handled without acting.
            if (this.NavigationService == null)
            {
                return false;
            }

            if (Command.Current.IsActive == false) return false;

            bool isSuccess = true;
            if (!isDialog)
            {
                switch (key)
                {
                    case RemoteKey.Left:
                        this.PreviousAlbum();
                        break;

                    case RemoteKey.Right:
                        this.NextAlbum();
                        break;

                    case RemoteKey.Up:
                    case RemoteKey.Ok:
                    case RemoteKey.Play:
                        this.Play();
                        break;

                    case RemoteKey.Finds:
                        this.Find();
                        break;

                    case RemoteKey.ChannelAdd:
                        this.Add();
                        break;

                    case RemoteKey.ChannelUp:
                        if (this.films.MoveLast())
                        {
                            this.AddFilm(false);
                        }
                        break;

                    case RemoteKey.ChannelDown:
                        if (this.films.MoveNext())
                        {
                            this.AddFilm(false);
                        }
                        break;
                    case RemoteKey.ChannelList:
                        Manager();
                        break;

                    case RemoteKey.Music:
                        Command.Current.Home();
                        break;
                    default:
                        isSuccess = false;
                        break;
                }
            }

            return isSuccess;
        }

        #endregion

        #region 页面处理方法

        /// <summary>
        /// Returns null when nothing is selected. Reading it scrolls the selected record to the
        /// centre, so each read has that side effect. Cell 0 holds the Image built in AddImage.
        /// </summary>
        private Film Current
        {
            get
            {
                Film film = null;
                if (this.albumCarousel.SelectedItems.Records.Count > 0)
                {
                    DataRecord record = this.albumCarousel.SelectedItems.Records[0] as DataRecord;
                    if (record != null)
                    {
                        this.ScrollCarouselItemToCenterPosition(record, this.albumCarousel);
                        Cell cell = record.Cells[0];
                        Image media = (Image)cell.Value;
                        if (media != null)
                        {
                            film = media.Tag as Film;
                        }
                    }
                }
                return film;
            }
        }

        // When the selected album changes, update the media title to show the
        // name of the selected album.
        void OnAlbumSelected(object sender, SelectedItemsChangedEventArgs e)
        {
            if (this.Current != null)
            {
                this.txtAlbumName.Text = this.Current.Name;
            }
        }

        // Select the previous album by moving the selection to the previous record.
        void OnSelectPreviousAlbum(object sender, EventArgs e)
        {
            this.PreviousAlbum();
        }

        private void PreviousAlbum()
        {
            int count = this.albumCarousel.Records.Count;
            if (count > 0)
            {
                if (_selectionInitialized)
                {
                    if (this.albumCarousel.SelectedItems.Records.Count > 0)
                    {
                        int index = this.albumCarousel.SelectedItems.Records[0].Index;
                        // At the first record the selection does not wrap within the page; it asks
                        // the collection for the previous page instead.
                        if (index > 0)
                        {
                            int position = index - 1;
                            if (position < 0)
                            {
                                position = position + count;
                            }
                            this.albumCarousel.Records[position].IsSelected = true;
                        }
                        else
                        {
                            if (this.films.MoveLast())
                            {
                                this.AddFilm(false);
                            }
                        }
                    }
                    else
                    {
                        // With no selection, the centre slot is chosen, clamped to the last record
                        // when fewer records exist.
                        this.albumCarousel.Records[Math.Min(this.GetCenterPositionOffset(this.albumCarousel) - 1, (this.albumCarousel.Records.Count - 1))].IsSelected = true;
                    }
                }
                else
                {
                    // Note: This is a workaround for the fact that the IsSelected properties cannot be 
                    // set to true before the carousel is loaded. So instead, initialize the selection on
                    // the first click of the previous or next buttons.
                    albumCarousel.Records[Math.Min(this.GetCenterPositionOffset(this.albumCarousel) - 1, (albumCarousel.Records.Count - 1))].IsSelected = true;
                    _selectionInitialized = true;
                }
            }
        }

        // Select the next album by moving the selection one record forward.
        void OnSelectNextAlbum(object sender, EventArgs e)
        {
            this.NextAlbum();
        }

        private void NextAlbum()
        {
            int count = this.albumCarousel.Records.Count;
            if (count > 0)
            {
                if (_selectionInitialized)
                {
                    if (this.albumCarousel.SelectedItems.Records.Count > 0)
                    {
                        int index = this.albumCarousel.SelectedItems.Records[0].Index;
                        // Indices 0–8 step forward. Index 9 (the last of a 10-film page) asks for
                        // the next page. On a shorter list the step wraps: with 9 items, index 8
                        // goes to 9, then 9 − 9 = 0.
                        if (index < 9)
                        {
                            int position = index + 1;
                            if (position >= count)
                            {
                                position = position - count;
                            }

                            this.albumCarousel.Records[position].IsSelected = true;
                        }
                        else
                        {
                            if (this.films.MoveNext())
                            {
                                this.AddFilm(false);
                            }
                        }
                    }
                    else
                    {
                        this.albumCarousel.Records[Math.Min(this.GetCenterPositionOffset(this.albumCarousel) - 1, (this.albumCarousel.Records.Count - 1))].IsSelected = true;
                    }
                }
                else
                {
                    // Note: This is a workaround for the fact that the IsSelected properties cannot be 
                    // set to true before the carousel is loaded. So instead, initialize the selection on
                    // the first click of the previous or next buttons.
                    albumCarousel.Records[Math.Min(this.GetCenterPositionOffset(this.albumCarousel) - 1, (albumCarousel.Records.Count - 1))].IsSelected = true;
                    _selectionInitialized = true;
                }
            }
        }

        // When the records in view change, if the selected album has not been initialized 
        // set the selection
        void OnRecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Fires the first time records come into view and picks the centre record, unless
            // AddFilm has already chosen one.
            if (this._selectionInitialized == false)
            {
                albumCarousel.Records[Math.Min(this.GetCenterPositionOffset(this.albumCarousel) - 1, (albumCarousel.Records.Count - 1))].IsSelected = true;
                _selectionInitialized = true; // Record selectedness
            }
        }
        /// <summary>
        /// 选择的项目
        /// </summary>
        private bool ScrollCarouselItemToCenterPosition(DataRecord record, DataPresenterBase dataPresenter)
        {
            int offset = this.GetCenterPositionOffset(dataPresenter);
            // Places the record at the centre slot. For example, with 5 items per page the centre
            // is 3; record 7 gives an offset of 7 − 3 + 1 = 5, so records 5, 6, 7 lead and 7 is
            // third.
            dataPresenter.ScrollInfo.SetVerticalOffset(record.Index - offset + 1);
            return true;
        }

        /// <summary>
        /// Returns the one-based centre slot of a carousel view: 5 items give 3 and 6 items give 3
        /// (the higher of the two middles). Presenters not in a carousel view give 0.
        /// </summary>
        private int GetCenterPositionOffset(DataPresenterBase dataPresenter)
        {
            CarouselViewSettings viewSettings = null;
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
            // If ItemsPerPage is even then choose the item which is higher up to be the assumed center position
            int centerOffset = viewSettings.ItemsPerPage / 2;
            if (remainder > 0)
            {
                centerOffset++;
            }

            return centerOffset;
        }

        /// <summary>
        /// 播放
        /// </summary>
        private void Play()
        {
            if (this.Current != null)
            {
                Command.Current.Close();

                PlayManager.Current.Play(this.Current);
            }
        }

        #endregion

        /// <summary>
        /// Kept between reloads, so every AddFilm(true) reads with the last search that was
        /// applied.
        /// </summary>
        private string filter = string.Empty;
        private FilmCollection films = new FilmCollection();

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        #region 查找
        private void ButtonFind_Click(object sender, RoutedEventArgs e)
        {
            this.Find();  
        }

        /// <summary>
        /// True while a modal dialog from this page is open; Current_OnRemoteKey then ignores keys.
        /// </summary>
        bool isDialog;

        void Find()
        {
            this.isDialog = true;
            new fmFind().ShowDialog();
            this.isDialog = false;
            // The commands "Play" and "Search" return before the filter is applied.
            if (fmFind.Command == "Play")
            {
                Command.Current.Close();
                return;
            }
            if (fmFind.Command == "Search")
            { 
                this.Add();
                return;
            }

            this.filter = fmFind.Filter;
            // Reset to the first page so a new filter does not begin on a page past the end of its
            // results.
            this.films.PageIndex = 0;
            this.AddFilm(true);
        }

        #endregion

        #region 增加

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            this.Add();
        }

        void Add()
        {
            this.isDialog = true;
            new fmSearch().ShowDialog();
            // Re-read after the dialog closes, since it may have added films.
            this.AddFilm(true);
            this.isDialog = false;
        }
        #endregion

        #region 列表
        private void ButtonList_Click(object sender, RoutedEventArgs e)
        {
            this.Play();
        }
        #endregion

        #region 管理
        private void ButtonManager_Click(object sender, RoutedEventArgs e)
        {
            Manager();
        }

        void Manager()
        {  
            this.isDialog = true;
            // Opens the list on the selected film when there is one; the library is re-read
            // afterwards, since it may have changed.
            if (this.Current != null)
            { 
                new fmFilmList(this.Current).ShowDialog();
            }
            else
            {
                new fmFilmList().ShowDialog();
            }

            this.AddFilm(true);
            this.isDialog = false;

        }

        #endregion
    }

}
