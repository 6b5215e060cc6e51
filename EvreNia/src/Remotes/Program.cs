using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AspxWork.KeybordHelper;
using EvreNia.Processes;
using EvreNia.Remotes.DataSet;

namespace EvreNia.Remotes {
    /// <summary>
    /// 遥控器数据表里的一行：程序或按键处理项
    /// </summary>
    internal abstract class RemoteItem {
        protected readonly RemoteHandler handler;
        protected readonly DataRow row;

        protected RemoteItem(RemoteHandler handler, DataRow row) {
            this.handler = handler;
            this.row = row;
        }

        protected string Text(string column) {
            return row[column] as string ?? string.Empty;
        }

        protected bool Flag(string column) {
            return row[column] is bool && (bool)row[column];
        }

        /// <summary>
        /// 新的行加入表中，然后保存数据文件
        /// </summary>
        public void Save() {
            if (row.RowState == DataRowState.Detached) {
                row.Table.Rows.Add(row);
            }
            handler.Save();
        }
    }

    internal class Program : RemoteItem, IProgram {
        public Program(RemoteHandler handler, t_ProgramsRow row) : base(handler, row) { }

        public string Name { get { return Text("Name"); } set { row["Name"] = value; } }
        public string Caption { get { return Text("Caption"); } set { row["Caption"] = value; } }
        public string Path { get { return Text("Path"); } set { row["Path"] = value; } }
        public bool IsSystem { get { return Flag("IsSystem"); } set { row["IsSystem"] = value; } }
        public bool IsKey { get { return Flag("IsKey"); } set { row["IsKey"] = value; } }

        public string ExeFileName {
            get { return System.IO.Path.GetFileName(Path); }
        }

        /// <summary>
        /// 删除程序和它的按键处理项
        /// </summary>
        public void Delete() {
            foreach (IKeyProcessor processor in handler.GetKeyProcessors(Name)) {
                handler.DeleteKeyProcessor(processor);
            }
            if (row.RowState != DataRowState.Detached) {
                row.Delete();
            }
            handler.Save();
        }

        public Process WinProcess {
            get { return System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(ExeFileName)).FirstOrDefault(); }
        }

        public bool IsRun {
            get { return WinProcess != null; }
        }

        /// <summary>
        /// 程序的主窗口是前台窗口
        /// </summary>
        public bool IsActive {
            get {
                Process process = WinProcess;
                return process != null && process.MainWindowHandle == ProcessHandler.GetFocus();
            }
        }

        public Dictionary<string, IKeyProcessor> RemoteKeyProcessors {
            get { return handler.GetRemoteKeyProcessors(Name); }
        }

        /// <summary>
        /// 由 RemoteKey 字符串与按键名称相同的处理项处理，没有时返回 false
        /// </summary>
        public bool Process(RemoteKey remoteKey) {
            IKeyProcessor processor;
            if (!RemoteKeyProcessors.TryGetValue(remoteKey.ToString(), out processor)) {
                return false;
            }
            processor.Process(IsKey);
            return true;
        }

        public void Start() {
            ProcessHandler.StartProess(Path);
        }
    }

    internal class KeyProcessor : RemoteItem, IKeyProcessor {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;

        public KeyProcessor(RemoteHandler handler, t_Program_KeysRow row) : base(handler, row) { }

        public int ItemId { get { return (int)row["ItemId"]; } }
        public string ProgramName { get { return Text("ProgramName"); } set { row["ProgramName"] = value; } }
        public string Name { get { return Text("Name"); } set { row["Name"] = value; } }
        public string RemoteKey { get { return Text("RemoteKey"); } set { row["RemoteKey"] = value; } }
        public bool IsCtrl { get { return Flag("IsCtrl"); } set { row["IsCtrl"] = value; } }
        public bool IsShift { get { return Flag("IsShift"); } set { row["IsShift"] = value; } }
        public bool IsAlt { get { return Flag("IsAlt"); } set { row["IsAlt"] = value; } }
        public Keys SpecialKey { get { return (Keys)(int)row["SpecialKey"]; } set { row["SpecialKey"] = (int)value; } }
        public string CombinationKey { get { return Text("CombinationKey"); } set { row["CombinationKey"] = value; } }

        public IProgram Program {
            get { return handler.GetProgram(ProgramName); }
        }

        public string ProgramCaption {
            get { return Program == null ? string.Empty : Program.Caption; }
        }

        /// <summary>
        /// 发出的键：特殊按键，没有时为组合键的键名（如 "P"）
        /// </summary>
        private Keys Key {
            get {
                Keys key;
                return SpecialKey != Keys.None || !Enum.TryParse(CombinationKey, true, out key) ? SpecialKey : key;
            }
        }

        /// <summary>
        /// isKey 时用键盘按下 Ctrl/Shift/Alt 和键，否则把键发给程序的主窗口
        /// </summary>
        public void Process(bool isKey) {
            if (!isKey) {
                Process(Program.WinProcess.MainWindowHandle);
                return;
            }
            Keys[] modifiers = new[] { IsCtrl ? Keys.ControlKey : Keys.None, IsShift ? Keys.ShiftKey : Keys.None, IsAlt ? Keys.Menu : Keys.None }
                .Where(modifier => modifier != Keys.None).ToArray();
            Array.ForEach(modifiers, KeybordMethods.KeyDown);
            KeybordMethods.KeyPress(Key);
            Array.ForEach(modifiers, KeybordMethods.KeyUp);
        }

        public void Process(IntPtr hwnd) {
            PostMessage(hwnd, WM_KEYDOWN, (IntPtr)Key, IntPtr.Zero);
            PostMessage(hwnd, WM_KEYUP, (IntPtr)Key, IntPtr.Zero);
        }

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
