using EvreNia.Commons;
using EvreNia.Plays;

namespace EvreNia.Processes {
    /// <summary>
    /// 用 nircmd 待机、重启、关机。nircmd 的路径由设置 Nircmd 给出，没有时在程序目录下。
    /// </summary>
    public static class NircmdHelper {
        public static void Standby() {
            Run("standby");
        }

        public static void Reboot() {
            Run("exitwin reboot");
        }

        public static void Shutdown() {
            Run("exitwin poweroff");
        }

        private static void Run(string command) {
            string nircmd = SetupHandler.Current.GetParameter("Nircmd");
            ProcessHandler.StartProess(nircmd.Length == 0 ? DataFile.BesideProgram("nircmd.exe") : nircmd, command);
        }
    }
}
