using System.Data;
using EvreNia.Commons;

namespace EvreNia.Remotes.DataSet {
    /// <summary>
    /// 遥控按键：接收器的原始键码对应的 RemoteKey 名称
    /// </summary>
    public class t_RemoteKeysDataTable : TypedTable<t_RemoteKeysRow> {
        public t_RemoteKeysDataTable() : base("t_RemoteKeys") {
            PrimaryKey = new[] { Columns.Add("RemoteKey") };
            Columns.Add("Key");
        }

        public t_RemoteKeysRow FindByRemoteKey(string remoteKey) {
            return FindByKey(remoteKey);
        }

        public t_RemoteKeysRow Addt_RemoteKeysRow(string remoteKey, string key) {
            return AddRow(remoteKey, key);
        }
    }

    public class t_RemoteKeysRow : DataRow {
        public t_RemoteKeysRow(DataRowBuilder builder) : base(builder) { }
        public string Key {
            get { return (string)this["Key"]; }
            set { this["Key"] = value; }
        }
    }

    /// <summary>
    /// 外部程序
    /// </summary>
    public class t_ProgramsDataTable : TypedTable<t_ProgramsRow> {
        public t_ProgramsDataTable() : base("t_Programs") {
            PrimaryKey = new[] { Columns.Add("Name") };
            Columns.Add("Caption");
            Columns.Add("Path");
            Columns.Add("IsSystem", typeof(bool)).DefaultValue = false;
            Columns.Add("IsKey", typeof(bool)).DefaultValue = false;
        }

        public t_ProgramsRow FindByName(string name) {
            return FindByKey(name);
        }
    }

    public class t_ProgramsRow : DataRow {
        public t_ProgramsRow(DataRowBuilder builder) : base(builder) { }
    }

    /// <summary>
    /// 程序的按键处理项：遥控按键对应发给程序的键
    /// </summary>
    public class t_Program_KeysDataTable : TypedTable<t_Program_KeysRow> {
        public t_Program_KeysDataTable() : base("t_Program_Keys") {
            DataColumn id = Columns.Add("ItemId", typeof(int));
            id.AutoIncrement = true;
            id.AutoIncrementSeed = 1;
            PrimaryKey = new[] { id };
            Columns.Add("ProgramName");
            Columns.Add("Name");
            Columns.Add("RemoteKey");
            Columns.Add("IsCtrl", typeof(bool)).DefaultValue = false;
            Columns.Add("IsShift", typeof(bool)).DefaultValue = false;
            Columns.Add("IsAlt", typeof(bool)).DefaultValue = false;
            Columns.Add("SpecialKey", typeof(int)).DefaultValue = 0;
            Columns.Add("CombinationKey");
        }

        public t_Program_KeysRow FindByItemId(int itemId) {
            return FindByKey(itemId);
        }
    }

    public class t_Program_KeysRow : DataRow {
        public t_Program_KeysRow(DataRowBuilder builder) : base(builder) { }
        public int ItemId { get { return (int)this["ItemId"]; } }
    }
}
