/*
 * Help dialog that shows fixed text on using the main screen, films, music and the settings, in a
 * padded label that fills the form.
 */
using System.Windows.Forms;

namespace RemoteManager
{
	/// <summary>
	/// 系统帮助
	/// </summary>
	public class fmHelp : fmBase
	{
		public fmHelp()
		{
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding(12);
			label.Text = "主界面：选择电影、DVD、视频、图片、音乐或桌面，按 OK 打开。\r\n\r\n"
				+ "电影：左右键选择影片，OK 或播放键播放，频道 +/- 翻页；查找、增加和管理影片在下方按钮。\r\n\r\n"
				+ "音乐：选择播放列表后按播放键播放，可添加和编辑列表。\r\n\r\n"
				+ "系统参数设置：添加或删除影片的文件类型。";
			this.Controls.Add(label);
			this.ClientSize = new System.Drawing.Size(420, 220);
			this.Text = "系统帮助";
		}
	}
}
