namespace EvreNia.Installs.DataSet {
    /// <summary>
    /// 安装项表（IHandler 用）
    /// </summary>
    public class t_InstallsDataTable : System.Data.DataTable {
    }
}
