using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EvreNia.Plays;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    /// <summary>
    /// Each test gets its own folder, with settings and film library kept there, as the program
    /// keeps them beside itself; StandIn.exe is the stand-in player.
    /// </summary>
    public abstract class Fixture : IDisposable {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "evrenia-" + Guid.NewGuid().ToString("N"));
        protected static readonly string StandIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandIn.exe");

        protected Fixture() {
            Directory.CreateDirectory(Folder);
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandIn.log"));
            SetupHandler.Current = new SetupHandler(Path.Combine(Folder, "Setup.xml"));
            PlayManager.Current = new PlayManager(Path.Combine(Folder, "Films.xml"));
        }

        protected string MakeFile(string name) {
            string file = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, name);
            return file;
        }

        /// <summary>
        /// The lines that the stand-in (by default the one in the test folder) has recorded,
        /// once it has recorded count of them.
        /// </summary>
        protected static string[] Recorded(int count, string folder = null) {
            string log = Path.Combine(folder ?? AppDomain.CurrentDomain.BaseDirectory, "StandIn.log");
            for (int i = 0; i < 200; i++) {
                if (File.Exists(log) && File.ReadAllLines(log).Length >= count) {
                    return File.ReadAllLines(log);
                }
                Thread.Sleep(50);
            }
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        /// <summary>
        /// A long-running process under the given program name (a copy of sleep).
        /// </summary>
        protected Process StartLongRunning(string name) {
            string program = Path.Combine(Folder, name);
            File.Copy("/bin/sleep", program);
            return Process.Start(program, "30");
        }

        public void Dispose() {
            Directory.Delete(Folder, true);
        }
    }
}
