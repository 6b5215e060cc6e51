using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EvreNia.Commons;
using EvreNia.Plays;
using EvreNia.Processes;

namespace EvreNia.MediaPlays {
    /// <summary>
    /// 播放列表存在一个数据文件里；播放器程序由设置给出，参数名为播放器的名称
    /// （FooBar、KwMusic、Mce、MediaPlayer、Flash）。
    /// </summary>
    public class PlayManager : IPlayManager {
        private static readonly string[] players = { "FooBar", "KwMusic", "Mce", "MediaPlayer" };
        private readonly System.Data.DataSet data = new System.Data.DataSet("PlayLists");
        private readonly DataTable lists;
        private readonly string fileName;
        private string player;

        public PlayManager(string fileName) {
            this.fileName = fileName;
            lists = data.Tables.Add("t_PlayLists");
            lists.Columns.Add("Name");
            lists.Columns.Add("ListType");
            lists.Columns.Add("Files");
            DataFile.Read(data, fileName);
        }

        public static IPlayManager Current { get; set; }

        public List<PlayList> Search(ListEnum listType) {
            List<PlayList> result = new List<PlayList>();
            foreach (DataRow row in lists.Rows) {
                if ((string)row["ListType"] == listType.ToString()) {
                    PlayList list = new PlayList(listType) { Row = row, Name = (string)row["Name"] };
                    list.Files.AddRange(((string)row["Files"]).Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
                    result.Add(list);
                }
            }
            return result;
        }

        public PlayList New(ListEnum list) {
            return new PlayList(list);
        }

        public void Save(PlayList current) {
            if (current.Row == null) {
                current.Row = lists.Rows.Add();
            }
            current.Row["Name"] = current.Name;
            current.Row["ListType"] = current.ListType.ToString();
            current.Row["Files"] = string.Join("\n", current.Files);
            DataFile.Save(data, fileName);
        }

        public void Delete(PlayList current) {
            if (current.Row != null) {
                current.Row.Delete();
                current.Row = null;
                DataFile.Save(data, fileName);
            }
        }

        /// <summary>
        /// 选用并启动播放器；"Mce" 在 Win7 上是媒体中心，之前的系统上是 MediaPlayer。
        /// 播放器程序没有设置或不存在时返回 false。
        /// </summary>
        public bool Setup(string typeName) {
            string program = Program(typeName);
            if (!StartProgram(program)) {
                return false;
            }
            player = program;
            return true;
        }

        /// <summary>
        /// 用选用的播放器（没有时用 Mce）播放列表中的文件
        /// </summary>
        public void Play(PlayList current) {
            StartPlayer(string.Join(" ", current.Files.Select(file => "\"" + file + "\"")));
        }

        public bool PlayFlash() {
            return StartProgram(Program("Flash"));
        }

        public void PlayCD() {
            StartPlayer(EvreNia.Plays.PlayManager.CDDrive);
        }

        /// <summary>
        /// 关闭所有正在运行的音乐播放程序
        /// </summary>
        public void Close() {
            foreach (string name in players) {
                string program = SetupHandler.Current.GetParameter(name);
                if (program.Length > 0) {
                    ProcessHandler.CloseProcess(Path.GetFileName(program));
                }
            }
        }

        private static string Program(string typeName) {
            if (typeName == "Mce" && !OperatingSystem.IsWin7) {
                typeName = "MediaPlayer";
            }
            return SetupHandler.Current.GetParameter(typeName);
        }

        private static bool StartProgram(string program) {
            if (!File.Exists(program)) {
                return false;
            }
            ProcessHandler.StartProess(program);
            return true;
        }

        private void StartPlayer(string arguments) {
            ProcessHandler.StartProess(player ?? Program("Mce"), arguments);
        }
    }
}
