using System.Collections.Generic;
using EvreNia.Remotes;
using System.Windows.Forms;
using System.Diagnostics;

namespace EvreNia.Remotes {
    /// <summary>
    /// 遥控器数据处理器
    /// </summary>
    public interface IRemoteHandler {
        event RemoteDataHadnler OnRemoteData;
        /// <summary>
        /// Uses the same delegate type as IMainWindow.OnRemoteKey, so one handler method can
        /// subscribe to both.
        /// </summary>
        event RemoteKeyHadnler OnRemoteKey;

        /// <summary>
        /// Table holds remote keys, Programs the programs, and ProgramKeys rows that pair a program
        /// with its keys.
        /// </summary>
        DataSet.t_RemoteKeysDataTable Table { get; }
        DataSet.t_ProgramsDataTable Programs { get; }
        DataSet.t_Program_KeysDataTable ProgramKeys { get; }

        bool IsUseRemote { get; }

        /// <summary>
        /// 处理遥控按键
        /// </summary>
        bool HandleRemoteKey(RemoteKey key);

        /// <summary>
        /// Maps a remote key string to a RemoteKey value. GetKey reads the mapping back by the same
        /// string, and Delete removes it.
        /// </summary>
        void Add(string remoteKey, RemoteKey keyBord);
        /// <summary>
        /// 删除遥控按键
        /// </summary>
        void Delete(string remoteKey);
        /// <summary>
        /// 得到键值
        /// </summary>
        RemoteKey GetKey(string remoteKey);
        /// <summary>
        /// 删除程序
        /// </summary>
        void DeleteProgram(string programName);
        /// <summary>
        /// 删除处理项
        /// </summary>
        void DeleteKeyProcessor(IKeyProcessor keyProcessor);
        /// <summary>
        /// 得到指定程序的按键处理集合
        /// </summary>
        List<IKeyProcessor> GetKeyProcessors(string programName);
        /// <summary>
        /// 遥控按键处理集合
        /// </summary>
        Dictionary<string, IKeyProcessor> GetRemoteKeyProcessors(string programName);
        IProgram GetProgram(string programName);
        IProgram GetNewProgram();
        /// <summary>
        /// This shares its name with the overload taking a program name, but it takes an item id
        /// and returns a single processor, not a list.
        /// </summary>
        IKeyProcessor GetKeyProcessors(int itemId);
        IKeyProcessor GetNewProcessors();
        /// <summary>
        /// 保存设置
        /// </summary>
        void Save();
        /// <summary>
        /// 开始处理
        /// </summary>
        void Start();
        /// <summary>
        /// 退出
        /// </summary>
        void Close();
    }


    /// <summary>
    /// 遥控器按键
    /// </summary>
    public enum RemoteKey {
        /// <summary>
        /// None comes first, so it has the value 0 and is what a default or unset RemoteKey holds.
        /// Members are numbered by position, so inserting or reordering shifts every later value;
        /// add new keys at the end. D0 to D9 run consecutively, so D0 + 7 equals D7. P1 follows D9
        /// directly, so P1 equals D9 + 1.
        /// </summary>
        None,

        /// <summary>
        /// Back (Backspace)
        /// </summary>
        Back,

        /// <summary>
        /// 蓝按键
        /// </summary>
        Blue,

        /// <summary>
        /// 计算器
        /// </summary>
        Calculator,

        /// <summary>
        /// Channel -
        /// </summary>
        ChannelDown,

        /// <summary>
        /// Channel +
        /// </summary>
        ChannelUp,

        /// <summary>
        /// 全屏
        /// </summary>
        FullScreen,

        /// <summary>
        /// PageDown
        /// </summary>
        PgDn,

        /// <summary>
        /// PageUp
        /// </summary>
        PgUp,

        /// <summary>
        /// TV2/Radio键
        /// </summary>
        Switch,

        /// <summary>
        /// 音轨
        /// </summary>
        Track,

        /// <summary>
        /// 清除
        /// </summary>
        Clear,

        /// <summary>
        /// 光标下
        /// </summary>
        Down,

        /// <summary>
        /// DVD
        /// </summary>
        DVD,

        /// <summary>
        /// 回车
        /// </summary>
        Enter,

        /// <summary>
        /// Exit
        /// </summary>
        Exit,

        /// <summary>
        /// 快进
        /// </summary>
        FastForward,

        /// <summary>
        /// 萤火虫
        /// </summary>
        Firefly,

        /// <summary>
        /// 向前
        /// </summary>
        Forward,

        /// <summary>
        /// 绿色按键
        /// </summary>
        Green,

        /// <summary>
        /// 向导
        /// </summary>
        Guide,

        /// <summary>
        /// 帮助
        /// </summary>
        Help,

        /// <summary>
        /// Home
        /// </summary>
        Home,

        /// <summary>
        /// 信息
        /// </summary>
        Info,

        /// <summary>
        /// 上一个
        /// </summary>
        Last,

        /// <summary>
        /// 光标左
        /// </summary>
        Left,

        /// <summary>
        /// 邮件
        /// </summary>
        Mail,

        /// <summary>
        /// 最大化
        /// </summary>
        Maximize,

        /// <summary>
        /// 菜单
        /// </summary>
        Menu,

        /// <summary>
        /// 鼠标
        /// </summary>
        Mouse,

        /// <summary>
        /// 音乐
        /// </summary>
        Music,

        /// <summary>
        /// 静音
        /// </summary>
        Mute,

        /// <summary>
        /// Ok
        /// </summary>
        Ok,

        /// <summary>
        /// 选项
        /// </summary>
        Option,

        /// <summary>
        /// 暂停
        /// </summary>
        Pause,

        /// <summary>
        /// 图片
        /// </summary>
        Photos,

        /// <summary>
        /// 播放
        /// </summary>
        Play,

        /// <summary>
        /// 播放/暂停
        /// </summary>
        PlayPause,

        /// <summary>
        /// 电源
        /// </summary>
        Power,

        /// <summary>
        /// 录制
        /// </summary>
        Record,

        /// <summary>
        /// 红按键
        /// </summary>
        Red,

        /// <summary>
        /// 快退
        /// </summary>
        Rewind,

        /// <summary>
        /// 光标右
        /// </summary>
        Right,

        /// <summary>
        /// 搜索
        /// </summary>
        Search,

        /// <summary>
        /// #
        /// </summary>
        Sharp,

        /// <summary>
        /// Skip/chapter
        /// </summary>
        SkipBackward,

        /// <summary>
        /// Skip/chapter
        /// </summary>
        SkipForward,

        /// <summary>
        /// *
        /// </summary>
        Star,

        /// <summary>
        /// 停止
        /// </summary>
        Stop,

        /// <summary>
        /// Teletext
        /// </summary>
        Teletext,

        /// <summary>
        /// TV
        /// </summary>
        TV,

        /// <summary>
        /// 光标上
        /// </summary>
        Up,

        /// <summary>
        /// 视频
        /// </summary>
        Video,

        /// <summary>
        /// 音量-
        /// </summary>
        VolumeDown,

        /// <summary>
        /// 音量+
        /// </summary>
        VolumeUp,

        /// <summary>
        /// Windows键
        /// </summary>
        Windows,

        /// <summary>
        /// 黄按键
        /// </summary>
        Yellow,

        /// <summary>
        /// 关闭
        /// </summary>
        Close,

        /// <summary>
        /// 打开
        /// </summary>
        Open,

        /// <summary>
        /// 鼠标左键
        /// </summary>
        MosueLButton,

        /// <summary>
        /// 鼠标右键
        /// </summary>
        MosueRButton,

        /// <summary>
        /// 鼠标上
        /// </summary>
        MosueUp,

        /// <summary> 
        /// 鼠标下
        /// </summary>
        MosueDown,

        /// <summary>
        /// 鼠标左
        /// </summary>
        MosueLeft,

        /// <summary>
        /// 鼠标右
        /// </summary>
        MosueRight,

        /// <summary>
        /// 制表
        /// </summary>
        Tab,

        /// <summary>
        /// 退出
        /// </summary>
        Esc,

        /// <summary>
        /// 空格
        /// </summary>
        Space,

        /// <summary>
        /// 数字
        /// </summary>
        D0, D1, D2, D3, D4, D5, D6, D7, D8, D9,

        /// <summary>
        /// 指针位置
        /// </summary>
        P1, P2, P3, P4, P5, P6, P7, P8,

        /// <summary>
        /// 查找、频道增加、频道列表、取消、上一个、增加、下一个、编辑
        /// </summary>
        Finds, ChannelAdd, ChannelList, Cancel, Previous, Add, Next, Edit
    }
}
