using System;
using EvreNia.Commons;
using EvreNia.Plays.DataSet;

namespace EvreNia.Plays {
    /// <summary>
    /// 设置：影片扩展名、参数和路径，存在一个数据文件里
    /// </summary>
    public class SetupHandler : ISetupHandler {
        private readonly System.Data.DataSet data = new System.Data.DataSet("Setup");
        private readonly string fileName;

        public SetupHandler(string fileName) {
            this.fileName = fileName;
            Extensions = new t_ExtensionsDataTable();
            Setups = new t_SetupsDataTable();
            Paths = new t_PathsDataTable();
            data.Tables.AddRange(new System.Data.DataTable[] { Extensions, Setups, Paths });
            Read();
        }

        public static ISetupHandler Current { get; set; }

        public t_ExtensionsDataTable Extensions { get; private set; }
        public t_SetupsDataTable Setups { get; private set; }
        public t_PathsDataTable Paths { get; private set; }

        public string GetParameter(string parameterName) {
            t_SetupsRow row = Setups.FindByName(parameterName);
            return row == null ? string.Empty : row.Value;
        }

        public void SetParameter(string parameterName, object value) {
            t_SetupsRow row = Setups.FindByName(parameterName) ?? Setups.Addt_SetupsRow(parameterName, null);
            row.Value = Convert.ToString(value);
        }

        public void Read() {
            DataFile.Read(data, fileName);
        }

        public void Save() {
            DataFile.Save(data, fileName);
        }
    }
}
