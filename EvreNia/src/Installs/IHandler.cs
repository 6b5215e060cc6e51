/*
 * Exposes the installs table, Installer lookup by name or by index, and reading and saving of
 * install data.
 */
using EvreNia.Installs;

namespace EvreNia.Installs {
    /// <summary>
    /// 安装处理器接口
    /// </summary>
    public interface IHandler {
        DataSet.t_InstallsDataTable Installs { get; }
        Installer this[string name] { get; }
        Installer this[int index] { get; }
        void Read(Installer current);

        void Save();
    }
}
