/*
 * Computes the byte size of a path: a file gives its own length, and a folder gives the summed
 * lengths of every file in it and in all its subfolders.
 */
using System;
using System.IO;
using System.Linq;

namespace RemoteManager
{
	/// <summary>
	/// 文件夹或文件
	/// </summary>
	public class Folder
	{
		private string path;

		public Folder(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// 总字节数，包括子文件夹里的文件
		/// </summary>
		public long TotalSize
		{
			get
			{
				if (File.Exists(path))
				{
					return new FileInfo(path).Length;
				}
				// An empty folder sums to zero.
				return Directory.GetFiles(path, "*", SearchOption.AllDirectories).Sum(file => new FileInfo(file).Length);
			}
		}
	}
}
