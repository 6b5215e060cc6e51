/*
 * Declares the main window: a remote key event, activation and close state, closing, exiting and
 * remote key handling.
 */
using EvreNia.Remotes;

namespace EvreNia.Processes {
    public interface IMainWindow {
        event RemoteKeyHadnler OnRemoteKey;

        bool IsActive { get; }

        bool IsShowClose { get; set; }

        void Active();
        void Close();
        void Exit();
        bool OnHotKey(RemoteKey key);

        void HandleRemoteKey(RemoteKey key);
    }
}
