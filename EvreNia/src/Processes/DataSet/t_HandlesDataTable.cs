namespace EvreNia.Processes.DataSet {
    /// <summary>
    /// 进程的窗口句柄表（IReader 用）
    /// </summary>
    public class t_HandlesDataTable : System.Data.DataTable {
    }
}
