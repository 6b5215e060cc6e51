/*
 * Exposes a handles table, a Read step, process lookup and checks by class name and title, and
 * IsIme.
 */
using System.Diagnostics;

namespace EvreNia.Processes {
    public interface IReader {
        DataSet.t_HandlesDataTable Handles { get;}

        void Read();

        Process FindProcess(string name, string className, string title);

        bool CheckProcess(Process process, string className, string title);

        bool IsIme();
    }
}
