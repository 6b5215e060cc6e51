/*
 * Lists every film row of PlayManager.Current as a Film item and can preselect one by file name.
 * Play hides the main window, starts the selected film and closes without bringing the window
 * back. Delete removes the selected row, saves the data at once and rebuilds the list with nothing
 * selected.
 */
using System;
using System.Windows.Forms;
using EvreNia.Plays;
using EvreNia.Plays.DataSet;

namespace RemoteManager
{
	/// <summary>
	/// 影片管理：影片列表，可播放或删除影片
	/// </summary>
	public class fmFilmList : fmBase
	{
		private ListBox lstFilms = new ListBox();

		public fmFilmList() : this(null)
		{
		}

		/// <summary>
		/// 打开时选中 film
		/// </summary>
		public fmFilmList(Film film)
		{
			this.lstFilms.Name = "lstFilms";
			this.lstFilms.Location = new System.Drawing.Point(12, 12);
			this.lstFilms.Size = new System.Drawing.Size(360, 260);
			this.Controls.Add(this.lstFilms);
			AddButton("btnPlay", "播放", 216, 280, btnPlay_Click);
			AddButton("btnDelete", "删除", 297, 280, btnDelete_Click);
			this.ClientSize = new System.Drawing.Size(384, 315);
			this.Text = "电影管理";
			ShowFilms(film == null ? null : film.FileName);
		}

		private void ShowFilms(string selected)
		{
			this.lstFilms.Items.Clear();
			foreach (t_FilmsRow row in PlayManager.Current.Films.Items)
			{
				int index = this.lstFilms.Items.Add(new Film(row));
				// The match is by file name, so the given Film need not be the object held in the
				// list. If rows share a name, the last one ends up selected.
				if (row.FileName == selected)
				{
					this.lstFilms.SelectedIndex = index;
				}
			}
		}

		private void btnPlay_Click(object sender, EventArgs e)
		{
			Film film = this.lstFilms.SelectedItem as Film;
			if (film != null)
			{
				// 播放时主窗口让开，关闭对话框时也不再带回来
				this.isActiveOnClose = false;
				if (MainWindow != null)
				{
					MainWindow.Close();
				}
				PlayManager.Current.Play(film);
				Close();
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			Film film = this.lstFilms.SelectedItem as Film;
			if (film != null)
			{
				// The row is deleted and saved before the redraw, so the rebuilt list, read from
				// the data, no longer holds the film.
				film.Row.Delete();
				PlayManager.Current.Save();
				ShowFilms(null);
			}
		}
	}
}
