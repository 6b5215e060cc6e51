namespace EvreNia.Remotes {
    public class RemoteHandler {
        public RemoteHandler() { }
        private static IRemoteHandler handle;
        public static IRemoteHandler Current {
            // Holds one process-wide IRemoteHandler shared by every caller. Current stays null
            // until something assigns it.
            get { return handle; }
            set { handle = value; }
        }
    }
}
