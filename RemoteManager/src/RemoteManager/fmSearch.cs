/*
 * Scans for films through PlayManager.Current, then saves the data and shows the new film count.
 * It scans the drive chosen or typed in the combo box, or all drives when the box is empty. The
 * combo offers the keys of Drivers, but typed text, such as any folder path, is passed on as it
 * stands.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvreNia.Plays;

namespace RemoteManager
{
	/// <summary>
	/// 搜索影片：搜索选择的驱动器，没有选择时搜索全部驱动器
	/// </summary>
	public class fmSearch : fmBase
	{
		private ComboBox cboDriver = new ComboBox();
		private Label lblCount = new Label();

		public fmSearch()
		{
			this.cboDriver.Name = "cboDriver";
			this.cboDriver.Location = new System.Drawing.Point(12, 12);
			this.cboDriver.Width = 260;
			this.cboDriver.Items.AddRange(PlayManager.Current.Drivers.Keys.ToArray());
			this.lblCount.Name = "lblCount";
			this.lblCount.Location = new System.Drawing.Point(12, 45);
			this.lblCount.AutoSize = true;
			this.Controls.Add(this.cboDriver);
			this.Controls.Add(this.lblCount);
			AddButton("btnSearch", "搜索", 197, 75, btnSearch_Click);
			this.ClientSize = new System.Drawing.Size(284, 110);
			this.Text = "搜索影片";
			ShowCount();
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Empty text, rather than an unselected item, chooses the scan of all drives.
			if (this.cboDriver.Text.Length == 0)
			{
				PlayManager.Current.Search();
			}
			else
			{
				PlayManager.Current.SearchInDrive(this.cboDriver.Text);
			}
			// The data is saved right after the scan, so the count below and the file agree.
			PlayManager.Current.Save();
			ShowCount();
			this.Cursor = Cursors.Default;
		}

		private void ShowCount()
		{
			this.lblCount.Text = string.Format("共有 {0} 部电影", PlayManager.Current.FilmCount);
		}
	}
}
