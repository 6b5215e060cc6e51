using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AspxWork.KeybordHelper {
    /// <summary>
    /// 模拟键盘按键
    /// </summary>
    public static class KeybordMethods {
        private const uint KEYEVENTF_KEYUP = 2;

        public static void KeyDown(Keys key) {
            keybd_event((byte)key, 0, 0, UIntPtr.Zero);
        }

        public static void KeyUp(Keys key) {
            keybd_event((byte)key, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }

        /// <summary>
        /// 按下并放开一个键
        /// </summary>
        public static void KeyPress(Keys key) {
            KeyDown(key);
            KeyUp(key);
        }

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
    }
}
