using System.Windows.Media;
using EvreNia.Commons;
using EvreNia.Plays.DataSet;

namespace EvreNia.Plays {
    /// <summary>
    /// 影片
    /// </summary>
    public class Film {
        public Film(t_FilmsRow row) {
            Row = row;
        }

        public t_FilmsRow Row { get; private set; }

        public string Name {
            get { return Row.Name; }
        }

        public string FileName {
            get { return Row.FileName; }
        }

        /// <summary>
        /// 影片图片，没有时为 null
        /// </summary>
        public ImageSource Icon {
            get { return Row.Icon.Length == 0 ? null : ImageUtility.GetIcon(Row.Icon); }
        }

        /// <summary>
        /// 列表中显示名称
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }

    /// <summary>
    /// 影片类别
    /// </summary>
    public class FilmCategory {
        public FilmCategory(string categoryId, string name) {
            CategoryId = categoryId;
            Name = name;
        }

        public string CategoryId { get; private set; }
        public string Name { get; private set; }
    }
}
