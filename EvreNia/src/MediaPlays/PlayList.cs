using System.Collections.Generic;
using System.Data;
using System.Windows.Media;
using EvreNia.Commons;

namespace EvreNia.MediaPlays {
    /// <summary>
    /// 音乐或图片的播放列表
    /// </summary>
    public class PlayList {
        public PlayList(ListEnum listType) {
            ListType = listType;
            Name = string.Empty;
            Files = new List<string>();
        }

        /// <summary>
        /// 保存后对应的数据行，新的列表为 null
        /// </summary>
        internal DataRow Row { get; set; }

        public string Name { get; set; }
        public ListEnum ListType { get; private set; }
        public List<string> Files { get; private set; }

        /// <summary>
        /// 图片列表用第一张图片作图标，其他为 null
        /// </summary>
        public ImageSource Icon {
            get { return ListType == ListEnum.Picture && Files.Count > 0 ? ImageUtility.GetIcon(Files[0]) : null; }
        }

        public void Play() {
            PlayManager.Current.Play(this);
        }
    }
}
