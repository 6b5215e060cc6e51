using System.Windows.Controls;

namespace TelleDex.Shell
{
    /// <summary>
    /// 页面和导航栏的根：包含其中的 XAML
    /// </summary>
    public class xamShowcase_Root : ContentControl
    {
    }
}
