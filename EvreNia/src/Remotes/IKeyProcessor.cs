using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace EvreNia.Remotes {
    /// <summary>
    /// 按键处理器接口
    /// </summary>
    public interface IKeyProcessor {
        /// <summary>
        /// 项的ID
        /// </summary>
        int ItemId { get; }
        /// <summary>
        /// 程的序名称
        /// </summary>
        string ProgramName { get; set; }
        /// <summary>
        /// 程序
        /// </summary>
        IProgram Program { get; }
        /// <summary>
        /// 程序信息
        /// </summary>
        string ProgramCaption { get; }
        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 遥控按键
        /// </summary>
        string RemoteKey { get; set; }
        /// <summary>
        /// CRTL键值
        /// </summary>
        bool IsCtrl { get; set; }
        /// <summary>
        /// SHIFT键
        /// </summary>
        bool IsShift { get; set; }
        /// <summary>
        /// ALT键
        /// </summary>
        bool IsAlt { get; set; }
        /// <summary>
        /// 特殊按键
        /// </summary>
        Keys SpecialKey { get; set; }
        /// <summary>
        /// 组合键
        /// </summary>
        string CombinationKey { get; set; }
        /// <summary>
        /// 处理按键
        /// </summary>
        void Process(bool isKey);

        /// <summary>
        /// This overload takes a window handle (hwnd) in place of the isKey flag, and both
        /// overloads share the name Process.
        /// </summary>
        void Process(IntPtr hwnd);

        /// <summary>
        /// ItemId has no setter, so a processor keeps its id across Save. Only the other properties
        /// can be changed through this interface.
        /// </summary>
        void Save();
    }
}
