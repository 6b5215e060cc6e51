/*
 * Copies a file, or the top-level entries of a folder, by writing their paths to a temporary
 * argument file and starting an external tool from a subfolder of the executable's directory. A
 * FileSystemWatcher must be assigned through Watcher before Copy runs, because Copy sets the
 * watcher's path and filters. Copy builds Folder objects for the source and target and checks free
 * space through Device. OnCopyEnd is then raised when the target's total size equals the source's,
 * either from the watcher handlers or directly for an empty folder. The finished flag, read under
 * lock(this), keeps the event from being raised twice for one copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;

namespace RemoteManager
{
	public class CopyHandler
	{
		/// <summary>
		/// Path of the temporary list file handed to the tool; it is regenerated on every Copy.
		/// </summary>
		private string argumentFile;
		/// <summary>
		/// Set only by WriteDirectoryList, so it is read only when isCreate is true.
		/// </summary>
		private int itemCount;
		private string targetPath;
		private Folder copyFolder;
		private Folder targetFolder;
		public EventHandler OnCopyEnd;
		private FileSystemWatcher watcher;
		private bool finished;
		#region 属性
        /// <summary>
        /// Name of the subfolder under the executable's directory that holds the tool and the
        /// argument file.
        /// </summary>
        private string toolFolder = string.Empty;

        public CopyHandler()
		{
		}

		public CopyHandler(string path) {
            toolFolder = path;
        }

		public FileSystemWatcher Watcher
		{
			// Each assignment subscribes the handlers again, so assigning the same watcher twice
			// runs every handler twice per event.
			set
			{
				watcher = value;
				watcher.Created += new FileSystemEventHandler(OnTargetCreated);
				watcher.Changed += new FileSystemEventHandler(OnTargetChanged);
			}
		}

		public Folder CopyFolder
		{
			get
			{
				return copyFolder;
			}
		}

		public Folder TargetFolder
		{
			get
			{
				return targetFolder;
			}
		}
		#endregion

		/// <summary>
		/// Lists files first, then subdirectories, without recursing, and puts a separator after
		/// every entry. For example, 2 files and 1 subdirectory give itemCount 3 and three
		/// separated entries. An empty folder writes no file and leaves itemCount at 0.
		/// </summary>
		private void WriteDirectoryList(string sourcePath)
		{
			if (!Directory.Exists(sourcePath))
			{
				throw new ApplicationException(sourcePath+Protection.RuntimeHelper.Decode("DU5YWyhXAf8="));
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int i = 0;
			foreach (string item in Directory.GetFiles(sourcePath))
			{
				if (i > 0) sb.Append(Protection.RuntimeHelper.Decode("DQAKAA=="));
				sb.Append(item);
				i++;
			}
			foreach (string item in Directory.GetDirectories(sourcePath))
			{
				if (i > 0) sb.Append(Protection.RuntimeHelper.Decode("DQAKAA=="));
				sb.Append(item);
				i++;
			}

			itemCount = i;
			if (itemCount > 0)
			{
				sb.Append(Protection.RuntimeHelper.Decode("DQAKAA=="));
				using(StreamWriter sr = new StreamWriter(this.argumentFile, false, System.Text.Encoding.Default)) {
					sr.Write(sb.ToString());
					sr.Close();
				}
			}
		}

		/// <summary>
		/// Writes the single source path with no trailing separator, and leaves itemCount
		/// unchanged.
		/// </summary>
		private void WriteFileList(string sourcePath)
		{
			if (!File.Exists(sourcePath))
			{
				throw new ApplicationException(sourcePath+Protection.RuntimeHelper.Decode("DU5YWyhXAf8="));
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(sourcePath);
			using (StreamWriter sr = new StreamWriter(argumentFile, false, System.Text.Encoding.Default)) {
				sr.Write(sb.ToString());
				sr.Close();
			}
		}

		/// <summary>
		/// copyFolder must already be built, because its TotalSize is compared with the drive's
		/// free space. Both sizes in the message are integer kilobytes; for example, 5,000,000
		/// bytes shows as 4882.
		/// </summary>
		private void PrepareTarget(string path)
		{
			//如果目标不存在，则创建目标
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			//查看磁盘剩余空间是否满足
			Device device = new Device(path);
			if (device.FreeSpace < copyFolder.TotalSize)
			{
				throw new ApplicationException(string.Format(Protection.RuntimeHelper.Decode(""),copyFolder.TotalSize /1024, device.FreeSpace /1024));
			}

			targetFolder = new Folder(path);
		}

		/// <summary>
		/// With isCreate set, the target becomes a new folder named after the source's last path
		/// part under initTargetPath. Otherwise the file goes straight to initTargetPath. An empty
		/// initTargetPath makes the last-char check throw IndexOutOfRangeException.
		/// </summary>
		public void Copy(string sourcePath, string initTargetPath, bool isCreate)
		{
			finished = false;

			string name;

			if (isCreate)
			{
				//目标名称
				name = Path.GetFileName(sourcePath);

				if (initTargetPath[initTargetPath.Length - 1] != '\\')
				{
					targetPath = initTargetPath+ Protection.RuntimeHelper.Decode("XAA=") + name;
				}
				else
				{
					targetPath = initTargetPath+name;
				}
			}
			else
			{
				targetPath = initTargetPath;
			}

			//生成参数临时文件
			this.argumentFile = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)+ Protection.RuntimeHelper.Decode("XAA=") +toolFolder+Protection.RuntimeHelper.Decode("XAA=") + Guid.NewGuid().ToString().GetHashCode().ToString() + Protection.RuntimeHelper.Decode("LgAxAHMAdAA=");

			// The argument file is named from the hash code of a new GUID inside the tool folder.
			// It must be written before the tool starts, because the tool receives its path.
			if (isCreate)
			{
				WriteDirectoryList(sourcePath);
			}
			else
			{
				WriteFileList(sourcePath);
			}

			//复制文件夹
			copyFolder = new Folder(sourcePath);

			//剩余空间是否满足以及获取磁盘大小
			PrepareTarget(targetPath);

			//空文件夹：建好目标即已复制完，没有参数文件可交给复制工具
			if (isCreate && itemCount == 0)
			{
				// An empty folder is already complete once PrepareTarget creates the target, so
				// the event is raised here and no tool is started.
				finished = true;
				if (OnCopyEnd != null)
					OnCopyEnd(this, null);
				return;
			}

			//监视目标
			watcher.Path = targetPath;
			watcher.Filter = Protection.RuntimeHelper.Decode("KgAuACoA");
			// Only size changes trigger Changed, which is when the target's total is compared
			// again.
			watcher.NotifyFilter = NotifyFilters.Size;

			//启动进程
			string arguments = string.Format(Protection.RuntimeHelper.Decode("IAAiAHwAewAwAH0AfAB7ADEAfQB8ACAALQByAHMAIgA="),this.argumentFile, targetPath);
			string app = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)+ Protection.RuntimeHelper.Decode("XAA=") +toolFolder+Protection.RuntimeHelper.Decode("");

			// Starts the tool with the list file and target path, then brings its main window to
			// the front.
			Process pro = EvreNia.Processes.ProcessHandler.StartProess(app, arguments);
			EvreNia.Processes.ProcessHandler.SetForeground(pro.MainWindowHandle);
		}

		#region 事件
		private void OnTargetCreated(object sender, FileSystemEventArgs args)
		{
			// The watcher can raise events on other threads, and the lock keeps the check and the
			// setting of finished together.
			lock (this)
			{
				if (finished)
					return;
				if (targetFolder.TotalSize == copyFolder.TotalSize)
				{
					finished = true;
					if (OnCopyEnd != null)
						OnCopyEnd(this, null);
				}
			}
		}

		private void OnTargetChanged(object sender, FileSystemEventArgs args)
		{
			lock (this)
			{
				if (finished)
					return;
				// When OnCopyEnd is unset, finished stays false and the comparison is repeated on
				// later events.
				if (targetFolder.TotalSize == copyFolder.TotalSize && OnCopyEnd != null)
				{
					finished = true;
					OnCopyEnd(this, null);
				}
			}
		}
		#endregion
	}
}
