using System.Data;
using EvreNia.Commons;

namespace EvreNia.Plays.DataSet {
    /// <summary>
    /// 影片：以文件名为主键
    /// </summary>
    public class t_FilmsDataTable : TypedTable<t_FilmsRow> {
        public t_FilmsDataTable() : base("t_Films") {
            PrimaryKey = new[] { Columns.Add("FileName") };
            Columns.Add("Name");
            Columns.Add("CategoryId");
            Columns.Add("Icon");
        }

        public t_FilmsRow FindByFileName(string fileName) {
            return FindByKey(fileName);
        }

        public t_FilmsRow Addt_FilmsRow(string fileName, string name, string categoryId, string icon) {
            return AddRow(fileName, name, categoryId, icon);
        }
    }

    public class t_FilmsRow : DataRow {
        public t_FilmsRow(DataRowBuilder builder) : base(builder) { }
        public string FileName { get { return (string)this["FileName"]; } }
        public string Name { get { return (string)this["Name"]; } }
        public string CategoryId { get { return this["CategoryId"] as string ?? string.Empty; } }
        public string Icon { get { return this["Icon"] as string ?? string.Empty; } }
    }

    /// <summary>
    /// 影片类别
    /// </summary>
    public class t_CategorysDataTable : TypedTable<t_CategorysRow> {
        public t_CategorysDataTable() : base("t_Categorys") {
            PrimaryKey = new[] { Columns.Add("CategoryId") };
            Columns.Add("Name");
        }

        public t_CategorysRow FindByCategoryId(string categoryId) {
            return FindByKey(categoryId);
        }

        public t_CategorysRow Addt_CategorysRow(string categoryId, string name) {
            return AddRow(categoryId, name);
        }
    }

    public class t_CategorysRow : DataRow {
        public t_CategorysRow(DataRowBuilder builder) : base(builder) { }
        public string CategoryId { get { return (string)this["CategoryId"]; } }
        public string Name { get { return (string)this["Name"]; } }
    }

    /// <summary>
    /// 影片文件的扩展名
    /// </summary>
    public class t_ExtensionsDataTable : TypedTable<t_ExtensionsRow> {
        public t_ExtensionsDataTable() : base("t_Extensions") {
            PrimaryKey = new[] { Columns.Add("Extension") };
            Columns.Add("Description");
        }

        public t_ExtensionsRow FindByExtension(string extension) {
            return FindByKey(extension);
        }

        public t_ExtensionsRow Addt_ExtensionsRow(string extension, string description) {
            return AddRow(extension, description);
        }
    }

    public class t_ExtensionsRow : DataRow {
        public t_ExtensionsRow(DataRowBuilder builder) : base(builder) { }
        public string Extension { get { return (string)this["Extension"]; } }
    }

    /// <summary>
    /// 设置参数：名称和值
    /// </summary>
    public class t_SetupsDataTable : TypedTable<t_SetupsRow> {
        public t_SetupsDataTable() : base("t_Setups") {
            PrimaryKey = new[] { Columns.Add("Name") };
            Columns.Add("Value");
        }

        public t_SetupsRow FindByName(string name) {
            return FindByKey(name);
        }

        public t_SetupsRow Addt_SetupsRow(string name, string value) {
            return AddRow(name, value);
        }
    }

    public class t_SetupsRow : DataRow {
        public t_SetupsRow(DataRowBuilder builder) : base(builder) { }
        public string Value {
            get { return this["Value"] as string ?? string.Empty; }
            set { this["Value"] = value; }
        }
    }

    /// <summary>
    /// 路径
    /// </summary>
    public class t_PathsDataTable : TypedTable<t_PathsRow> {
        public t_PathsDataTable() : base("t_Paths") {
            PrimaryKey = new[] { Columns.Add("Path") };
        }
    }

    public class t_PathsRow : DataRow {
        public t_PathsRow(DataRowBuilder builder) : base(builder) { }
    }
}
