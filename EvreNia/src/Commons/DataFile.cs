using System;
using System.IO;

namespace EvreNia.Commons {
    /// <summary>
    /// 数据文件：数据集以 XML 存在程序旁边的文件里。
    /// </summary>
    public static class DataFile {
        /// <summary>
        /// 程序目录下的文件
        /// </summary>
        public static string BesideProgram(string name) {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// 读取数据，文件不存在时各表为空
        /// </summary>
        public static void Read(System.Data.DataSet data, string fileName) {
            data.Clear();
            if (File.Exists(fileName)) {
                data.ReadXml(fileName);
            }
            data.AcceptChanges();
        }

        public static void Save(System.Data.DataSet data, string fileName) {
            data.AcceptChanges();
            data.WriteXml(fileName);
        }
    }
}
