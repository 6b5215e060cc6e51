// Stand-in for the Windows programs that the media centre starts (film and music players,
// nircmd): it plays nothing and touches no power setting, it only appends what it was asked,
// one line a start, to StandIn.log beside itself.
using System;
using System.IO;

namespace StandIn {
    internal static class Program {
        private static void Main(string[] args) {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandIn.log"), string.Join(" ", args) + Environment.NewLine);
        }
    }
}
