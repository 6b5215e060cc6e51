using System.Collections.Generic;
using System.Linq;

namespace EvreNia.Plays {
    /// <summary>
    /// 影片扩展名，顺序与设置中的扩展名表相同
    /// </summary>
    public class FilmExtensionList : List<string> {
        public void Read() {
            Clear();
            AddRange(SetupHandler.Current.Extensions.Items.Select(row => row.Extension));
        }
    }
}
