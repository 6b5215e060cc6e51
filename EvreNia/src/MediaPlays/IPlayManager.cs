using System.Collections.Generic;

namespace EvreNia.MediaPlays {
    /// <summary>
    /// 列表类型
    /// </summary>
    public enum ListEnum { Music, Picture }
    /// <summary>
    /// Manages music and picture playlists. ListEnum picks which kind Search and New work on.
    /// </summary>
    public interface IPlayManager {
        /// <summary>
        /// 搜索列表
        /// </summary>
        List<PlayList> Search(ListEnum listType);
        /// <summary>
        /// 新建列表
        /// </summary>
        PlayList New(ListEnum list);
        /// <summary>
        /// 播放列表
        /// </summary>
        void Play(PlayList current);

        /// <summary>
        /// Unlike Play, PlayFlash takes no playlist and returns a bool to its caller.
        /// </summary>
        bool PlayFlash();
        /// <summary>
        /// 删除列表
        /// </summary>
        void Delete(PlayList current);
        /// <summary>
        /// 保存列表
        /// </summary>
        void Save(PlayList current);
        /// <summary>
        /// 设置播放器
        /// </summary>
        bool Setup(string typeName);

        void PlayCD();

        void Close();

    }
}
