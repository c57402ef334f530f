/*
 * Collects sheets in memory and, on Save, writes them as the parts of an Open XML package inside a
 * zip file. Save walks the sheets in order and turns each into worksheet XML while filling one
 * shared string table. It then writes the content types, relationships, workbook and styles, and
 * finally the shared strings gathered along the way. Each cell's style index comes from
 * FormatIndex, which must stay in step with the order in which StylesXml emits its cell formats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;

namespace Melvalix.Core
{
    /// <summary>
    /// Writes a workbook of XlsxSheets as an .xlsx file (Open XML in a zip): text, numbers, bools,
    /// dates (shown as dates), empty cells, the XlsxStyle looks, header cells and column widths.
    /// </summary>
    public sealed class XlsxWriter
    {
        /// <summary>
        /// Sheets are kept in the order added; the sheet at position i is written as sheet(i+1).xml
        /// with relationship id rId(i+1).
        /// </summary>
        private readonly List<XlsxSheet> sheets = new List<XlsxSheet>();

        /// <summary>Adds an empty sheet of that name at the end and returns it to fill.</summary>
        public XlsxSheet AddSheet(string name)
        {
            var sheet = new XlsxSheet(name);
            sheets.Add(sheet);
            return sheet;
        }

        // Cell formats: each look (the five XlsxStyle values, then Header) plain and as a date.
        private const int HeaderLook = 5;
        /// <summary>
        /// Pairs each look with a plain and a date format, in StylesXml's loop order: look 0 plain
        /// is 0, and look 5 (Header) as a date is 5 * 2 + 1 = 11.
        /// </summary>
        private static int FormatIndex(int look, bool date) { return look * 2 + (date ? 1 : 0); }

        public void Save(string path)
        {
            // The table is shared across all sheets, so the same text in two sheets is stored
            // once; it is complete only after every sheet is written, which is why
            // sharedStrings.xml comes last.
            var strings = new List<string>();
            var stringIndex = new Dictionary<string, int>();
            // FileMode.Create replaces an existing file, and disposing the archive also disposes
            // the file stream it was given.
            using (var zip = new ZipArchive(new FileStream(path, FileMode.Create), ZipArchiveMode.Create))
            {
                var sheetEntries = new StringBuilder();
                var sheetRels = new StringBuilder();
                var sheetTypes = new StringBuilder();
                for (int i = 0; i < sheets.Count; i++)
                {
                    int n = i + 1;
                    Write(zip, "xl/worksheets/sheet" + n + ".xml", SheetXml(sheets[i], strings, stringIndex));
                    sheetEntries.Append("<sheet name=\"" + Escape(sheets[i].Name) + "\" sheetId=\"" + n + "\" r:id=\"rId" + n + "\"/>");
                    sheetRels.Append("<Relationship Id=\"rId" + n + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet" + n + ".xml\"/>");
                    sheetTypes.Append("<Override PartName=\"/xl/worksheets/sheet" + n + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
                }
                // Styles and shared strings take the next two ids after the sheets so that no ids
                // clash: with three sheets they are rId4 and rId5.
                int styles = sheets.Count + 1, shared = sheets.Count + 2;
                sheetRels.Append("<Relationship Id=\"rId" + styles + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles\" Target=\"styles.xml\"/>");
                sheetRels.Append("<Relationship Id=\"rId" + shared + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings\" Target=\"sharedStrings.xml\"/>");

                Write(zip, "[Content_Types].xml",
                    "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>" +
                    "<Override PartName=\"/xl/sharedStrings.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml\"/>" +
                    sheetTypes + "</Types>");
                Write(zip, "_rels/.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Write(zip, "xl/workbook.xml",
                    "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
                    "<sheets>" + sheetEntries + "</sheets></workbook>");
                Write(zip, "xl/_rels/workbook.xml.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + sheetRels + "</Relationships>");
                Write(zip, "xl/styles.xml", StylesXml());
                // Both counts are the number of distinct strings collected, since each string
                // appears once in the list.
                var sst = new StringBuilder("<sst xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" count=\"" + strings.Count + "\" uniqueCount=\"" + strings.Count + "\">");
                // xml:space preserve keeps the leading and trailing spaces of each text.
                foreach (string s in strings) sst.Append("<si><t xml:space=\"preserve\">" + Escape(s) + "</t></si>");
                Write(zip, "xl/sharedStrings.xml", sst.Append("</sst>").ToString());
            }
        }

        private static string SheetXml(XlsxSheet sheet, List<string> strings, Dictionary<string, int> stringIndex)
        {
            var sb = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">");
            if (sheet.Widths.Count > 0)
            {
                // Widths are written in ascending column order.
                var cols = new List<int>(sheet.Widths.Keys);
                cols.Sort();
                // The file holds a width with the cell padding, about 0.71 of a character, added to
                // the width shown in Excel, which is the one set on the sheet.
                sb.Append("<cols>");
                // Each column gets its own col element with min and max equal; a width of 24 set
                // on the sheet is written as 24.710625.
                foreach (int c in cols)
                    sb.Append("<col min=\"" + c + "\" max=\"" + c + "\" width=\"" + (sheet.Widths[c] + 0.710625).ToString(CultureInfo.InvariantCulture) + "\" customWidth=\"1\"/>");
                sb.Append("</cols>");
            }
            sb.Append("<sheetData>");
            foreach (KeyValuePair<int, SortedDictionary<int, object>> row in sheet.Cells)
            {
                sb.Append("<row r=\"" + row.Key + "\">");
                foreach (KeyValuePair<int, object> cell in row.Value)
                {
                    // Packs the row above bit 20 and the column below it, the key form used for
                    // lookups in Styles and HeaderCells; row 3, column 4 gives 3 << 20 | 4 =
                    // 3145732.
                    long key = (((long)row.Key) << 20) | (uint)cell.Key;
                    XlsxStyle style;
                    // A style set on the cell wins over the header mark; a cell with neither uses
                    // look 0.
                    int look = sheet.Styles.TryGetValue(key, out style) ? (int)style : sheet.HeaderCells.Contains(key) ? HeaderLook : 0;
                    object v = cell.Value;
                    string r = ColumnName(cell.Key) + row.Key;
                    string s = " s=\"" + FormatIndex(look, v is DateTime) + "\"";
                    // A null value still writes the cell with its style, but with no value.
                    if (v == null)
                        sb.Append("<c r=\"" + r + "\"" + s + "/>");
                    else if (v is string)
                    {
                        int index;
                        // The first time a string appears it is appended and its index recorded;
                        // later equal strings reuse that index, so a text used twice is stored
                        // once.
                        if (!stringIndex.TryGetValue((string)v, out index))
                        {
                            index = strings.Count;
                            strings.Add((string)v);
                            stringIndex[(string)v] = index;
                        }
                        sb.Append("<c r=\"" + r + "\"" + s + " t=\"s\"><v>" + index + "</v></c>");
                    }
                    else if (v is bool)
                        sb.Append("<c r=\"" + r + "\"" + s + " t=\"b\"><v>" + ((bool)v ? "1" : "0") + "</v></c>");
                    else if (v is DateTime)
                        sb.Append("<c r=\"" + r + "\"" + s + "><v>" + ((DateTime)v).ToOADate().ToString("R", CultureInfo.InvariantCulture) + "</v></c>");
                    else
                        sb.Append("<c r=\"" + r + "\"" + s + "><v>" + Convert.ToDouble(v, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture) + "</v></c>");
                }
                sb.Append("</row>");
            }
            return sb.Append("</sheetData></worksheet>").ToString();
        }

        /// <summary>
        /// Builds one cell format per look and date flag, in the order FormatIndex assumes. The
        /// font, fill and border arrays are indexed by look, so the Header look 5 gets the bold
        /// font, the grey fill and thin borders.
        /// </summary>
        private static string StylesXml()
        {
            // Fonts: 0 plain, 1 bold, 2 bold title size. Fills: 2 is the header's grey.
            // Borders: 1 thin on every side.
            int[] font = { 0, 0, 1, 2, 1, 1 };
            int[] fill = { 0, 0, 0, 0, 0, 2 };
            int[] border = { 0, 1, 0, 0, 1, 1 };
            var xfs = new StringBuilder();
            // numFmtId 14 is the built-in short date format; plain formats use 0, the General
            // format.
            for (int look = 0; look < font.Length; look++)
                foreach (bool date in new[] { false, true })
                    xfs.Append("<xf numFmtId=\"" + (date ? 14 : 0) + "\" fontId=\"" + font[look] + "\" fillId=\"" + fill[look] + "\" borderId=\"" + border[look] +
                        "\" xfId=\"0\" applyFont=\"1\" applyFill=\"1\" applyBorder=\"1\"" + (date ? " applyNumberFormat=\"1\"" : "") + "/>");
            const string thin = "<left style=\"thin\"/><right style=\"thin\"/><top style=\"thin\"/><bottom style=\"thin\"/><diagonal/>";
            // The cellXfs count is font.Length * 2 = 12, one for each format the loop above
            // emitted.
            return "<styleSheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">" +
                "<fonts count=\"3\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"11\"/><name val=\"Calibri\"/></font>" +
                "<font><b/><sz val=\"14\"/><name val=\"Calibri\"/></font></fonts>" +
                "<fills count=\"3\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill>" +
                "<fill><patternFill patternType=\"solid\"><fgColor rgb=\"FFD9D9D9\"/><bgColor indexed=\"64\"/></patternFill></fill></fills>" +
                "<borders count=\"2\"><border><left/><right/><top/><bottom/><diagonal/></border><border>" + thin + "</border></borders>" +
                "<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>" +
                "<cellXfs count=\"" + font.Length * 2 + "\">" + xfs + "</cellXfs>" +
                "<cellStyles count=\"1\"><cellStyle name=\"Normal\" xfId=\"0\" builtinId=\"0\"/></cellStyles></styleSheet>";
        }

        /// <summary>
        /// Converts a 1-based column number to letters in bijective base 26. For example, 1 is A,
        /// 26 is Z, and 28 gives B from 27 % 26 = 1, then A from 27 / 26 = 1, so AB. Zero or less
        /// gives an empty name.
        /// </summary>
        private static string ColumnName(int col)
        {
            string name = "";
            for (; col > 0; col = (col - 1) / 26) name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        private static string Escape(string s) { return SecurityElement.Escape(s); }

        private static void Write(ZipArchive zip, string name, string xml)
        {
            // UTF8Encoding(false) writes no byte-order mark. Disposing the writer closes the
            // entry's stream, which Create mode requires before the next entry is opened.
            using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
        }
    }
}
