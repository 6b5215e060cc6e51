/*
 * Reads the total size and free space of the drive that holds a path, through one WMI
 * Win32_LogicalDisk query made in the constructor.
 */
using System;
using System.Management;

namespace RemoteManager
{
	public class Device
	{
		private long size;
		private long freeSpace;
		public Device(string path)
		{
			// A root such as C:\ becomes C:, the form that the DeviceID key uses.
			string id = System.IO.Path.GetPathRoot(path).Replace("\\","");

			ManagementObject disk = new ManagementObject(string.Format("Win32_LogicalDisk.deviceid=\"{0}\"", id));
			disk.Get();
			// A null property leaves the value at 0, so CopyHandler's space check then fails for
			// any non-empty source.
			if (disk["Size"] != null)
			{
				size = long.Parse(disk["Size"].ToString());
			}

			if (disk["FreeSpace"] != null)
			{
				freeSpace = long.Parse(disk["FreeSpace"].ToString());
			}
		}

		#region 属性
		public long Size
		{
			get
			{
				return size;
			}
		}

		public long FreeSpace
		{
			get
			{
				return freeSpace;
			}
		}
		#endregion
	}
}
