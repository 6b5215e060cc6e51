using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvreNia.Commons {
    /// <summary>
    /// 强类型数据表的基类：行的类型为 TRow，列由子类在构造时加入。
    /// </summary>
    public class TypedTable<TRow> : DataTable where TRow : DataRow {
        public TypedTable(string tableName) : base(tableName) { }

        public TRow this[int index] {
            get { return (TRow)Rows[index]; }
        }

        /// <summary>
        /// 未删除的行
        /// </summary>
        public IEnumerable<TRow> Items {
            get { return Rows.Cast<TRow>().Where(row => row.RowState != DataRowState.Deleted); }
        }

        /// <summary>
        /// 按主键查找，没有时返回 null
        /// </summary>
        protected TRow FindByKey(object key) {
            return (TRow)Rows.Find(key);
        }

        /// <summary>
        /// 加入一行，值按列的顺序给出
        /// </summary>
        protected TRow AddRow(params object[] values) {
            return (TRow)Rows.Add(values);
        }

        protected override Type GetRowType() {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
            return (TRow)Activator.CreateInstance(typeof(TRow), builder);
        }
    }
}
