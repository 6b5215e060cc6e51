using UHomeSecurityLibrary;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Interop;
using System.Windows.Threading;
using RemoteManager;
namespace TelleDex.Shell
{

	public partial class MainWindow : Window
	{

		private DispatcherTimer dTimer = new DispatcherTimer();
		private Notifier taskbarNotifier;
		private bool reallyCloseWindow;
		private bool isStart = false;
		public MainWindow()
		{
			this.taskbarNotifier = new Notifier();
			InitializeComponent();
			this.taskbarNotifier.Show();
			this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
			dTimer.Tick += new EventHandler(dTimer_Tick);
			// Ten seconds after construction the tick hides the window, unless Start has already
			// stopped the timer.
			dTimer.Interval = new TimeSpan(0, 0, 10);
			dTimer.Start();
			// The announcement pops up at start-up, independently of the main window.
			this.Notify();
		}

		/// <summary>
		/// Leaves the timer stopped, so the window stays shown with no pending auto-hide.
		/// </summary>
		public void Stop()
		{
			this.isStart = false;
			this.dTimer.Stop();
			this.Show();
		}

		public void Start()
		{
			if (!this.isStart)
			{
				this.isStart = true;
				this.dTimer.Stop();
				if (this.Visibility == System.Windows.Visibility.Visible)
				{
					this.Hide();
				}
			}
		}
		
		/// <summary>
		/// The isStart flag and the timer stop make the auto-hide run at most once.
		/// </summary>
		void dTimer_Tick(object sender, EventArgs e)
		{
			if (!this.isStart)
			{
				this.isStart = true;
				this.dTimer.Stop();
				this.Hide();
			}
		}
		public Notifier TaskbarNotifier
		{
			get
			{
				return this.taskbarNotifier;
			}
		}

		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			Command.Current.Start(this);
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!reallyCloseWindow)
			{
				e.Cancel = true;
				Command.Current.IsShowClose = false;
				// The hide is queued at Background priority, so it runs after this handler has
				// cancelled the close.
				System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(o =>
				{
					this.Hide();
					return null;
				}), null);
			}
			else
			{
				// The notifier is its own window, so it is closed explicitly here.
				this.NotifyIcon.Visibility = System.Windows.Visibility.Collapsed;
				if (this.taskbarNotifier != null)
				{
					this.taskbarNotifier.Close();
				}
			}
		}

        private void NotifyIcon_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            Active();
        }

        private void NotifyIconOpen_Click(object sender, RoutedEventArgs e)
        {
            Active();
        }
        private void NotifyIconExit_Click(object sender, RoutedEventArgs e)
        {
            Exit();
        }

        public void Exit()
        {
            // Exit is the only path that sets this flag, so every other close only hides the
            // window.
            this.reallyCloseWindow = true;

            Close();
        }

        public void Active()
        {
            this.Show();
            this.Activate();
        }

        private void NotifyIconSetup_Click(object sender, RoutedEventArgs e)
        {
            // Blocks until the setup dialog is closed.
            new fmMain().ShowDialog();
        }
        private void NotifyIconManager_Click(object sender, RoutedEventArgs e)
        {
            this.Notify();
        }

        public void Notify()
        {
            // Clearing first means repeated "消息" clicks show one announcement instead of adding
            // copies.
            this.taskbarNotifier.NotifyContent.Clear();
            // The URL goes in as the title, which the notifier launches when the link is clicked.
            this.taskbarNotifier.NotifyContent.Add(new NotifyObject("U控媒体平台正式发布，请访问www.media-portal.example", "http://www.media-portal.example"));
            this.taskbarNotifier.Notify();
        }
    }
}
