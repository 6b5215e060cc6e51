namespace EvreNia.Plays {
    /// <summary>
    /// 驱动器类型
    /// </summary>
    public enum DriverType {
        /// <summary>
        /// 本地驱动器
        /// </summary>
        Local,
        /// <summary>
        /// 网络驱动器
        /// </summary>
        NetWork
    }

    /// <summary>
    /// 影片类型
    /// </summary>
    public enum FilmType {
        /// <summary>
        /// 影片ISO文件
        /// </summary>
        ISO,
        /// <summary>
        /// 影片文件
        /// </summary>
        File
    }
}
