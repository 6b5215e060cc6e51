// Does the program's part for RemoteManager, and no more: keeps the settings, film library and
// playlists in the folder given (default: the current folder), then opens the dialog named.
// Usage: RemoteManagerExample.exe fmMain|fmHelp|fmSearch|fmFind|fmFilmList|fmPlayList [folder]
using System;
using System.IO;
using System.Windows.Forms;
using EvreNia.MediaPlays;
using EvreNia.Plays;
using RemoteManager;
using PlayManager = EvreNia.Plays.PlayManager;

namespace RemoteManagerExample
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			string folder = args.Length > 1 ? args[1] : Environment.CurrentDirectory;
			SetupHandler.Current = new SetupHandler(Path.Combine(folder, "Setup.xml"));
			PlayManager.Current = new PlayManager(Path.Combine(folder, "Films.xml"));
			EvreNia.MediaPlays.PlayManager.Current = new EvreNia.MediaPlays.PlayManager(Path.Combine(folder, "PlayLists.xml"));
			switch (args.Length > 0 ? args[0] : "fmMain")
			{
				case "fmHelp": Application.Run(new fmHelp()); break;
				case "fmSearch": Application.Run(new fmSearch()); break;
				case "fmFind": Application.Run(new fmFind()); break;
				case "fmFilmList": Application.Run(new fmFilmList()); break;
				case "fmPlayList": Application.Run(new fmPlayList(ListEnum.Music)); break;
				default: Application.Run(new fmMain()); break;
			}
		}
	}
}
