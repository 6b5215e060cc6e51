/*
 * Edits a play list's name and files in the form only. Nothing reaches the list until Save copies
 * the text box and the list items into it, hands it to PlayManager.Current and closes. Delete
 * hands the list to the manager for removal and also closes. The ListEnum constructor first has
 * the manager create a new list of that type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvreNia.MediaPlays;

namespace RemoteManager
{
	/// <summary>
	/// 播放列表：名称和文件，保存或删除
	/// </summary>
	public class fmPlayList : fmBase
	{
		private PlayList playList;
		private TextBox txtName = new TextBox();
		private ListBox lstFiles = new ListBox();
		private OpenFileDialog dlgFile = new OpenFileDialog();

		/// <summary>
		/// 新建该类型的列表
		/// </summary>
		public fmPlayList(ListEnum listType) : this(PlayManager.Current.New(listType))
		{
		}

		public fmPlayList(PlayList playList)
		{
			this.playList = playList;
			this.txtName.Name = "txtName";
			this.txtName.Location = new System.Drawing.Point(12, 12);
			this.txtName.Width = 360;
			this.txtName.Text = playList.Name;
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Location = new System.Drawing.Point(12, 40);
			this.lstFiles.Size = new System.Drawing.Size(360, 200);
			// The list box holds file names as strings, and Save relies on this when it casts the
			// items back.
			this.lstFiles.Items.AddRange(playList.Files.ToArray());
			// All chosen files are appended, including ones already listed.
			this.dlgFile.Multiselect = true;
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lstFiles);
			AddButton("btnAdd", "添加", 54, 250, btnAdd_Click);
			AddButton("btnRemove", "移除", 135, 250, btnRemove_Click);
			AddButton("btnSave", "保存", 216, 250, btnSave_Click);
			AddButton("btnDelete", "删除", 297, 250, btnDelete_Click);
			this.ClientSize = new System.Drawing.Size(384, 285);
			this.Text = "播放列表";
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (this.dlgFile.ShowDialog() == DialogResult.OK)
			{
				this.lstFiles.Items.AddRange(this.dlgFile.FileNames);
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so the click then does nothing.
			if (this.lstFiles.SelectedIndex >= 0)
			{
				this.lstFiles.Items.RemoveAt(this.lstFiles.SelectedIndex);
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			this.playList.Name = this.txtName.Text;
			// The list is cleared and then refilled, so the saved order is the list box order and
			// removed files are dropped.
			this.playList.Files.Clear();
			this.playList.Files.AddRange(this.lstFiles.Items.Cast<string>());
			PlayManager.Current.Save(this.playList);
			Close();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			PlayManager.Current.Delete(this.playList);
			Close();
		}
	}
}
