/*
 * Focusable content control that shows a shortcut's name and takes keyboard focus on a left click.
 * All other mouse and key handling is left to its page.
 */
using System.Windows.Controls;
using System.Windows.Input;
using EvreNia.Navigations;

namespace TelleDex.Deskop
{
    /// <summary>
    /// 显示快捷方式名称的项：点击时取得键盘焦点，鼠标和回车键事件留给页面处理
    /// </summary>
    public class ShortCutButton : ContentControl
    {
        private ShortCut shortCut;

        public ShortCutButton()
        {
            Focusable = true;
        }

        public ShortCut ShortCut
        {
            get { return shortCut; }
            set
            {
                shortCut = value;
                // Setting a null shortcut clears the shown text.
                Content = value == null ? null : value.Name;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Focus();
        }
    }
}
