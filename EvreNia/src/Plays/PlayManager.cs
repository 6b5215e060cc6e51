using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvreNia.Commons;
using EvreNia.Plays.DataSet;
using EvreNia.Processes;

namespace EvreNia.Plays {
    /// <summary>
    /// 影片库：影片和类别存在一个数据文件里，播放用设置 FilmPlayer 指定的播放器
    /// </summary>
    public class PlayManager : IPlayManager {
        private readonly System.Data.DataSet data = new System.Data.DataSet("Films");
        private readonly string fileName;

        public PlayManager(string fileName) {
            this.fileName = fileName;
            Films = new t_FilmsDataTable();
            Categorys = new t_CategorysDataTable();
            data.Tables.AddRange(new System.Data.DataTable[] { Films, Categorys });
            Extensions = new FilmExtensionList();
            Read();
        }

        public static IPlayManager Current { get; set; }

        public t_FilmsDataTable Films { get; private set; }
        public t_CategorysDataTable Categorys { get; private set; }
        public FilmExtensionList Extensions { get; private set; }

        public int FilmCount {
            get { return Films.Rows.Count; }
        }

        /// <summary>
        /// 就绪的本地驱动器和网络驱动器
        /// </summary>
        public Dictionary<string, DriverType> Drivers {
            get {
                Dictionary<string, DriverType> drivers = new Dictionary<string, DriverType>();
                foreach (DriveInfo drive in DriveInfo.GetDrives()) {
                    if (!drive.IsReady) {
                        continue;
                    }
                    if (drive.DriveType == DriveType.Network) {
                        drivers[drive.Name] = DriverType.NetWork;
                    }
                    else if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable) {
                        drivers[drive.Name] = DriverType.Local;
                    }
                }
                return drivers;
            }
        }

        public void Start() {
            Read();
        }

        public void Read() {
            DataFile.Read(data, fileName);
        }

        public void Save() {
            DataFile.Save(data, fileName);
        }

        /// <summary>
        /// 清空影片库
        /// </summary>
        public void Delete() {
            Films.Clear();
            Save();
        }

        public void Search() {
            foreach (string drive in Drivers.Keys) {
                SearchInDrive(drive);
            }
        }

        /// <summary>
        /// 在驱动器（或文件夹）下查找扩展名在列表中的文件，新的加为影片
        /// </summary>
        public void SearchInDrive(string driveName) {
            Extensions.Read();
            Stack<string> folders = new Stack<string>();
            folders.Push(driveName);
            while (folders.Count > 0) {
                string folder = folders.Pop();
                try {
                    foreach (string file in Directory.GetFiles(folder)) {
                        if (Extensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase) && Films.FindByFileName(file) == null) {
                            Films.Addt_FilmsRow(file, Path.GetFileNameWithoutExtension(file), string.Empty, string.Empty);
                        }
                    }
                    foreach (string child in Directory.GetDirectories(folder)) {
                        // 不进入链接，免得绕圈
                        if ((File.GetAttributes(child) & FileAttributes.ReparsePoint) == 0) {
                            folders.Push(child);
                        }
                    }
                }
                catch (UnauthorizedAccessException) {
                }
                catch (IOException) {
                }
            }
        }

        /// <summary>
        /// 类别名称为 type 的影片
        /// </summary>
        public List<Film> Search(string type) {
            t_CategorysRow category = Categorys.Items.FirstOrDefault(row => row.Name == type);
            return category == null ? new List<Film>() : SearchByCode(category.CategoryId);
        }

        /// <summary>
        /// 类别编号为 type 的影片
        /// </summary>
        public List<Film> SearchByCode(string type) {
            return Films.Items.Where(row => row.CategoryId == type).Select(row => new Film(row)).ToList();
        }

        public List<FilmCategory> GetCategorys() {
            return Categorys.Items.Select(row => new FilmCategory(row.CategoryId, row.Name)).ToList();
        }

        public string GetCategry(string categoryId) {
            t_CategorysRow row = Categorys.FindByCategoryId(categoryId);
            return row == null ? string.Empty : row.Name;
        }

        public void Play(Film film) {
            Play(film.FileName);
        }

        public void Play(string fileName) {
            StartPlayer(fileName);
        }

        public void PlayCD() {
            StartPlayer(CDDrive);
        }

        /// <summary>
        /// 打开播放器
        /// </summary>
        public void PlayVideo() {
            StartPlayer(null);
        }

        /// <summary>
        /// 第一个光驱，没有时为 null
        /// </summary>
        internal static string CDDrive {
            get {
                DriveInfo drive = DriveInfo.GetDrives().FirstOrDefault(item => item.DriveType == DriveType.CDRom);
                return drive == null ? null : drive.Name;
            }
        }

        /// <summary>
        /// 用设置的播放器播放文件；没有设置播放器时由系统打开文件
        /// </summary>
        private static void StartPlayer(string file) {
            string player = SetupHandler.Current.GetParameter("FilmPlayer");
            if (player.Length == 0) {
                ProcessHandler.StartProess(file);
            }
            else {
                ProcessHandler.StartProess(player, file == null ? string.Empty : "\"" + file + "\"");
            }
        }
    }
}
