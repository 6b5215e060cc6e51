using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace EvreNia.Commons {
    public static class ImageUtility {
        /// <summary>
        /// 读取图片文件，文件不存在时为 null
        /// </summary>
        public static BitmapImage GetIcon(string path) {
            if (!File.Exists(path)) {
                return null;
            }
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(Path.GetFullPath(path));
            image.EndInit();
            return image;
        }
    }

    public static class OperatingSystem {
        /// <summary>
        /// 是否 Windows 7（NT 6.1）
        /// </summary>
        public static bool IsWin7 {
            get {
                Version version = Environment.OSVersion.Version;
                return Environment.OSVersion.Platform == PlatformID.Win32NT && version.Major == 6 && version.Minor == 1;
            }
        }
    }
}
