// Stand-in for the IR receiver, a device this machine lacks: it hands the raw codes that
// arrive as lines of a file or named pipe (tail -f style) to the remote handler.
using System;
using System.IO;
using System.Threading;

namespace RemoteReceiver {
    public class Receiver {
        private readonly string source;
        private volatile bool running;

        /// <param name="source">the file or pipe whose lines are the raw codes</param>
        public Receiver(string source) {
            this.source = source;
        }

        /// <summary>
        /// Raised on the receiver's thread with each raw code.
        /// </summary>
        public event Action<string> OnData;

        /// <summary>
        /// Starts reading the codes written from now on.
        /// </summary>
        public void Start() {
            FileStream stream = new FileStream(source, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
            if (stream.CanSeek) {
                stream.Seek(0, SeekOrigin.End);
            }
            running = true;
            Thread thread = new Thread(() => Receive(new StreamReader(stream)));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Close() {
            running = false;
        }

        private void Receive(StreamReader reader) {
            using (reader) {
                while (running) {
                    string line = reader.ReadLine();
                    if (line == null) {
                        Thread.Sleep(50);
                    }
                    else if (line.Length > 0 && OnData != null) {
                        OnData(line.Trim());
                    }
                }
            }
        }
    }
}
