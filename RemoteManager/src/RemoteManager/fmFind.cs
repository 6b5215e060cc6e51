/*
 * Film search dialog that reports to its caller through the static Command and Filter fields
 * instead of a return value. Each change of the text rereads matching films into the list. Find
 * stores the text in Filter and leaves Command empty. Play starts the selected film and sets
 * Command to Play, and Search sets Command to Search. The constructor resets Command, so the
 * caller must read it after this form closes and before building another. Filter is never reset
 * here and keeps its last value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvreNia.Plays;

namespace RemoteManager
{
	/// <summary>
	/// 查找影片。关闭后 Command 告诉调用者要做什么："Play"（已播放选中的影片）、
	/// "Search"（去搜索影片），为空时按 Filter 显示影片。
	/// </summary>
	public class fmFind : fmBase
	{
		public static string Command = string.Empty;
		public static string Filter = string.Empty;

		private TextBox txtFind = new TextBox();
		private ListBox lstFilms = new ListBox();
		private FilmCollection films = new FilmCollection();

		public fmFind()
		{
			Command = string.Empty;
			this.films.PageSize = 100;
			this.txtFind.Name = "txtFind";
			this.txtFind.Location = new System.Drawing.Point(12, 12);
			this.txtFind.Width = 360;
			this.txtFind.TextChanged += txtFind_TextChanged;
			this.lstFilms.Name = "lstFilms";
			this.lstFilms.Location = new System.Drawing.Point(12, 40);
			this.lstFilms.Size = new System.Drawing.Size(360, 200);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.lstFilms);
			AddButton("btnFind", "查找", 135, 250, btnFind_Click);
			AddButton("btnPlay", "播放", 216, 250, btnPlay_Click);
			AddButton("btnSearch", "搜索", 297, 250, btnSearch_Click);
			this.ClientSize = new System.Drawing.Size(384, 285);
			this.Text = "查找影片";
			// TextChanged does not fire for the initial empty text, so the list is filled once
			// here.
			txtFind_TextChanged(this, EventArgs.Empty);
		}

		private void txtFind_TextChanged(object sender, EventArgs e)
		{
			this.films.Read(this.txtFind.Text);
			this.lstFilms.Items.Clear();
			this.lstFilms.Items.AddRange(this.films.ToArray());
		}

		private void btnFind_Click(object sender, EventArgs e)
		{
			// Command stays empty, which tells the caller to show films by this filter.
			Filter = this.txtFind.Text;
			Close();
		}

		private void btnPlay_Click(object sender, EventArgs e)
		{
			Film film = this.lstFilms.SelectedItem as Film;
			if (film != null)
			{
				PlayManager.Current.Play(film);
				Command = "Play";
				Close();
			}
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			Command = "Search";
			Close();
		}
	}
}
