using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace EvreNia.Processes {
    /// <summary>
    /// 进程和窗口
    /// </summary>
    public static class ProcessHandler {
        public static Process StartProess(string app) {
            return Process.Start(app);
        }

        public static Process StartProess(string app, string arguments) {
            return Process.Start(app, arguments);
        }

        /// <summary>
        /// 结束该程序（如 "ehshell.exe"）所有正在运行的进程
        /// </summary>
        public static void CloseProcess(string name) {
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(name))) {
                process.Kill();
                process.WaitForExit();
            }
        }

        public static void SetForeground(IntPtr handle) {
            SetForegroundWindow(handle);
        }

        /// <summary>
        /// 当前的前台窗口
        /// </summary>
        public static IntPtr GetFocus() {
            return GetForegroundWindow();
        }

        public static void ActiveWindow(IntPtr handle) {
            SetActiveWindow(handle);
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);
    }
}
