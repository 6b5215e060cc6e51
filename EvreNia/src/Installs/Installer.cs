namespace EvreNia.Installs {
    /// <summary>
    /// 安装项（IHandler 用）
    /// </summary>
    public class Installer {
    }
}
