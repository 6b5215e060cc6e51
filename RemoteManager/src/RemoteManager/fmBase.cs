/*
 * Base form for the program's dialogs. It centres the form on screen and keeps it off the taskbar.
 * When it closes, it calls Active on the shared static MainWindow, unless a subclass has cleared
 * isActiveOnClose first. AddButton places a default-sized button at the given point and wires it
 * to a click handler.
 */
using System.Windows.Forms;
using EvreNia.Processes;

namespace RemoteManager
{
	/// <summary>
	/// 程序对话框的基类：关闭时（isActiveOnClose 为 true）把程序的主窗口带回来
	/// </summary>
	public class fmBase : Form
	{
		/// <summary>
		/// A subclass sets this to false before calling Close when the main window must stay
		/// hidden.
		/// </summary>
		protected bool isActiveOnClose = true;

		/// <summary>
		/// 程序的主窗口，由程序在启动时设置
		/// </summary>
		public static IMainWindow MainWindow { get; set; }

		public fmBase()
		{
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The base runs first, so FormClosed subscribers run before the main window is brought
			// back.
			base.OnFormClosed(e);
			if (isActiveOnClose && MainWindow != null)
			{
				MainWindow.Active();
			}
		}

		/// <summary>
		/// 加一个按钮，点击时执行 click
		/// </summary>
		protected void AddButton(string name, string text, int x, int y, System.EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Location = new System.Drawing.Point(x, y);
			button.Click += click;
			this.Controls.Add(button);
		}
	}
}
