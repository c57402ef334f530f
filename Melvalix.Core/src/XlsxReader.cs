using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace Melvalix.Core
{
    /// <summary>
    /// Reads an .xls/.xlsx worksheet into a grid: 1-based rows/cols, cell values
    /// as stored (a date comes back as its OADate double, blanks as null).
    /// </summary>
    public sealed class XlsxReader
    {
        private readonly List<object[]> _rows = new List<object[]>();
        private int _columns;

        public int RowCount { get { return _rows.Count; } }
        public int ColumnCount { get { return _columns; } }

        private XlsxReader() { }

        public static XlsxReader Open(string path)
        {
            var g = new XlsxReader();
            // FileShare.ReadWrite lets a workbook be read while another program still has it open
            // for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read,
                                               FileShare.ReadWrite))
            {
                IExcelDataReader r;
                // Only a ".xls" extension, in any letter case, selects the binary reader; every
                // other extension is opened as Open XML.
                if (string.Equals(Path.GetExtension(path), ".xls",
                                  System.StringComparison.OrdinalIgnoreCase))
                    r = ExcelReaderFactory.CreateBinaryReader(stream);
                else
                    r = ExcelReaderFactory.CreateOpenXmlReader(stream);
                using (r)
                {
                    while (r.Read())
                    {
                        int n = r.FieldCount;
                        var row = new object[n];
                        for (int i = 0; i < n; i++) row[i] = r.GetValue(i);
                        // Rows can have different field counts, so ColumnCount is the widest row
                        // seen, and shorter rows read as null past their end.
                        if (n > g._columns) g._columns = n;
                        g._rows.Add(row);
                    }
                }
            }
            // The reader reports trailing spare rows the sheet may have; drop
            // fully-blank tail rows so "last row" means real data.
            while (g._rows.Count > 0 && IsEmptyRow(g._rows[g._rows.Count - 1]))
                g._rows.RemoveAt(g._rows.Count - 1);
            return g;
        }

        /// <summary>Raw value at 1-based (row, col); dates are returned as OADate doubles.</summary>
        public object Value(int row, int col)
        {
            // Out-of-range or non-positive positions give null instead of throwing, and Text turns
            // that into "".
            if (row < 1 || col < 1 || row > _rows.Count) return null;
            object[] data = _rows[row - 1];
            if (col > data.Length) return null;
            object v = data[col - 1];
            if (v == null || v == DBNull.Value) return null;
            // A DateTime becomes its OADate double, so a date cell always comes back as a number.
            if (v is System.DateTime) return ((System.DateTime)v).ToOADate();
            return v;
        }

        /// <summary>The cell as trimmed text ("" when empty).</summary>
        public string Text(int row, int col)
        {
            object v = Value(row, col);
            return v == null ? "" : v.ToString().Trim();
        }

        private static bool IsEmptyRow(object[] row)
        {
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                // Whitespace-only text counts as blank, so a row holding only spaces is trimmed
                // from the tail too.
                if (v != null && v != DBNull.Value && v.ToString().Trim().Length > 0) return false;
            }
            return true;
        }
    }
}
