using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvreNia.Plays {
    /// <summary>
    /// 分页的影片集合：枚举得到当前页的影片
    /// </summary>
    public class FilmCollection : IEnumerable<Film> {
        private List<Film> films = new List<Film>();

        public FilmCollection() {
            PageSize = 10;
        }

        public int PageSize { get; set; }
        public int PageIndex { get; set; }

        public int RecordCount {
            get { return films.Count; }
        }

        public int PageCount {
            get { return (films.Count + PageSize - 1) / PageSize; }
        }

        /// <summary>
        /// 当前页的影片数
        /// </summary>
        public int Count {
            get { return this.Count<Film>(); }
        }

        /// <summary>
        /// 读取名称包含 filter 的影片，filter 为空时读取全部
        /// </summary>
        public void Read(string filter) {
            films = PlayManager.Current.Films.Items
                .Where(row => string.IsNullOrEmpty(filter) || row.Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(row => new Film(row)).ToList();
            PageIndex = Math.Max(0, Math.Min(PageIndex, PageCount - 1));
        }

        /// <summary>
        /// 下一页，已是最后一页时返回 false
        /// </summary>
        public bool MoveNext() {
            if (PageIndex + 1 >= PageCount) {
                return false;
            }
            PageIndex++;
            return true;
        }

        /// <summary>
        /// 上一页，已是第一页时返回 false
        /// </summary>
        public bool MoveLast() {
            if (PageIndex == 0) {
                return false;
            }
            PageIndex--;
            return true;
        }

        public IEnumerator<Film> GetEnumerator() {
            return films.Skip(PageIndex * PageSize).Take(PageSize).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
