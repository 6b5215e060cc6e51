using System.Collections.Generic;
using System.Diagnostics;

namespace EvreNia.Remotes {
    public interface IProgram {
        /// <summary>
        /// 程序名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 程序消息
        /// </summary>
        string Caption { get; set; }
        /// <summary>
        /// 路径
        /// </summary>
        string Path { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        string ExeFileName { get; }
        /// <summary>
        /// 是否系统程序
        /// </summary>
        bool IsSystem { get; set; }
        /// <summary>
        /// 是使用键盘
        /// </summary>
        bool IsKey { get; set; }
        /// <summary>
        /// 删除程序
        /// </summary>
        void Delete();
        /// <summary>
        /// 保存程序
        /// </summary>
        void Save();
        /// <summary>
        /// 当前进程
        /// </summary>
        Process WinProcess { get; }
        /// <summary>
        /// 是否在运行
        /// </summary>
        bool IsRun { get; }
        /// <summary>
        /// 是不是激活
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Keyed by remote-key strings, which match IKeyProcessor.RemoteKey, also a string and not
        /// the RemoteKey enum.
        /// </summary>
        Dictionary<string, IKeyProcessor> RemoteKeyProcessors { get; }
        /// <summary>
        /// Unlike the dictionary above, this takes the RemoteKey enum value. Converting between the
        /// two depends on the string and enum names agreeing.
        /// </summary>
        bool Process(RemoteKey remoteKey);
        void Start();
    }
}
