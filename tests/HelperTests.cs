/*
 * Checks the helper classes. ShortCutHandler reads a folder's entries and starts their targets.
 * ProcessHandler ends processes by name. NircmdHelper sends power commands to the program set in
 * the Nircmd parameter.
 */
using System.IO;
using System.Linq;
using EvreNia.Navigations;
using EvreNia.Plays;
using EvreNia.Processes;
using Xunit;

namespace Tests {
    public class HelperTests : Fixture {
        [Fact]
        public void ShortCutsOfAFolderAreReadAndExecuteStartsTheTarget() {
            string desktop = Path.Combine(Folder, "desktop");
            Directory.CreateDirectory(desktop);
            File.Copy(StandIn, Path.Combine(desktop, "Video.exe"));
            MakeFile("desktop/Browser.url");

            var shortCuts = ShortCutHandler.Read(desktop);

            // Names drop their extensions and come back sorted, so Browser precedes Video.
            Assert.Equal(new[] { "Browser", "Video" }, shortCuts.Select(item => item.Name));
            // A missing folder gives an empty list instead of throwing.
            Assert.Empty(ShortCutHandler.Read(Path.Combine(Folder, "missing")));
            shortCuts[1].Execute();
            // Executing Video starts the copied program once, with no arguments.
            Assert.Equal(new[] { "" }, Recorded(1, desktop));
        }

        [Fact]
        public void CloseProcessEndsEveryProcessOfTheProgram() {
            var process = StartLongRunning("ehshell");

            // The ".exe" suffix is passed while the process runs as "ehshell", so the name is
            // matched without it.
            ProcessHandler.CloseProcess("ehshell.exe");

            Assert.True(process.WaitForExit(5000));
        }

        [Fact]
        public void EachPowerCommandReachesNircmdWithItsOwnCommand() {
            SetupHandler.Current.SetParameter("Nircmd", StandIn);

            NircmdHelper.Standby();
            // Waiting for each call count in turn keeps the three launches in order before they
            // are compared.
            Recorded(1);
            NircmdHelper.Reboot();
            Recorded(2);
            NircmdHelper.Shutdown();

            Assert.Equal(new[] { "standby", "exitwin reboot", "exitwin poweroff" }, Recorded(3));
        }
    }
}
