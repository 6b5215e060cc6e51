using System.Windows.Controls;
using EvreNia.Navigations;

namespace TelleDex.Deskop
{
    /// <summary>
    /// 显示快捷方式名称的按钮
    /// </summary>
    public class ShortCutButton : Button
    {
        private ShortCut shortCut;

        public ShortCut ShortCut
        {
            get { return shortCut; }
            set
            {
                shortCut = value;
                Content = value == null ? null : value.Name;
            }
        }
    }
}
