/*
 * Fixed Chinese text for a general error prompt and its title.
 */
namespace TelleDex.Properties
{
    /// <summary>
    /// 程序的提示文字
    /// </summary>
    internal static class Resources
    {
        internal static string GeneralExceptionPrompt
        {
            get { return "程序运行出错："; }
        }

        internal static string GeneralExceptionTitle
        {
            get { return "错误"; }
        }
    }
}
