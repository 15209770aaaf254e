/*
 * xUnit tests drive SpreadSheetUtility through creating and filling workbooks, moving and copying
 * rows, styling cells and copying, renaming, hiding and deleting sheets, then reopen the written
 * file with the Open XML SDK to check what it holds. Six of the seven tests start from
 * OpenTemplate, which builds a small workbook with BuildTemplate, opens it through the utility and
 * sends its output to out.xlsx. Each test disposes the utility before Read opens that output. Read
 * hands the workbook part and one named sheet's part to a delegate, and Formula, Names and Anchors
 * flatten parts into strings so that one assert checks many values.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Torlafen.Framework2010.Utility.OpenXml;
using Xunit;
using DDRI = DocumentFormat.OpenXml.Drawing.Spreadsheet;

namespace Kokyosuikei.Tests
{
    // The utility keeps one static document, so these tests must not run alongside each other.
    [Collection("SpreadSheet")]
    public class SpreadSheetUtilityTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form makes the directory unique per test instance, and the trailing
        /// separator lets file names be joined with a plain "+".
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ssu_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own utility and
        /// directory.
        /// </summary>
        private readonly SpreadSheetUtility _u = new SpreadSheetUtility();

        public SpreadSheetUtilityTests() { Directory.CreateDirectory(_dir); }

        public void Dispose()
        {
            // Deletion is recursive, and an IOException, such as one from a file still in use, is
            // swallowed so that teardown cannot fail a test that passed.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void CreatedWorkbookReadsBack()
        {
            _u.CreateExcel(_dir, "new.xlsx", "First");
            _u.SetCellValue(0, 0, "hello", CellValues.String);
            // Row and column are zero-based here: row 2, column 1 is B3, which the read by letter
            // and number below confirms.
            _u.SetCellValue(2, 1, "42", CellValues.Number);
            _u.CreateSheet("Second", 2);
            _u.SetCellValue("Second", 1, 2, "x", CellValues.String);
            // Zero-based row 3, column 1 puts the formula in B4, summing rows 1 to 2, that is
            // B2:B3. The MoveRow below shifts rows from 4 down by one, so the final check finds it
            // in B5 with its range, which lies above row 4, unchanged.
            _u.SetCellFormula("First", 3, 1, 1, 2, SpreadSheetUtility.FormulaType.SUM);
            _u.MoveRow("First", 4, 1); // a workbook without defined names
            // Save and Dispose come before reopening, because the same utility instance is used
            // again on the written file.
            _u.Save();
            _u.Dispose();

            using (var stream = File.OpenRead(_dir + "new.xlsx"))
            {
                _u.OpenExcel(stream, false);
                Assert.Equal(2, _u.GetSheetCount());
                Assert.Equal("hello", _u.GetCellValue(0, 0));
                Assert.Equal("42", _u.GetCellValue(2, 1));
                Assert.Equal("42", _u.GetCellValue("First", "B", 3u));
                Assert.Equal("x", _u.GetCellValue("Second", "C", 2u));
                // A cell that was never written reads as null, unlike an unknown defined name,
                // which reads as an empty string in the next test.
                Assert.Null(_u.GetCellValue(9, 9));
                _u.Dispose();
            }
            // This runs after the utility is disposed, so Read opens the file on its own.
            Assert.Equal("SUM(B2:B3)", Read(_dir + "new.xlsx", "First", (wb, ws) => Formula(ws, "B5")));
        }

        [Fact]
        public void TemplateIsFilledAndReadByDefinedNames()
        {
            string outFile = OpenTemplate();
            _u.SetCellValue("Title", "T", CellValues.String);
            // The number is a row offset from the named cell: List is S!$B$2, so offset 1 writes
            // B3 and offset 2 below writes B4.
            _u.SetCellValue("List", 1, "5", CellValues.Number);
            _u.SetCellValue("S", "List", 2, "abc", CellValues.Number);
            // An undefined name must neither throw nor write anything; its read below returns an
            // empty string.
            _u.SetCellValue("Nobody", "ignored", CellValues.String);

            Assert.Equal("T", _u.GetCellValue("Title"));
            Assert.Equal("5", _u.GetCellValue("List", 1));
            Assert.Equal("abc", _u.GetCellValue("S", "List", 2));
            // Without an offset, the named cell B2 itself is read, which still holds its template
            // value.
            Assert.Equal("2", _u.GetCellValue("S", "List"));
            // A1 holds a shared string index, so this checks that the index is resolved to its
            // text.
            Assert.Equal("Label", _u.GetCellValue("S", "A", 1u));
            Assert.Equal(string.Empty, _u.GetCellValue("Nobody"));
            _u.Dispose();
            // A Number request with non-numeric text is stored as a string.
            Assert.Equal("Number,String", Read(outFile, "S", (wb, ws) => string.Join(",", new[] { "B3", "B4" }.Select(r =>
                ws.Worksheet.Descendants<Cell>().First(c => c.CellReference == r).DataType.Value))));
        }

        [Fact]
        public void MoveRowShiftsFormulasNamesAndDrawings()
        {
            string outFile = OpenTemplate();
            // Rows from 2 on move down by one while row 1 stays, so every reference to row 2 or
            // below should grow by one.
            _u.MoveRow("S", 2, 1);
            // The names followed their cells (List B2 to B3, Six B6 to B7), so they still read the
            // same values.
            Assert.Equal("2", _u.GetCellValue("List"));
            Assert.Equal("six", _u.GetCellValue("Six"));
            _u.Dispose();

            Assert.Equal("B3+B4", Read(outFile, "S", (wb, ws) => Formula(ws, "C3")));
            // D4 became D5: B4 and A14 shift, while the constant 4 and the sheet name Sheet4 are
            // left alone, as is the reference to another sheet.
            Assert.Equal("B5*4+A15+Sheet4!A1", Read(outFile, "S", (wb, ws) => Formula(ws, "D5")));
            // $B$1 lies above the moved rows and keeps its place, $B$4 and B4 shift, and the 10 in
            // LOG10 is not taken as a row.
            Assert.Equal("SUM($B$1:$B$5)+LOG10(B5)", Read(outFile, "S", (wb, ws) => Formula(ws, "C7")));
            // Names on other sheets (Memo, Local1 on Copy) and the whole-column Cols are
            // untouched; both parts of the union Area shift.
            Assert.Equal("Title=S!$B$1,List=S!$B$3,Range=S!$B$3:$B$21,Num=S!$E$3,Six=S!$B$7,Memo='メモ 1'!$B$2,Cols=S!$A:$B,Area=S!$B$4,S!$D$5,Local1=Copy!$B$2", Read(outFile, "S", Names));
            // Anchor rows are zero-based, so Top at 0 is sheet row 1 and stays, while the others
            // move from 1, 5, 9 and 10 to one more.
            Assert.Equal("Top:0-0,Two:2-2,Six:6-6,Dup:10-10,Dup:11-11", Read(outFile, "S", Anchors));
        }

        [Fact]
        public void CopyRowDuplicatesRowAndPushesLaterRowsDown()
        {
            string outFile = OpenTemplate();
            // Row 4 is copied to row 6, and the former row 6 (B6 "six") is pushed to row 7.
            _u.CopyRow("S", 4, 4, 6);
            Assert.Equal("4", _u.GetCellValue("S", "B", 6u));
            Assert.Equal("six", _u.GetCellValue("Six"));
            _u.Dispose();

            // A15: A14 was pushed down by the inserted row; the constant 4 and the sheet name are not rows.
            Assert.Equal("B4*4+A15+Sheet4!A1", Read(outFile, "S", (wb, ws) => Formula(ws, "D4")));
            // In the copy, B4 follows the row to B6, while A14 points to the pushed-down A15, just
            // as in D4.
            Assert.Equal("B6*4+A15+Sheet4!A1", Read(outFile, "S", (wb, ws) => Formula(ws, "D6")));
            Assert.Equal("Title=S!$B$1,List=S!$B$2,Range=S!$B$2:$B$20,Num=S!$E$2,Six=S!$B$7,Memo='メモ 1'!$B$2,Cols=S!$A:$B,Area=S!$B$3,S!$D$4,Local1=Copy!$B$2", Read(outFile, "S", Names));
            // Only shapes at or below the inserted row move: Six from 5 to 6 and both Dup shapes
            // by one, while Two stays at 1.
            Assert.Equal("Top:0-0,Two:1-1,Six:6-6,Dup:10-10,Dup:11-11", Read(outFile, "S", Anchors));
        }

        [Fact]
        public void RemoveDrawRemovesEveryShapeWithTheName()
        {
            string outFile = OpenTemplate();
            _u.RemoveDraw("S", "Dup");
            // Copying after the removal checks that the copy carries the reduced drawing too.
            _u.CopySheet("S", "S2");
            _u.Dispose();
            Assert.Equal("Top:0-0,Two:1-1,Six:5-5", Read(outFile, "S", Anchors));
            Assert.Equal("Top:0-0,Two:1-1,Six:5-5", Read(outFile, "S2", Anchors));
        }

        [Fact]
        public void SetNumberFormatStylesTheNamedCellsOnly()
        {
            string outFile = OpenTemplate();
            // Num is E2, so offsets 0 and 1 style E2 and E3, and List with offset 1 styles B3.
            _u.SetNumberFormat("S", "Num", 0, "#,##0.00");
            _u.SetNumberFormat("S", "Num", 1, "0.000");
            _u.SetNumberFormat("S", "List", 1, "0%");
            _u.Dispose();

            Func<WorkbookPart, WorksheetPart, string> styles = (wb, ws) =>
            {
                var ss = wb.WorkbookStylesPart.Stylesheet;
                var xfs = ss.CellFormats.Elements<CellFormat>().ToList();
                // The Count attribute has to match the number of CellFormat elements after new
                // formats are added.
                Assert.Equal(xfs.Count, (int)ss.CellFormats.Count.Value);
                return string.Join(",", new[] { "B2", "B3", "E2", "E3" }.Select(r =>
                {
                    // A cell without a style index uses format 0.
                    var xf = xfs[(int)(ws.Worksheet.Descendants<Cell>().First(c => c.CellReference == r).StyleIndex?.Value ?? 0)];
                    var fmt = ss.NumberingFormats.Elements<NumberingFormat>().Where(n => n.NumberFormatId.Value == xf.NumberFormatId.Value);
                    // Formats are joined with "|" so that duplicate ids would show; an empty part
                    // before "/" means no custom format.
                    return r + ":" + string.Join("|", fmt.Select(n => n.FormatCode.Value)) + "/" + xf.Alignment?.Horizontal?.Value;
                }));
            };
            // E2 and E3 keep the right alignment of their style 1 while gaining a number format,
            // and B2, never styled, has neither.
            Assert.Equal("B2:/,B3:0%/,E2:#,##0.00/Right,E3:0.000/Right", Read(outFile, "S", styles));
        }

        [Fact]
        public void SheetsAreCopiedRenamedHiddenAndDeleted()
        {
            string outFile = OpenTemplate();
            _u.SetCellValue("S", "B", 3u, "set", CellValues.String);
            _u.CopySheet("S", "S2");
            // Changing the copy leaves S's B2 at "2", so the copy is independent, while the
            // earlier "set" in B3 was carried into it.
            _u.SetCellValue("S2", "B", 2u, "changed", CellValues.String);
            _u.ChangeSheetName("S2", "Copy");
            _u.HideSheet("Copy");
            _u.CopySheet("S", "メモ 1");
            _u.CopySheet("S", "1");
            Assert.Equal(4, _u.GetSheetCount());
            Assert.Equal("2", _u.GetCellValue("S", "B", 2u));
            Assert.Equal("changed", _u.GetCellValue("Copy", "B", 2u));
            Assert.Equal("set", _u.GetCellValue("Copy", "B", 3u));

            // "1" ends the name of 'メモ 1', whose Memo stays; S's calculation chain gives i on its first entry only,
            // as Excel writes it; Memo quotes its sheet.
            _u.DeleteSheet("1");
            Assert.Equal("2", _u.GetCellValue("Memo"));
            _u.DeleteSheet("S");
            _u.DeleteSheet("メモ 1");
            Assert.Equal(1, _u.GetSheetCount());
            // With S deleted, the name Title that pointed into it reads as empty.
            Assert.Equal(string.Empty, _u.GetCellValue("Title"));
            _u.Dispose();
            // Local's sheet position drops from 1 to 0, because Copy is the only sheet left; the
            // names on deleted sheets are gone.
            Assert.Equal("Local0=Copy!$B$2", Read(outFile, "Copy", Names));
            Assert.Equal("Copy:Hidden", Read(outFile, "Copy", (wb, ws) =>
                string.Join(",", wb.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name + ":" + s.State?.Value))));
        }

        [Fact]
        public void CopiedSheetsGetTablesOfTheirOwn()
        {
            string outFile = OpenTemplate();
            _u.CopySheet("S", "S2");
            _u.CopySheet("S", "S3");
            _u.Dispose();
            // Each copy gets the next table id and a name built from it, so no two tables in the
            // workbook share an id or name.
            Assert.Equal("1 T,2 CopiedTable2,3 CopiedTable3", Read(outFile, "S", (wb, ws) => string.Join(",",
                wb.WorksheetParts.SelectMany(p => p.TableDefinitionParts).Select(t => t.Table.Id + " " + t.Table.Name).OrderBy(n => n))));
        }

        // --- helpers -------------------------------------------------------------------------

        private string OpenTemplate()
        {
            BuildTemplate(_dir + "tpl.xlsx");
            // The template is rebuilt each call and the utility writes to out.xlsx, which the
            // tests then read.
            _u.OpenExcel(_dir, "tpl.xlsx", _dir, "out.xlsx");
            return _dir + "out.xlsx";
        }

        private static T Read<T>(string path, string sheet, Func<WorkbookPart, WorksheetPart, T> f)
        {
            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                var wb = doc.WorkbookPart;
                // The sheet is found by name and its part through its relationship id; First
                // throws if the name is missing.
                return f(wb, (WorksheetPart)wb.GetPartById(wb.Workbook.Sheets.Elements<Sheet>().First(s => s.Name == sheet).Id));
            }
        }

        private static string Formula(WorksheetPart ws, string cellRef) =>
            ws.Worksheet.Descendants<Cell>().First(c => c.CellReference == cellRef).CellFormula.Text;

        // A local name shows the position of its sheet after its name.
        private static string Names(WorkbookPart wb, WorksheetPart ws) =>
            string.Join(",", wb.Workbook.DefinedNames.Elements<DefinedName>().Select(n => n.Name + n.LocalSheetId?.Value + "=" + n.Text));

        /// <summary>
        /// Each anchor is shown by its shape's name and its zero-based from and to rows.
        /// </summary>
        private static string Anchors(WorkbookPart wb, WorksheetPart ws) =>
            string.Join(",", ws.DrawingsPart.WorksheetDrawing.Elements<DDRI.TwoCellAnchor>().Select(a =>
                a.Descendants<DDRI.NonVisualDrawingProperties>().First().Name + ":" + a.FromMarker.RowId.Text + "-" + a.ToMarker.RowId.Text));

        // Sheet S: A1 shared string, B1..B6 values, C2, D4 and C6 formulas in a calculation chain, E2/E3
        // right-aligned (style 1), nine defined names, five shapes (two named "Dup") and table T on B1:B4;
        // style 0 has no alignment, and its cells no s attribute; there are no custom number formats.
        private static void BuildTemplate(string path)
        {
            using (var doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                // The single shared string has index 0, which is the value of A1.
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("Label")));
                wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
                    new Fonts(new Font()), new Fills(new Fill()), new Borders(new Border()),
                    new CellFormats(new CellFormat { NumberFormatId = 0 }, Xf(HorizontalAlignmentValues.Right)) { Count = 2 });
                var ws = wb.AddNewPart<WorksheetPart>();
                // Row 5 is left out, so the sheet data has a gap that moves and copies must keep.
                ws.Worksheet = new Worksheet(new SheetData(
                    new Row(new Cell(new CellValue("0")) { CellReference = "A1", DataType = CellValues.SharedString }, C("B1", "t")) { RowIndex = 1 },
                    new Row(C("B2", "2"), C("C2", "5", "B2+B3"), C("E2", "1.5", null, 1)) { RowIndex = 2 },
                    new Row(C("B3", "3"), C("E3", "2.5", null, 1)) { RowIndex = 3 },
                    new Row(C("B4", "4"), C("D4", "16", "B4*4+A14+Sheet4!A1")) { RowIndex = 4 },
                    new Row(C("B6", "six"), C("C6", "0", "SUM($B$1:$B$4)+LOG10(B4)")) { RowIndex = 6 }));
                var dp = ws.AddNewPart<DrawingsPart>();
                // Zero-based rows 0, 1, 5, 9 and 10 put the shapes on sheet rows 1, 2, 6, 10 and
                // 11.
                dp.WorksheetDrawing = new DDRI.WorksheetDrawing(Shape("Top", 0), Shape("Two", 1), Shape("Six", 5), Shape("Dup", 9), Shape("Dup", 10));
                ws.Worksheet.Append(new Drawing { Id = ws.GetIdOfPart(dp) });
                var tp = ws.AddNewPart<TableDefinitionPart>();
                tp.Table = new Table(new TableColumns(new TableColumn { Id = 1, Name = "t" }) { Count = 1 }) { Id = 1, Name = "T", DisplayName = "T", Reference = "B1:B4" };
                ws.Worksheet.Append(new TableParts(new TablePart { Id = ws.GetIdOfPart(tp) }) { Count = 1 });
                wb.Workbook = new Workbook(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "S" }),
                    new DefinedNames(new[] { "Title=S!$B$1", "List=S!$B$2", "Range=S!$B$2:$B$20", "Num=S!$E$2", "Six=S!$B$6", "Memo='メモ 1'!$B$2", "Cols=S!$A:$B", "Area=S!$B$3,S!$D$4", "Local=Copy!$B$2" }
                        .Select(s => new DefinedName(s.Split('=')[1]) { Name = s.Split('=')[0] })));
                ((DefinedName)wb.Workbook.DefinedNames.LastChild).LocalSheetId = 1; // the place of Copy
                // An entry without a sheet id takes the sheet of the entry before it, so all three
                // belong to sheet 1.
                wb.AddNewPart<CalculationChainPart>().CalculationChain = new CalculationChain(
                    new CalculationCell { CellReference = "C2", SheetId = 1 }, new CalculationCell { CellReference = "D4" }, new CalculationCell { CellReference = "C6" });
            }
        }

        private static CellFormat Xf(HorizontalAlignmentValues h) =>
            new CellFormat(new Alignment { Horizontal = h }) { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 };

        private static Cell C(string r, string v, string f = null, uint s = 0)
        {
            // The first character picks the type: "1.5" is a number, while "t" and "six" are
            // strings.
            var c = new Cell(new CellValue(v)) { CellReference = r, StyleIndex = s > 0 ? (UInt32Value)s : null, DataType = char.IsDigit(v[0]) ? CellValues.Number : CellValues.String };
            // The formula is prepended because the schema puts f before v in a cell.
            if (f != null) c.PrependChild(new CellFormula(f));
            return c;
        }

        /// <summary>
        /// The from and to markers share a row and span columns 5 to 6, so each shape sits on
        /// exactly one row.
        /// </summary>
        private static DDRI.TwoCellAnchor Shape(string name, int row) => new DDRI.TwoCellAnchor(
            new DDRI.FromMarker(new DDRI.ColumnId("5"), new DDRI.ColumnOffset("0"), new DDRI.RowId(row.ToString()), new DDRI.RowOffset("0")),
            new DDRI.ToMarker(new DDRI.ColumnId("6"), new DDRI.ColumnOffset("0"), new DDRI.RowId(row.ToString()), new DDRI.RowOffset("0")),
            new DDRI.Shape(new DDRI.NonVisualShapeProperties(new DDRI.NonVisualDrawingProperties { Id = 1, Name = name },
                new DDRI.NonVisualShapeDrawingProperties()), new DDRI.ShapeProperties()),
            new DDRI.ClientData());
    }
}
