using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvreNia.Processes;

namespace EvreNia.Navigations {
    /// <summary>
    /// 快捷方式：一个文件，执行时由系统打开它
    /// </summary>
    public class ShortCut {
        public ShortCut(string target) {
            Target = target;
        }

        public string Target { get; private set; }

        public string Name {
            get { return Path.GetFileNameWithoutExtension(Target); }
        }

        public void Execute() {
            ProcessHandler.StartProess(Target);
        }
    }

    public static class ShortCutHandler {
        /// <summary>
        /// 文件夹里的快捷方式，文件夹不存在时为空
        /// </summary>
        public static List<ShortCut> Read(string path) {
            if (!Directory.Exists(path)) {
                return new List<ShortCut>();
            }
            return Directory.GetFiles(path).OrderBy(file => file).Select(file => new ShortCut(file)).ToList();
        }
    }
}
