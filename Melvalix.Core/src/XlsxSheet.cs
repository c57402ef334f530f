/*
 * Holds one worksheet's content in memory while an .xlsx is built. Set places values in a map of
 * rows, each a map of columns, and records the widest column used. Styles and header flags are
 * looked up by a single number packed from row and column.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;

namespace Melvalix.Core
{
    /// <summary>
    /// One worksheet of an .xlsx being written: cell values by 1-based
    /// row/column, per-cell styles, header cells and column widths.
    /// </summary>
    public sealed class XlsxSheet
    {
        internal readonly string Name;
        internal int MaxCol;
        /// <summary>
        /// Rows, and the columns within each row, come out in ascending order; setting a cell twice
        /// keeps the last value.
        /// </summary>
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Cells
            = new SortedDictionary<int, SortedDictionary<int, object>>();
        /// <summary>
        /// The key puts the row above bit 20 and the column in the low bits, e.g. row 3, col 2
        /// gives 3*1048576+2 = 3145730.
        /// </summary>
        internal readonly Dictionary<long, XlsxStyle> Styles = new Dictionary<long, XlsxStyle>();
        internal readonly Dictionary<int, double> Widths = new Dictionary<int, double>();
        internal readonly HashSet<long> HeaderCells = new HashSet<long>();

        internal XlsxSheet(string name) { Name = name; }

        // object accepted value: string, double/int/decimal, bool, DateTime, or null.
        public void Set(int row, int col, object value)
        {
            if (row < 1 || col < 1) throw new ArgumentOutOfRangeException("row/col start at 1");
            // A DBNull from a data source is stored as null, the same as a blank cell.
            if (value == DBNull.Value) value = null;
            SortedDictionary<int, object> r;
            if (!Cells.TryGetValue(row, out r)) { r = new SortedDictionary<int, object>(); Cells[row] = r; }
            r[col] = value;
            // MaxCol only ever grows, so it stays the widest column set even after cells are
            // overwritten.
            if (col > MaxCol) MaxCol = col;
        }
        public void SetHeader(int row, int col, string text)
        { Set(row, col, text); HeaderCells.Add((((long)row) << 20) | (uint)col); }
        public void Set(int row, int col, object value, XlsxStyle style)
        { Set(row, col, value); Styles[(((long)row) << 20) | (uint)col] = style; }
        public void SetColumnWidth(int col, double width) { Widths[col] = width; }
    }
}
