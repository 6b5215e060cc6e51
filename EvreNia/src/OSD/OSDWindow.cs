using System.Windows.Forms;

namespace EvreNia.OSD {
    /// <summary>
    /// 屏幕提示窗口；页面出现时关闭它
    /// </summary>
    public class OSDWindow : Form {
        public static OSDWindow Current { get; set; }
    }
}
