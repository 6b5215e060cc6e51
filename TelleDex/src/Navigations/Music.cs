/*
 * Closes the current command window, ends any running ehshell.exe and restarts it on its music
 * view.
 */
using System;
using EvreNia.Processes;
using System.IO;

namespace TelleDex.Navigations
{
    public class Music
    {
        public static void Execute()
        {
            Command.Current.Close();
            ProcessHandler.CloseProcess("ehshell.exe");
            // The path is the system folder's parent plus eHome.
            ProcessHandler.StartProess(Directory.GetParent(Environment.SystemDirectory) + @"\eHome\ehshell.exe", "/directmedia:music");
        }
    }
}
