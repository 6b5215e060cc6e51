/*
 * Settings dialog that hosts a FileType control filling the form and takes its client size from
 * that control.
 */
using System.Windows.Forms;

namespace RemoteManager
{
	/// <summary>
	/// 系统参数设置：影片文件类型
	/// </summary>
	public class fmMain : fmBase
	{
		public fmMain()
		{
			FileType fileType = new FileType();
			fileType.Name = "fileType";
			fileType.Dock = DockStyle.Fill;
			this.Controls.Add(fileType);
			this.ClientSize = fileType.Size;
			this.Text = "系统参数设置";
		}
	}
}
