/*
 * Writes a two-sheet workbook with XlsxWriter, then reads it back both with XlsxReader and
 * independently with ClosedXML to check values, styles and a column width.
 */
extern alias app;
using System;
using System.IO;
using app::Melvalix.Core;
using ClosedXML.Excel;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class XlsxTests
    {
        private readonly AppFixture app;

        public XlsxTests(AppFixture app) { this.app = app; }

        [Fact]
        public void AWrittenWorkbookReadsBackWithItsValuesStylesAndWidths()
        {
            var date = new DateTime(2026, 3, 9);
            var writer = new XlsxWriter();
            // This sheet is added first, so reading "other sheet" back through XlsxReader shows
            // the reader opens the first sheet.
            writer.AddSheet("First").Set(1, 1, "other sheet");
            // The ampersand here and the angle brackets in the header check that names and strings
            // survive XML escaping.
            XlsxSheet sheet = writer.AddSheet("Stock & Co");
            sheet.Set(1, 1, "Title", XlsxStyle.Title);
            sheet.SetHeader(2, 1, "Item <1>");
            sheet.Set(3, 1, "Gin", XlsxStyle.Bordered);
            sheet.Set(3, 2, 12, XlsxStyle.Bold);
            sheet.Set(3, 3, 349.5m, XlsxStyle.BoldBordered);
            sheet.Set(3, 4, date);
            sheet.Set(3, 5, false);
            // DBNull is expected to leave the cell empty rather than write a value.
            sheet.Set(3, 6, DBNull.Value);
            // Column 28 is AB (26 is Z, 27 is AA), checked by address below.
            sheet.Set(3, 28, "AB");
            sheet.SetColumnWidth(1, 24.5);
            string path = Path.Combine(app.Root, "written.xlsx");
            writer.Save(path);

            XlsxReader read = XlsxReader.Open(path);
            Assert.Equal("other sheet", read.Text(1, 1));

            using (var wb = new XLWorkbook(path))
            {
                IXLWorksheet ws = wb.Worksheet("Stock & Co");
                Assert.Equal("Item <1>", ws.Cell(2, 1).GetString());
                Assert.Equal(12.0, ws.Cell(3, 2).GetDouble());
                Assert.Equal(349.5, ws.Cell(3, 3).GetDouble());
                Assert.Equal(date, ws.Cell(3, 4).GetDateTime());
                Assert.False(ws.Cell(3, 5).GetBoolean());
                Assert.True(ws.Cell(3, 6).IsEmpty());
                Assert.Equal("AB", ws.Cell("AB3").GetString());
                // Width is compared to one decimal place.
                Assert.Equal(24.5, ws.Column(1).Width, 1);

                // Title is bold at 14 points, and the header is bold with a thin border. Bordered
                // adds a border without bold, Bold adds bold without a border, and BoldBordered
                // adds both.
                Assert.True(ws.Cell(1, 1).Style.Font.Bold);
                Assert.Equal(14, ws.Cell(1, 1).Style.Font.FontSize);
                Assert.True(ws.Cell(2, 1).Style.Font.Bold);
                Assert.Equal(XLBorderStyleValues.Thin, ws.Cell(2, 1).Style.Border.TopBorder);
                Assert.Equal(XLBorderStyleValues.Thin, ws.Cell(3, 1).Style.Border.LeftBorder);
                Assert.False(ws.Cell(3, 1).Style.Font.Bold);
                Assert.True(ws.Cell(3, 2).Style.Font.Bold);
                Assert.Equal(XLBorderStyleValues.None, ws.Cell(3, 2).Style.Border.LeftBorder);
                Assert.True(ws.Cell(3, 3).Style.Font.Bold);
                Assert.Equal(XLBorderStyleValues.Thin, ws.Cell(3, 3).Style.Border.BottomBorder);
            }
        }
    }
}
