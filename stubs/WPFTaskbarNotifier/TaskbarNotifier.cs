// Plain stand-in for the WPFTaskbarNotifier library: a popup window in the corner of the screen,
// and a tray icon (Windows Forms' NotifyIcon) that raises MouseDoubleClick and opens its
// ContextMenu on a right click.
using System;
using System.Windows;
using System.Windows.Input;

namespace WPFTaskbarNotifier
{
    public class TaskbarNotifier : Window
    {
        public TaskbarNotifier()
        {
            Width = 300;
            Height = 160;
            WindowStyle = WindowStyle.ToolWindow;
            ShowInTaskbar = false;
            Topmost = true;
        }

        /// <summary>
        /// Pops the window up above the taskbar.
        /// </summary>
        public void Notify()
        {
            Left = SystemParameters.WorkArea.Right - Width;
            Top = SystemParameters.WorkArea.Bottom - Height;
            Show();
        }

        public void ForceHidden()
        {
            Hide();
        }
    }

    public class NotifyIcon : FrameworkElement
    {
        private readonly System.Windows.Forms.NotifyIcon icon = new System.Windows.Forms.NotifyIcon();

        public NotifyIcon()
        {
            icon.Icon = System.Drawing.SystemIcons.Application;
            icon.Visible = true;
            icon.DoubleClick += (sender, e) =>
            {
                if (MouseDoubleClick != null) MouseDoubleClick(this, new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left));
            };
            icon.MouseUp += (sender, e) =>
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right && ContextMenu != null) ContextMenu.IsOpen = true;
            };
        }

        public event MouseButtonEventHandler MouseDoubleClick;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty)
            {
                icon.Visible = Visibility == Visibility.Visible;
            }
        }
    }
}
