// Stand-in for WMI's ManagementObject (System.Management), which Mono leaves unimplemented.
// It answers Win32_LogicalDisk's Size and FreeSpace from this machine's drive of the device id.
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management {
    public class ManagementObject {
        private readonly string deviceId;
        private DriveInfo drive;

        /// <param name="path">a WMI object path such as Win32_LogicalDisk.deviceid="C:"</param>
        public ManagementObject(string path) {
            deviceId = Regex.Match(path, "deviceid=\"(.*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        public void Get() {
            drive = new DriveInfo(deviceId.Length == 0 ? "/" : deviceId);
        }

        /// <summary>
        /// Size and FreeSpace in bytes; null for any other property.
        /// </summary>
        public object this[string propertyName] {
            get {
                switch (propertyName) {
                    case "Size": return drive.TotalSize;
                    case "FreeSpace": return drive.TotalFreeSpace;
                    default: return null;
                }
            }
        }
    }
}
