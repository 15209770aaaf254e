/*
 * Reads and edits an Open XML spreadsheet through one static SpreadsheetDocument field that every
 * instance and the static helpers share, so a caller opens or creates a document with OpenExcel or
 * CreateExcel, works on it, then calls Save and Dispose. Cells are reached in three ways: by a
 * workbook defined name whose text is split into sheet, column letters and row (optionally moved
 * down by an index of rows), by sheet name with column letters and a one-based row, or by
 * zero-based row and column positions. MoveRow and CopyRow open space in a sheet and keep cell
 * references, formulas, merged ranges, page breaks, the calculation chain, defined names and
 * drawing anchors in step by rewriting row numbers, mostly with regular expressions. Copying a
 * sheet renumbers its tables, and deleting one drops pivot caches and fixes local defined names
 * and the calculation chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DDRI = DocumentFormat.OpenXml.Drawing.Spreadsheet;

namespace Torlafen.Framework2010.Utility.OpenXml
{
    public class SpreadSheetUtility
    {
        #region global variant
        /// <summary>
        /// The document every method works on. Because it is static, all instances share it, so
        /// opening a file in one instance changes the target of every other instance. OpenExcel and
        /// CreateExcel overwrite it without disposing the previous document, so Dispose should come
        /// before the next open.
        /// </summary>
        private static SpreadsheetDocument _document;
        #endregion
        #region "Excel創建及讀取"

        /// <summary>
        /// 複製範本檔案並重新命名為目的檔案名稱
        /// </summary>
        public void OpenExcel(string templateFilePath, string xlsTempFileName, string createFilePath, string xlsFileName)
        {
            // The paths are joined by plain concatenation, so each directory argument must end
            // with a separator. File.Copy without overwrite throws an IOException when the
            // destination already exists. The template itself is never opened, so it stays
            // unchanged.
            File.Copy(templateFilePath + xlsTempFileName, createFilePath + xlsFileName);

            // The copy is opened for editing, and every later call works on the copy.
            _document = SpreadsheetDocument.Open(createFilePath + xlsFileName, true);
        }
        /// <summary>
        ///  以資料流開啟Excel
        /// </summary>
        public void OpenExcel(Stream stream, bool isEditable)
        {
            // With isEditable false the package is opened read-only, which suits the reading
            // methods only.
            _document = SpreadsheetDocument.Open(stream, isEditable);
        }
        /// <summary>
        /// Creates a workbook holding exactly one empty sheet with sheet id 1 and makes it the
        /// current document. The directory is created when missing, and the file path is
        /// createFilePath + xlsFileName joined without a separator.
        /// </summary>
        public void CreateExcel(string createFilePath, string xlsFileName, string sheetName)
        {
            if (!System.IO.Directory.Exists(createFilePath))
            {
                System.IO.Directory.CreateDirectory(createFilePath);
            }
            _document = SpreadsheetDocument.Create(createFilePath + xlsFileName, SpreadsheetDocumentType.Workbook);
            WorkbookPart workbookpart = _document.AddWorkbookPart();
            workbookpart.Workbook = new Workbook();
            WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
            worksheetPart.Worksheet = new Worksheet(new SheetData());
            // The sheet entry links the tab name to the worksheet part through the part's
            // relationship id; without it the part would exist in the package but show no tab.
            Sheets sheets = _document.WorkbookPart.Workbook.AppendChild<Sheets>(new Sheets());
            Sheet sheet = new Sheet()
            {
                Id = _document.WorkbookPart.GetIdOfPart(worksheetPart),
                SheetId = 1,
                Name = sheetName
            };
            sheets.Append(sheet);
            workbookpart.Workbook.Save();
        }

        /// <summary>
        /// Adds an empty worksheet to the current workbook and lists it under sheetName. sheetCnt
        /// becomes the sheet id as given, so the caller must keep it unique; CopySheet instead
        /// takes the largest id plus one.
        /// </summary>
        public void CreateSheet(string sheetName, uint sheetCnt)
        {
            WorkbookPart workbookpart = _document.WorkbookPart;
            WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
            Worksheet worksheet = new Worksheet();
            SheetData sheetData = new SheetData();

            worksheet.AppendChild(sheetData);
            worksheetPart.Worksheet = worksheet;
            Sheets sheets = _document.WorkbookPart.Workbook.GetFirstChild<Sheets>();

            // With an empty sheet list the method returns after the worksheet part has been added,
            // so that part stays in the package with no sheet entry.
            if (sheets.Count() == 0)
                return;

            Sheet sheet = new Sheet()
            {
                Id = _document.WorkbookPart.GetIdOfPart(worksheetPart),
                SheetId = sheetCnt,
                Name = sheetName
            };
            sheets.Append(sheet);
        }

        /// <summary>
        /// Saves the workbook part only. When the workbook has calculation properties, both flags
        /// ask for every formula to be recalculated on load. Cached results, such as sums over
        /// values written by SetCellValue or formulas set by SetCellFormula without a value, are
        /// then refreshed when the file is opened.
        /// </summary>
        public void Save()
        {
            if (_document.WorkbookPart.Workbook.CalculationProperties != null)
            {
                _document.WorkbookPart.Workbook.CalculationProperties.ForceFullCalculation = true;
                _document.WorkbookPart.Workbook.CalculationProperties.FullCalculationOnLoad = true;
            }
            _document.WorkbookPart.Workbook.Save();
        }

        /// <summary>
        /// Disposing closes the package, but the static field still refers to it afterwards, so a
        /// new OpenExcel or CreateExcel is needed before any other call.
        /// </summary>
        public void Dispose()
        {
            _document.Dispose();
        }

        /// <summary>
        /// Counts the sheets listed in the workbook, hidden ones included.
        /// </summary>
        public int GetSheetCount()
        {
            WorkbookPart wbPart = _document.WorkbookPart;
            return wbPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>().Count();
        }

        public int GetRowCount()
        {
            WorkbookPart wbPart = _document.WorkbookPart;
            // Counts the row elements of the first worksheet part the workbook part enumerates.
            // Only rows stored in the file count, so blank rows that were never written are left
            // out and the count can be smaller than the last row number.
            WorksheetPart wsPart = wbPart.WorksheetParts.First();
            SheetData data = wsPart.Worksheet.Elements<SheetData>().First();
            return data.Elements<Row>().Count();
        }

        public int GetCellCount(int rowNo)
        {
            WorkbookPart wbPart = _document.WorkbookPart;
            WorksheetPart wsPart = wbPart.WorksheetParts.First();
            SheetData data = wsPart.Worksheet.Elements<SheetData>().First();
            // rowNo is a zero-based position among the stored row elements, not a row number. The
            // result counts stored cells only: a row holding A1 and C1 gives 2. A position past
            // the last stored row makes ElementAt throw.
            Row row = data.Elements<Row>().ElementAt(rowNo);
            return row.Elements<Cell>().Count();
        }

        public void SetCellValue(string cellName, string value, CellValues dataType)
        {
            // The name is looked up among the workbook's defined names by exact, case-sensitive
            // match; when none matches, the call does nothing.
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return;
            }
            // The name's text is a reference such as 'Sheet 1'!$B$3. Splitting on "!" gives the
            // sheet part, whose quotes are dropped ("Sheet 1"), and the cell part, whose "$" signs
            // are dropped ("B3"), which yields column B and row 3.
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string sheetName = reference[0].Replace("'", "");
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", ""));
            SetCellValue(sheetName, ColumnName, rowIndex, value, dataType);
        }

        public void SetCellValue(string cellName, int index, string value, CellValues dataType)
        {
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string sheetName = reference[0].Replace("'", "");
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            // index moves the target down that many rows from the named cell: with the name at
            // $B$3 and index 2, row 5 of column B is written.
            uint rowIndex = GetRowIndex(reference[1].Replace("$", "")) + (uint)index;
            SetCellValue(sheetName, ColumnName, rowIndex, value, dataType);
        }

        public void SetCellValue(string sheetName, string cellName, string value, CellValues dataType)
        {
            // The sheet part of the name's text is not used; the column and row it gives are
            // applied to the sheet named by sheetName, so one name can address the same cell on
            // several sheets of the same layout.
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", ""));
            SetCellValue(sheetName, ColumnName, rowIndex, value, dataType);
        }

        public void SetCellValue(string sheetName, string cellName, int index, string value, CellValues dataType)
        {
            // The sheet comes from sheetName and the row is the named row plus index, combining
            // the two previous overloads.
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", "")) + (uint)index;
            SetCellValue(sheetName, ColumnName, rowIndex, value, dataType);
        }

        /// <summary>
        /// Writes into an existing cell only. A missing sheet, a missing row, or a row without a
        /// cell whose reference matches ColumnName + rowIndex makes the call a no-op, so target
        /// cells must already exist in the file. The positional overloads create cells instead.
        /// </summary>
        public void SetCellValue(string sheetName, string ColumnName, uint rowIndex, string value, CellValues dataType)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return;
            }
            Row row = GetRow(wsPart.Worksheet, rowIndex);
            if (row == null)
            {
                return;
            }
            // The comparison ignores case: ColumnName "B" and rowIndex 5 look for "B5", and a
            // stored "b5" also matches.
            var cells = row.Elements<Cell>().Where(c => string.Compare(c.CellReference.Value, ColumnName + rowIndex.ToString(), true) == 0);
            if (cells == null || cells.Count() == 0)
            {
                return;
            }
            Cell cell = cells.First();

            // The new text replaces the cell value, and the next line puts an empty formula
            // element in place of any formula the cell had.
            cell.CellValue = new CellValue(value);
            cell.CellFormula = new CellFormula(string.Empty);
            // A Number request whose value InputCheck.IsDecimal rejects is typed as String
            // instead, and the method returns before dataType is applied.
            if (dataType == CellValues.Number && !InputCheck.IsDecimal(value))
            {
                cell.DataType = new EnumValue<CellValues>(CellValues.String);
                return;
            }
            cell.DataType = new EnumValue<CellValues>(dataType);
        }

        /// <summary>
        /// Uses the first worksheet part and zero-based positions. InsertCellInWorksheet creates
        /// any missing rows and cells up to the target, so, unlike the name-based overloads, this
        /// writes even into an empty sheet.
        /// </summary>
        public void SetCellValue(int rowNo, int colNo, string value, CellValues dataType)
        {
            Cell curCell = InsertCellInWorksheet(rowNo, colNo);
            curCell.DataType = new EnumValue<CellValues>(dataType);
            curCell.CellValue = new CellValue(value);
        }

        public void SetCellValue(string sheetName, int rowNo, int colNo, string value, CellValues dataType)
        {
            // Works like the previous overload on the sheet named sheetName. An unknown name
            // leaves the worksheet part null inside InsertCellInWorksheet, and the call throws
            // there.
            Cell curCell = InsertCellInWorksheet(rowNo, colNo, sheetName);
            curCell.DataType = new EnumValue<CellValues>(dataType);
            curCell.CellValue = new CellValue(value);
        }

        /// <summary>
        /// The member names are written into the formula text exactly as they are, so each must
        /// equal a spreadsheet function name.
        /// </summary>
        public enum FormulaType
        {
            SUM, MAX, MIN, AVERAGE
        }

        /// <summary>
        /// Puts an aggregate over one column into a cell. All indexes are zero-based positions in
        /// the same column colNo, and the cells at the range ends are created when missing so their
        /// references can be read. Example: rowNo 10, colNo 1, fRowNo 1 and tRowNo 8 give the
        /// formula SUM(B2:B9) in cell B11. No cached value is written, so the result appears once
        /// the file is recalculated.
        /// </summary>
        public void SetCellFormula(string sheetName, int rowNo, int colNo, int fRowNo, int tRowNo, FormulaType type)
        {
            Cell cell = InsertCellInWorksheet(rowNo, colNo, sheetName);
            var fromCell = InsertCellInWorksheet(fRowNo, colNo, sheetName);
            var toCell = InsertCellInWorksheet(tRowNo, colNo, sheetName);
            string formulaString = string.Format("{0}({1}:{2})", type, fromCell.CellReference, toCell.CellReference);
            cell.CellFormula = new CellFormula(formulaString);
        }

        public string GetCellValue(string cellName)
        {
            // Resolves the name as the matching SetCellValue overload does. It returns an empty
            // string for an unknown name, a missing sheet, row or cell, or a cell with no value.
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return string.Empty;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string sheetName = reference[0].Replace("'", "");
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", ""));
            return GetCellValue(sheetName, ColumnName, rowIndex);
        }

        public string GetCellValue(string cellName, int index)
        {
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return string.Empty;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string sheetName = reference[0].Replace("'", "");
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", "")) + (uint)index;
            return GetCellValue(sheetName, ColumnName, rowIndex);
        }

        public string GetCellValue(string sheetName, string cellName)
        {
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return string.Empty;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", ""));
            return GetCellValue(sheetName, ColumnName, rowIndex);
        }

        public string GetCellValue(string sheetName, string cellName, int index)
        {
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return string.Empty;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string ColumnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", "")) + (uint)index;
            return GetCellValue(sheetName, ColumnName, rowIndex);
        }

        /// <summary>
        /// Returns the text of an existing cell. Shared-string cells hold an index into the
        /// workbook's shared string table, read here from the first SharedStringTablePart. Other
        /// cells return their stored text, so a number comes back as written in the file and a
        /// formula cell gives its last cached result.
        /// </summary>
        public string GetCellValue(string sheetName, string ColumnName, uint rowIndex)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return string.Empty;
            }
            Row row = GetRow(wsPart.Worksheet, rowIndex);
            if (row == null)
            {
                return string.Empty;
            }
            var cells = row.Elements<Cell>().Where(c => string.Compare(c.CellReference.Value, ColumnName + rowIndex.ToString(), true) == 0);
            if (cells == null || cells.Count() == 0)
            {
                return string.Empty;
            }
            Cell cell = cells.First();
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                SharedStringTablePart sharedString = _document.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First();
                SharedStringItem[] items = sharedString.SharedStringTable.Elements<SharedStringItem>().ToArray();
                // Text is the item's plain text child. An item made only of formatted runs has
                // none, and then an empty string is returned rather than the runs' text.
                if (items[int.Parse(cell.CellValue.Text)].Text == null)
                {
                    return string.Empty;
                }
                return items[int.Parse(cell.CellValue.Text)].Text.Text;
            }
            else
            {
                if (cell.CellValue == null)
                {
                    return string.Empty;
                }
                return cell.CellValue.Text;
            }
        }

        /// <summary>
        /// Takes a zero-based row and column on the first worksheet part: (0, 0) reads A1 and (2,
        /// 1) reads B3. Unlike the name-based readers, a missing cell or value gives null instead
        /// of an empty string.
        /// </summary>
        public string GetCellValue(int rowNo, int colNo)
        {
            string standardColumnName = GetStandardExcelColumnName(colNo + 1);
            Cell cell = GetCell(rowNo, standardColumnName);
            if (cell == null || cell.CellValue == null)
            {
                return null;
            }
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                SharedStringTablePart sharedString = _document.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First();
                SharedStringItem[] items = sharedString.SharedStringTable.Elements<SharedStringItem>().ToArray();
                // InnerText joins the text of every run, so items with formatted runs are returned
                // in full here, unlike the overload above.
                return items[int.Parse(cell.CellValue.Text)].InnerText;
            }
            else
            {
                return cell.CellValue.Text;
            }
        }

        /// <summary>
        /// rowNo and colNo are zero-based positions among the stored rows and among that row's
        /// stored cells, not row numbers or column letters, so on a sheet with gaps a position can
        /// reach a later row or column. An unknown sheet name, or a position past the end, throws.
        /// </summary>
        public string GetCellValueByColumnName(string sheetName, int rowNo, int colNo)
        {
            uint sheetno = 0;
            WorksheetPart sheet = GetWorksheetPartByName(sheetName, ref sheetno);


            SheetData sd = sheet.Worksheet.Elements<SheetData>().First();
            DocumentFormat.OpenXml.Spreadsheet.Row r = sd.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>().ElementAt(rowNo);
            DocumentFormat.OpenXml.Spreadsheet.Cell c = r.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>().ElementAt(colNo);
            if (c.CellValue == null)
            {
                return null;
            }
            // The raw stored text is returned, so a shared-string cell gives its table index here,
            // not the string.
            return c.CellValue.Text;
        }

        /// <summary>
        /// Returns one DataTable row per stored cell of the given one-based row, holding the column
        /// letters and the value, or null when the sheet or row is missing. Shared strings are
        /// resolved as in GetCellValue. Stored cells without a value appear with an empty value,
        /// and cells never stored do not appear.
        /// </summary>
        public DataTable GetRowValues(string sheetName, uint rowIndex)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return null;
            }
            Row row = GetRow(wsPart.Worksheet, rowIndex);
            if (row == null)
            {
                return null;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("ColumnName", typeof(string));
            dt.Columns.Add("Value", typeof(string));
            foreach (Cell cell in row)
            {
                DataRow drItem = dt.NewRow();
                // CellReference gives a reference such as D7, from which GetColumnName keeps D.
                string val = cell.CellReference.ToString();
                drItem["ColumnName"] = GetColumnName(val);
                string value = string.Empty;
                if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                {
                    SharedStringTablePart sharedString = _document.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First();
                    SharedStringItem[] items = sharedString.SharedStringTable.Elements<SharedStringItem>().ToArray();
                    if (items[int.Parse(cell.CellValue.Text)].Text != null)
                    {
                        value = items[int.Parse(cell.CellValue.Text)].Text.Text;
                    }
                }
                else
                {
                    if (cell.CellValue != null)
                    {
                        value = cell.CellValue.Text;
                    }
                }
                drItem["Value"] = value;
                dt.Rows.Add(drItem);
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// Converts zero-based positions to an A1-style reference: (2, 1) gives B3, the reference
        /// InsertCellInWorksheet assigns at that position on a sheet without gaps.
        /// </summary>
        public string GetCellName(int rowNo, int colNo)
        {
            return GetStandardExcelColumnName(colNo + 1) + (rowNo + 1).ToString();
        }

        /// <summary>
        /// Reads the row span of a defined name. The cell part is stripped of "$" and split on ":",
        /// and each end's first run of digits becomes a row: Sheet1!$3:$7 gives 3 and 7, and
        /// Sheet1!$B$3:$D$7 also gives 3 and 7. For a single cell such as $B$3 there is no second
        /// end, so rowIndex2 is set to 0; an unknown name leaves both values unchanged.
        /// </summary>
        public void GetMergeRowIndx(string sheetName, string rowName, ref uint rowIndex1, ref uint rowIndex2)
        {
            IEnumerable<DefinedName> names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == rowName);
            if (names.Count() == 0)
            {
                return;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string intersection = (reference[1].Replace("$", ""));
            rowIndex1 = GetMergeRowIndex(intersection, 0);
            rowIndex2 = GetMergeRowIndex(intersection, 1);
        }

        /// <summary>
        /// Hides or shows every row in the span of the defined name, both ends included. The locals
        /// sheetId1 and sheetId2 hold these row numbers. A 0 in either, as a single-cell or unknown
        /// name gives, stops the call before anything changes. The loop ends at the first row
        /// missing from the file, leaving later rows as they were.
        /// </summary>
        public void RowHidden(string sheetName, string rowName, bool hidden)
        {
            uint sheetId1 = 0;
            uint sheetId2 = 0;
            GetMergeRowIndx(sheetName, rowName, ref sheetId1, ref sheetId2);
            if (sheetId1 == 0 || sheetId2 == 0)
            {
                return;
            }
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return;
            }
            for (uint rowIndex = sheetId1; rowIndex <= sheetId2; rowIndex++)
            {
                Row row = GetRow(wsPart.Worksheet, rowIndex);
                if (row == null)
                {
                    return;
                }
                row.Hidden = hidden;
            }
        }

        /// <summary>
        /// Hides or shows one stored row by its one-based number; a missing sheet or row does
        /// nothing.
        /// </summary>
        public void RowHidden(string sheetName, uint rowIndex, bool hidden)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return;
            }
            Row row = GetRow(wsPart.Worksheet, rowIndex);
            if (row == null)
            {
                return;
            }
            row.Hidden = hidden;
        }

        /// <summary>
        /// Column entries cover spans from Min to Max, and columnIndex is one-based (1 is column
        /// A). Only an entry whose span is exactly that one column is changed; otherwise a
        /// one-column entry is appended, so a column inside a wider span gets a second entry of its
        /// own. The worksheet must already have a cols element.
        /// </summary>
        public void ColumnHidden(string sheetName, uint columnIndex, bool hidden)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return;
            }
            Columns cs = wsPart.Worksheet.GetFirstChild<Columns>();
            var columns = cs.Elements<Column>().Where(c => (uint)c.Min == columnIndex && (uint)c.Max == columnIndex);
            if (columns.Count() == 0)
            {
                Column column = new Column() { Min = columnIndex, Max = columnIndex, CustomWidth = true, Hidden = hidden };
                cs.Append(column);
            }
            else
            {
                columns.First().Hidden = hidden;
            }
        }

        /// <summary>
        /// Removes every drawing anchor holding a shape whose non-visual name equals cellName
        /// exactly. Only shape elements (local name sp) are examined, so pictures, charts and
        /// groups are never removed. An unknown sheet, or a sheet without a drawing, throws.
        /// </summary>
        public void RemoveDraw(string sheetName, string cellName)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            // A copy of the list, so removing an anchor does not end the loop.
            foreach (OpenXmlElement item in wsPart.DrawingsPart.WorksheetDrawing.ToList())
            {
                foreach (OpenXmlElement child in item.ChildElements)
                {
                    if (child.LocalName != "sp")
                    {
                        continue;
                    }
                    foreach (OpenXmlElement cell in child)
                    {
                        if (cell.LocalName != "nvSpPr")
                        {
                            continue;
                        }
                        DDRI.NonVisualDrawingProperties nvpr = cell.GetFirstChild<DDRI.NonVisualDrawingProperties>();
                        if ((string)nvpr.Name == cellName)
                        {
                            // The whole anchor goes, with its position markers, not only the
                            // shape.
                            item.Remove();
                        }
                    }
                }
            }
        }

        #region "Excel複製表單到另一個檔案"

        /// <summary>
        /// Copies a sheet within the same workbook under clonedSheetName. The part goes out to a
        /// throwaway in-memory package and back, because AddPart with a part of another package
        /// copies that part together with the parts it links to, such as drawings and tables. The
        /// copy brought back is a new part of this workbook.
        /// </summary>
        public void CopySheet(string sheetName, string clonedSheetName)
        {
            WorkbookPart wbPart = _document.WorkbookPart;
            WorksheetPart wsPart = GetWorkSheetPart(wbPart, sheetName);

            MemoryStream fileStream = new MemoryStream();

            // Open the document.
            SpreadsheetDocument spreadsheet = SpreadsheetDocument.Create(fileStream, _document.DocumentType);

            // Add a new workbook part.
            WorkbookPart newWbPart = spreadsheet.AddWorkbookPart();

            // The clone is taken from the saved parts, so the edits made so far are saved first.
            wsPart.Worksheet.Save();
            wsPart.DrawingsPart?.WorksheetDrawing.Save();
            // Cloning  worksheet part from original spreadsheet to the new workbook.
            WorksheetPart replicaWsPart = newWbPart.AddPart(wsPart);
            // sWorkBook is the second copy, now inside the current workbook. Its tables still
            // carry the source's ids and names until FixupTableParts changes them.
            WorksheetPart sWorkBook = wbPart.AddPart(replicaWsPart);
            // The temporary package and its stream are no longer needed.
            spreadsheet.Dispose();
            fileStream.Dispose();

            // Changing table definition and table id on the replica worksheet.
            int sheetNumTableDefParts = wsPart.GetPartsCountOfType<TableDefinitionPart>();
            // The new table ids start after the largest table id in the workbook, so the ids and
            // names of every copy stay unique.
            int tableId = wbPart.WorksheetParts.SelectMany(p => p.TableDefinitionParts).Select(t => (int)t.Table.Id.Value).DefaultIfEmpty(0).Max();

            // tableId is passed by ref and ends at the last id given out.
            if (sheetNumTableDefParts > 0)
                FixupTableParts(ref tableId, sWorkBook, sheetNumTableDefParts);

            Sheets allSheet = wbPart.Workbook.GetFirstChild<Sheets>();
            uint sheetId = 0;
            foreach (Sheet item in allSheet)
            {
                if (item.SheetId > sheetId)
                    sheetId = item.SheetId;
            }

            //Create a reference to our cloned worksheet.
            Sheet cClonedSheet = new Sheet();
            cClonedSheet.Name = clonedSheetName;
            cClonedSheet.Id = wbPart.GetIdOfPart(sWorkBook);
            // The new sheet id is one more than the largest in use: ids 1, 2 and 5 give 6. The new
            // tab is appended last.
            cClonedSheet.SheetId = sheetId + 1;

            allSheet.Append(cClonedSheet);
        }
        #endregion
        #region "Excel複製方法"
        /// <summary>
        /// Looks up the sheet entry by exact name and returns its worksheet part; an unknown name
        /// makes First throw.
        /// </summary>
        private static WorksheetPart GetWorkSheetPart(WorkbookPart workbookPart, string sheetName)
        {
            string relId = workbookPart.Workbook.Descendants<Sheet>().Where(s => s.Name.Value.Equals(sheetName)).First().Id;
            WorksheetPart wsPart = (WorksheetPart)workbookPart.GetPartById(relId);
            return wsPart;
        }

        /// <summary>
        /// Gives each table on the copied sheet the next id after tableId and a name built from it.
        /// With tableId 3 and two tables, the ids become 4 and 5 and the names CopiedTable4 and
        /// CopiedTable5. Each table is saved to its part at once.
        /// </summary>
        private static void FixupTableParts(ref int tableId, WorksheetPart worksheetPart, int numTableDefParts)
        {
            foreach (TableDefinitionPart newPart in worksheetPart.TableDefinitionParts)
            {
                tableId++;
                newPart.Table.Id = (uint)tableId;
                newPart.Table.DisplayName = "CopiedTable" + tableId;
                newPart.Table.Name = "CopiedTable" + tableId;
                newPart.Table.Save();
            }
        }

        private static void CleanView(WorksheetPart worksheetPart)
        {
            SheetViews views = worksheetPart.Worksheet.GetFirstChild<SheetViews>();
            if (views != null)
            {
                views.Remove();
                worksheetPart.Worksheet.Save();
            }
        }
        #endregion

        #region "Excel刪除及隱藏表單"

        /// <summary>
        /// Renames only the sheet entry, so defined names and formulas that spell the old name keep
        /// that text. An unknown name does nothing, and the new name is not compared with existing
        /// ones.
        /// </summary>
        public void ChangeSheetName(string sheetName, string newSheetName)
        {
            IEnumerable<Sheet> sheets = _document.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>().Where(s => (string)s.Name == sheetName);
            if (sheets.Count() == 0)
            {
                return;
            }
            Sheet sheet = sheets.First();
            sheet.Name = newSheetName;
        }

        /// <summary>
        /// Hides the sheet's tab; the worksheet, its data and its position are kept.
        /// </summary>
        public void HideSheet(string sheetName)
        {
            IEnumerable<Sheet> sheets = _document.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>().Where(s => (string)s.Name == sheetName);
            if (sheets.Count() == 0)
            {
                return;
            }
            Sheet sheet = sheets.First();
            sheet.State = SheetStateValues.Hidden;
        }

        /// <summary>
        /// Makes sheetName the selected and active tab. The loop clears the selection flag in the
        /// first view of each sheet and records the one-based position of sheetName in tab order.
        /// ActiveTab takes the zero-based position, so the second of three sheets gives currSheetId
        /// 2 and ActiveTab 1. Each sheet must have a sheetViews element, and the workbook a
        /// bookViews element.
        /// </summary>
        public void ActiveSheet(string sheetName)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = null;
            Worksheet sheet = null;
            SheetViews views = null;
            SheetView view = null;

            uint sheetCount = 0;

            uint currSheetId = 0;
            var objSheets = _document.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>();
            foreach (Sheet objSheet in objSheets)
            {
                sheetCount++;
                sheetId = objSheet.SheetId;
                var relID = objSheet.Id.Value;
                wsPart = (WorksheetPart)(_document.WorkbookPart.GetPartById(relID));
                sheet = wsPart.Worksheet;
                views = sheet.GetFirstChild<SheetViews>();
                view = views.Elements<SheetView>().First();
                view.TabSelected = false;
                if (sheetName == objSheet.Name.Value)
                    currSheetId = sheetCount;
            }
            wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            sheet = wsPart.Worksheet;
            views = sheet.GetFirstChild<SheetViews>();
            view = views.Elements<SheetView>().First();
            view.TabSelected = true;
            var bok = _document.WorkbookPart.Workbook.GetFirstChild<BookViews>().Elements<WorkbookView>().First();
            bok.ActiveTab = (currSheetId - 1);
        }

        /// <summary>
        /// Deletes a sheet and the workbook data tied to it: pivot caches sourced from it, its
        /// entry and worksheet part, the defined names that point into it, and its calculation
        /// chain entries. Pivot caches are collected first and deleted after the loop, because
        /// deleting a part while enumerating the part list would change that list.
        /// </summary>
        public void DeleteSheet(string sheetName)
        {
            WorkbookPart workbookPart = _document.WorkbookPart;
            var pvtTableCacheParts = workbookPart.PivotTableCacheDefinitionParts;
            Dictionary<PivotTableCacheDefinitionPart, string> pvtTablesToDelete =
               new Dictionary<PivotTableCacheDefinitionPart, string>();
            foreach (var pvtTableCachePart in pvtTableCacheParts)
            {
                PivotCacheDefinition pvtCacheDef = pvtTableCachePart.PivotCacheDefinition;
                // The cache's worksheet source sheet name is compared exactly with sheetName.
                var cacheSource = pvtCacheDef.Descendants<CacheSource>().Where(
                    s => (string)s.WorksheetSource.Sheet == sheetName);
                if (cacheSource.Count() > 0)
                {
                    pvtTablesToDelete.Add(
                            pvtTableCachePart,
                            pvtTableCachePart.ToString()
                        );
                }
            }

            foreach (var pvtTableCache in pvtTablesToDelete)
            {
                workbookPart.DeletePart(pvtTableCache.Key);
            }

            Sheet selectSheet = workbookPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == sheetName).FirstOrDefault();
            uint Sheetid = selectSheet.SheetId;
            // The position of the sheet, which a local defined name holds as its localSheetId.
            uint sheetIndex = (uint)workbookPart.Workbook.Descendants<Sheet>().ToList().IndexOf(selectSheet);

            WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(selectSheet.Id);

            // The sheet entry and its part are removed together, so no tab is left pointing at a
            // deleted part.
            selectSheet.Remove();
            workbookPart.DeletePart(worksheetPart);

            // delete the defined names
            DefinedNames definedNames = workbookPart.Workbook.Descendants<DefinedNames>().FirstOrDefault();
            if (definedNames != null)
            {
                // The list is copied first so names can be removed while looping. Example with
                // sheetName Data at position 1: Data!$A$1, 'Data'!$A$1 and SUM(Data!A1) match and
                // are removed, and OldData!A1 does not, since the sheet name must start the text
                // or follow "," or "(". A local name with localSheetId 2 becomes 1.
                foreach (DefinedName child in definedNames.Elements<DefinedName>().ToList())
                {
                    // Sheet! or 'Sheet 1'! at the start of the text or after "," or "(". Local names
                    // of the later sheets move up one position.
                    if (Regex.IsMatch(child.Text, "(^|[,(])('?)" + Regex.Escape(sheetName) + @"\2!"))
                        child.Remove();
                    else if (child.LocalSheetId?.Value > sheetIndex)
                        child.LocalSheetId = child.LocalSheetId.Value - 1;
                }
            }

            // delete the cachedFormulas
            CalculationChainPart calculationChainPart = workbookPart.CalculationChainPart;
            if (calculationChainPart != null)
            {
                // A calc cell with no i attribute keeps the sheet id of the entry before it.
                int sId = 0;
                // Example: entries i="2" r="A1", r="A2" and i="3" r="B1" with Sheetid 2 remove A1
                // and A2, because A2 inherits 2 from the entry before it. The assignment inside
                // the filter needs the entries in document order, which ToList walks once.
                var cachedFormulas = calculationChainPart.CalculationChain.Descendants<CalculationCell>().Where(c => (sId = c.SheetId != null ? c.SheetId.Value : sId) == Sheetid).ToList();
                foreach (CalculationCell cell in cachedFormulas)
                {
                    cell.Remove();
                }

                // A chain left with no entries is removed together with its part.
                if (calculationChainPart.CalculationChain.Count() == 0)
                    workbookPart.DeletePart(calculationChainPart);
            }
        }
        #endregion

        /// <summary>
        /// Shifts every row numbered moveRow or later down by moveRowCnt, leaving moveRowCnt
        /// unstored row numbers from moveRow on. Nothing is deleted, and row elements keep their
        /// order in the file. Formulas in every row, shared formula ranges, merged ranges, this
        /// sheet's calculation chain entries and defined names, and drawing anchors follow the
        /// shift. An unknown sheet name throws.
        /// </summary>
        public void MoveRow(string sheetName, uint moveRow, uint moveRowCnt)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            Worksheet worksheet = wsPart.Worksheet;
            SheetData sheetData = worksheet.GetFirstChild<SheetData>();
            var rows = sheetData.Descendants<Row>();
            foreach (Row row in rows)
            {
                // The target number is computed for every row, but only rows at or after moveRow
                // are renumbered. For the other rows it only passes the shift, modifyRow minus
                // checkRow = moveRowCnt, to ChangeCellFormula.
                uint modifyRow = Convert.ToUInt32(row.RowIndex.Value + moveRowCnt);
                foreach (Cell cell in row.Elements<Cell>())
                {                    
                    uint checkRow = row.RowIndex.Value;
                    if (row.RowIndex.Value >= moveRow)
                    {
                        string cellReference = cell.CellReference.Value;
                        // The row number text inside the reference is replaced: B12 with
                        // moveRowCnt 3 becomes B15. Column letters hold no digits, so only the row
                        // part changes.
                        cell.CellReference = new StringValue(cellReference.Replace(row.RowIndex.Value.ToString(), modifyRow.ToString()));
                    }
                    // Formulas are rewritten in every row, moved or not, because a formula above
                    // moveRow can refer to a row below it. With moveRow 5 and moveRowCnt 2, =A6 in
                    // row 3 becomes =A8, while =A4 stays.
                    if (cell.CellFormula != null)
                    {
                        if (cell.CellFormula.Text.Trim() != string.Empty)
                        {
                            var tt = cell.CellFormula.Text;
                            cell.CellFormula.Text = ChangeCellFormula(tt, checkRow, modifyRow, moveRow);
                        }
                        // A shared formula's master cell carries the range the formula covers,
                        // such as ref="C5:C9". That range is moved by the same rule so it still
                        // spans the moved cells.
                        if (cell.CellFormula.FormulaType != null && cell.CellFormula.FormulaType.Value == CellFormulaValues.Shared
                            && cell.CellFormula.Reference != null)
                        {
                            var tt = cell.CellFormula.Reference.Value;
                            cell.CellFormula.Reference = ChangeCellFormula(tt, checkRow, modifyRow, moveRow);
                        }
                    }
                }
                // The row number changes only after its cells, because the cell loop above
                // compares and replaces against the old number.
                if (row.RowIndex.Value >= moveRow)
                {
                    row.RowIndex = new UInt32Value(modifyRow);
                }
            }
            //Merge Cell
            var mergeCells = wsPart.Worksheet.GetFirstChild<MergeCells>();
            if (mergeCells != null)
            {
                foreach (MergeCell mergeCell in mergeCells.Descendants<MergeCell>())
                {
                    // A merge reference such as A5:C6 is split into its two ends, and each end's
                    // column letters are removed to leave its row.
                    string[] d1 = mergeCell.Reference.Value.Split(':');
                    string d1R = GetColumnName(d1[0]);
                    uint index1 = uint.Parse(d1[0].Replace(d1R, ""));
                    string d1R1 = GetColumnName(d1[1]);
                    uint index2 = uint.Parse(d1[1].Replace(d1R1, ""));
                    // Only the top row decides. With moveRow 4 and moveRowCnt 2, A5:C6 becomes
                    // A7:C8, while A3:C6, which starts above moveRow, keeps both ends.
                    if (index1 >= moveRow)
                    {
                        mergeCell.Reference.Value = d1R + (index1 + moveRowCnt).ToString() + ':' + d1R1 + (index2 + moveRowCnt).ToString();
                    }
                }
            }

            #region 公式其他
            //計算鏈
            if (_document.WorkbookPart.CalculationChainPart != null)
            {
                // Later entries of a sheet may omit the sheet id (i attribute) and then belong to
                // the sheet of the entry before, so sId carries the last id seen. sheetId is the
                // id found for sheetName above.
                IEnumerable<CalculationCell> ccs = _document.WorkbookPart.CalculationChainPart.CalculationChain.Elements<CalculationCell>();
                int sId = 0;
                foreach (CalculationCell item in ccs)
                {
                    if (item.SheetId != null)
                    {
                        sId = item.SheetId.Value;
                    }
                    if (sId == sheetId)
                    {
                        string oldCellRef = item.CellReference.ToString();
                        if (GetRowIndex(oldCellRef) >= moveRow)
                        {
                            // With moveRow 10 and moveRowCnt 2, an entry B12 becomes B14.
                            item.CellReference = string.Format("{0}{1}", GetColumnName(oldCellRef), (GetRowIndex(oldCellRef) + moveRowCnt).ToString());
                        }
                    }
                }
            }
            //定義的名稱
            // A workbook without defined names has no DefinedNames element.
            var dns = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>()?.Elements<DefinedName>() ?? Enumerable.Empty<DefinedName>();
            foreach (DefinedName item in dns)
            {
                string fN = item.Text;
                string[] d1 = fN.Split('!');
                string sN = d1[0].Replace("'", "");
                // Assumes every defined name is a plain Sheet!Ref, or areas of it joined by ",". A
                // name without "!" throws on d1[1]. A whole-column reference such as $A:$B has no
                // row and stays.
                if (sheetName == sN && Regex.IsMatch(d1[1], @"\d"))
                {
                    // The first row of the reference decides whether the name moves. With moveRow
                    // 4 and moveRowCnt 2, Sheet1!$B$5:$D$9 becomes Sheet1!$B$7:$D$11, while
                    // Sheet1!$B$3:$D$9 stays.
                    string cN = GetColumnName(d1[1].Replace("$", ""));
                    uint oldRow = GetRowIndex(d1[1].Replace("$", ""));
                    if (oldRow >= moveRow)
                    {
                        // Every row number in the reference and in its further areas shifts; digits
                        // followed by "!" or "'" end a sheet name and stay. A range name moves only
                        // when its first row is at or after moveRow.
                        item.Text = d1[0] + "!" + Regex.Replace(fN.Substring(d1[0].Length + 1), @"\d+(?![\d!'])", m => (uint.Parse(m.Value) + moveRowCnt).ToString());
                    }
                }
            }
            #endregion

            #region Draw

            if (wsPart.DrawingsPart != null)
            {
                // Each child of the drawing is an anchor whose from and to markers give its
                // top-left and bottom-right cells. A marker moves only when its row is at or after
                // moveRow, so a picture that starts above moveRow and ends below it becomes
                // taller.
                foreach (OpenXmlElement drawing in wsPart.DrawingsPart.WorksheetDrawing)
                {
                    DDRI.FromMarker formMakeris = drawing.GetFirstChild<DDRI.FromMarker>();
                    if (formMakeris != null)
                    {
                        // Drawing markers hold zero-based rows, while moveRow is one-based, hence
                        // the + 1.
                        if (long.Parse(formMakeris.RowId.Text) + 1 >= moveRow)
                        {
                            // With moveRow 6 and moveRowCnt 2, a marker at zero-based row 5 moves,
                            // since 5 + 1 >= 6, and becomes 7.
                            formMakeris.RowId.Text = (int.Parse(formMakeris.RowId.Text) + moveRowCnt).ToString();
                        }
                    }

                    DDRI.ToMarker toMakeris = drawing.GetFirstChild<DDRI.ToMarker>();
                    if (toMakeris != null)
                    {
                        if (long.Parse(toMakeris.RowId.Text) + 1 >= moveRow)
                        {
                            toMakeris.RowId.Text = (int.Parse(toMakeris.RowId.Text) + moveRowCnt).ToString();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Inserts a copy of rows copyRowFrom..copyRowTo starting at row destRowFrom. MoveRow first
        /// moves destRowFrom and every later row down by the number of copied rows, then CopyToLine
        /// clones the source rows into the gap. The source rows are looked up by their numbers
        /// after that shift, so they are expected to lie above destRowFrom. Example: copying rows 3
        /// to 4 to row 10 moves row 10 onwards down by 2 and writes the copies as rows 10 and 11.
        /// </summary>
        public void CopyRow(string sheetName, uint copyRowFrom, uint copyRowTo, uint destRowFrom)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            Worksheet worksheet = wsPart.Worksheet;
            SheetData sheetData = worksheet.GetFirstChild<SheetData>();
            Row destRow = null;
            // The copy runs only when a row numbered copyRowFrom is stored. Otherwise the else
            // branch appends an empty row numbered copyRowFrom and nothing is shifted.
            if (sheetData.Elements<Row>().Where(r => copyRowFrom == r.RowIndex).Count() > 0)
            {
                // rowCount is the distance from the source to its copy, 7 in the example above,
                // and is used to move the cloned merged ranges.
                uint rowCount = destRowFrom - copyRowFrom;
                MoveRow(sheetName, destRowFrom, copyRowTo - copyRowFrom + 1);
                CopyToLine(copyRowFrom, copyRowTo, destRowFrom, sheetData);
                #region Merge Cell
                var mergeCells = wsPart.Worksheet.GetFirstChild<MergeCells>();
                if (mergeCells != null)
                {
                    List<MergeCell> mcList = new List<MergeCell>();
                    // Only merged ranges lying wholly inside the source rows are cloned, and each
                    // clone moves down by rowCount, so A3:B4 becomes A10:B11. The clones are
                    // gathered in a list and appended only after the loop, so the filter never
                    // meets them.
                    var srcMergeCells = mergeCells.Elements<MergeCell>().Where(m => GetMergeRowIndex(m.Reference.Value, 0) >= copyRowFrom && GetMergeRowIndex(m.Reference.Value, 1) <= copyRowTo);
                    foreach (MergeCell srcMergeCell in srcMergeCells)
                    {
                        MergeCell cloneMergeCell = (MergeCell)srcMergeCell.CloneNode(true);                       
                        string[] d1 = cloneMergeCell.Reference.Value.Split(':');
                        string d1R = GetColumnName(d1[0]);
                        uint index1 = uint.Parse(d1[0].Replace(d1R, ""));
                        string d1R1 = GetColumnName(d1[1]);
                        uint index2 = uint.Parse(d1[1].Replace(d1R1, ""));
                        cloneMergeCell.Reference.Value = d1R + (index1 + rowCount).ToString() + ':' + d1R1 + (index2 + rowCount).ToString();
                        mcList.Add(cloneMergeCell);
                    }
                    // The count attribute is raised by the number of clones appended.
                    var oldMaxIndex = mergeCells.Count.Value;
                    mergeCells.Count = new DocumentFormat.OpenXml.UInt32Value(oldMaxIndex + (uint)mcList.Count);
                    mergeCells.Append(mcList.ToArray());
                }
                var rowBreaks = wsPart.Worksheet.GetFirstChild<RowBreaks>();
                if (rowBreaks != null)
                {
                    foreach (Break mItem in rowBreaks.Descendants<Break>())
                    {
                        // Page breaks at or after destRowFrom move down by the number of inserted
                        // rows, matching the shift MoveRow gave the cells; MoveRow itself leaves
                        // breaks alone.
                        if (mItem.Id.Value >= destRowFrom)
                        {
                            mItem.Id.Value = mItem.Id.Value + (copyRowTo - copyRowFrom + 1);
                        }
                    }
                }
                #endregion
            }
            else
            {
                destRow = new Row() { RowIndex = copyRowFrom };
                sheetData.Append(destRow);
            }
        }
        #region "Excel工具"

        /// <summary>
        /// Finds the worksheet part for a sheet name by exact, case-sensitive match and reports the
        /// sheet id through sheetId. An unknown name returns null and leaves sheetId unchanged.
        /// Being static, it reads the shared document field.
        /// </summary>
        private static WorksheetPart GetWorksheetPartByName(string sheetName, ref uint sheetId)
        {
            var sheets = _document.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>().Where(s => (string)s.Name == sheetName);
            if (sheets.Count() == 0)
            {
                return null;
            }
            Sheet sheet = sheets.First();
            sheetId = (uint)sheet.SheetId;
            string relId = sheets.First().Id.Value;
            WorksheetPart worksheetPartResult = (WorksheetPart)_document.WorkbookPart.GetPartById(relId);
            return worksheetPartResult;
        }

        /// <summary>
        /// Tells whether the sheet has a stored row with this one-based number. Any exception, such
        /// as one from a workbook without a sheet list, is turned into false.
        /// </summary>
        public bool isRow(string sheetName, uint rowIndex)
        {
            try
            {
                uint sheetId = 0;
                WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
                if (wsPart == null)
                {
                    return false;
                }
                Row row = GetRow(wsPart.Worksheet, rowIndex);
                if (row == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private static Row GetRow(Worksheet worksheet, uint rowIndex)
        {
            // The row is found by its RowIndex attribute, not by its position, and null is
            // returned when none matches.
            IEnumerable<Row> rows = worksheet.GetFirstChild<SheetData>().Elements<Row>().Where(r => (uint)r.RowIndex == rowIndex);
            return rows.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first run of letters: "AB12" gives "AB". A leading "$" is skipped, so "$B$3"
        /// gives "B". A sheet prefix would be returned instead, so callers pass only the part after
        /// "!".
        /// </summary>
        private static string GetColumnName(string cellName)
        {
            Regex regex = new Regex("[A-Za-z]+");
            Match match = regex.Match(cellName);

            return match.Value;
        }

        /// <summary>
        /// Returns the first run of digits as a number: "AB12" gives 12. A reference without
        /// digits, such as the whole-column $A:$B, leaves the match empty, and uint.Parse throws.
        /// </summary>
        private static uint GetRowIndex(string cellName)
        {
            Regex regex = new Regex(@"\d+");
            Match match = regex.Match(cellName);

            return uint.Parse(match.Value);
        }


        ///<summary>
        /// 取得合併範圍中指定端點的欄名
        ///</summary>
        /// <param name="index">0||1</param>
        private static string GetMergeColumnName(string cellName, int index)
        {
            string[] values = cellName.Split(':');
            if (values.Length > index)
            {
                return GetColumnName(values[index]);
            }
            else
            {
                return string.Empty;
            }
        }

        ///<summary>
        /// 取得合併範圍中指定端點的列號
        ///</summary>
        ///<param name="index">0||1</param>
        private static uint GetMergeRowIndex(string cellName, int index)
        {
            // "B3:D7" with index 1 gives 7. A single cell "B3" with index 1 gives 0, because there
            // is no second end.
            string[] values = cellName.Split(':');
            if (values.Length > index)
            {
                return GetRowIndex(values[index]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Moves every reference at or after moveRow by destRowFrom minus rowIndex. Each reference,
        /// relative or with $, is rewritten once, in place; a name followed by "(" is a function,
        /// one followed by "!" or "'" a sheet name, and both stay. A reference after a sheet name
        /// shifts as well, although it points into that sheet.
        /// </summary>
        private static string ChangeCellFormula(string cellFormula, uint rowIndex, uint destRowFrom, uint moveRow)
        {
            // Example with moveRow 4 and a shift of 2: A5+B$3+$C$9+Sheet2!C7 becomes
            // A7+B$3+$C$11+Sheet2!C9. B$3 lies above moveRow and stays. In Sheet2 the digit is
            // followed by "!", so the lookahead rejects it.
            Regex reg = new Regex(@"(\$?[A-Za-z]+\$?)(\d+)(?![\d(!'])");
            return reg.Replace(cellFormula, data =>
            {
                uint oldRow = uint.Parse(data.Groups[2].Value);
                // Each reference is compared with moveRow, so references above moveRow keep their
                // number even when the formula sits in a moved row.
                if (oldRow >= moveRow)
                    return data.Groups[1].Value + (oldRow + (destRowFrom - rowIndex)).ToString();
                return data.Value;
            });
        }
        #region "copy table and restore format from new table"

        /// <summary>
        /// Clones source rows copyRowFrom..copyRowTo into rows numbered from destRowFrom on, one
        /// after another. The rows at those numbers must be free, as MoveRow leaves them. Each
        /// clone is placed after the row numbered one less, so the rows stay in order in the file,
        /// or it is appended at the end when that row is not stored.
        /// </summary>
        private static void CopyToLine(uint copyRowFrom, uint copyRowTo, uint destRowFrom, SheetData sheetData)
        {
            uint destRowIndex = destRowFrom;
            for (uint copyRow = copyRowFrom; copyRow <= copyRowTo; copyRow++)
            {
                // First<Row> throws when a source row number is not stored, so a gap in the source
                // range stops the copy part way.
                Row srcRow = sheetData.Elements<Row>().Where(r => copyRow == r.RowIndex).First<Row>();
                if (srcRow != null)
                {
                    Row destRow = (Row)srcRow.CloneNode(true);
                    foreach (Cell cell in destRow.Elements<Cell>())
                    {
                        string cellReference = cell.CellReference.Value;
                        // Uses the same text replacement as MoveRow: source row 3 copied to row 10
                        // turns A3 into A10. The clone's RowIndex still holds the source number at
                        // this point.
                        cell.CellReference = new StringValue(cellReference.Replace(destRow.RowIndex.Value.ToString(), destRowIndex.ToString()));
                        if (cell.CellFormula != null)
                        {
                            // References to a source row point at the matching copied row. Other
                            // references, constants, and function and sheet names (followed by "(",
                            // "!" or "'") stay, and each reference changes once.
                            cell.CellFormula.Text = Regex.Replace(cell.CellFormula.Text, @"([A-Za-z]+)(\d+)(?![\d(!'])", m =>
                            {
                                // Example: copying rows 3 to 4 to row 10 turns SUM(A3:A4) into
                                // SUM(A10:A11), while A1 stays. The pattern has no "$", so A$3 is
                                // not matched and keeps its number, whereas $A3 has its row
                                // changed.
                                uint oIndex = uint.Parse(m.Groups[2].Value);
                                if (oIndex < copyRowFrom || oIndex > copyRowTo)
                                    return m.Value;
                                return m.Groups[1].Value + (oIndex + (destRowFrom - copyRowFrom)).ToString();
                            });
                        }
                    }
                    // The clone gets its new number only after its cells have been renumbered,
                    // since those replacements read the old number.
                    destRow.RowIndex = destRowIndex;
                    // Row destRowIndex - 1 is either the row before the gap or the clone inserted
                    // on the previous pass, so successive clones are chained in order.
                    Row targetRow = sheetData.Elements<Row>().Where(r => destRowIndex - 1 == r.RowIndex).FirstOrDefault();
                    if (targetRow == null)
                    {
                        sheetData.AppendChild(destRow);
                    }
                    else
                    {
                        sheetData.InsertAfter(destRow, targetRow);
                    }
                    destRowIndex++;
                }
            }
        }
        #endregion

        /// <summary>
        /// Finds a cell on the first worksheet part by zero-based row and column letters, matching
        /// the reference case-insensitively, and returns null when the row or cell is not stored.
        /// Unlike InsertCellInWorksheet, it finds the row by its number, not its position.
        /// </summary>
        private Cell GetCell(int rowNo, string colName)
        {
            WorkbookPart wbPart = _document.WorkbookPart;
            WorksheetPart wsPart = wbPart.WorksheetParts.First();
            SheetData data = wsPart.Worksheet.Elements<SheetData>().First();
            Row row = GetRow(wsPart.Worksheet, (uint)(rowNo + 1));
            if (row == null)
            {
                return null;
            }
            var cells = row.Elements<Cell>().Where(c => string.Compare(c.CellReference.Value, colName + (rowNo + 1).ToString(), true) == 0);
            if (cells == null || cells.Count() == 0)
            {
                return null;
            }
            return cells.First();
        }

        /// <summary>
        /// Returns the cell at zero-based positions, creating whatever is missing; without
        /// sheetName the first worksheet part is used. Rows and cells are picked by their position
        /// among the stored elements, not by RowIndex or reference, so on a sheet with no gaps
        /// position n is row n + 1. Example: on an empty sheet, rowNo 2 and colNo 1 add rows 1 to
        /// 3, then cells A3 and B3, and return B3.
        /// </summary>
        private Cell InsertCellInWorksheet(int rowNo, int colNo, string sheetName = null)
        {
            WorkbookPart wbPart = _document.WorkbookPart;
            WorksheetPart wsPart;
            if (string.IsNullOrWhiteSpace(sheetName))
            {
                wsPart = wbPart.WorksheetParts.First();
            }
            else
            {
                uint tempId = 0;
                wsPart = GetWorksheetPartByName(sheetName, ref tempId);
            }
            SheetData data = wsPart.Worksheet.Elements<SheetData>().First();
            if (data.Elements<Row>().Count() <= rowNo)
            {
                for (int i = data.Elements<Row>().Count(); i <= rowNo; i++)
                {
                    // A row appended here is numbered i + 1, which matches its position only when
                    // the stored rows are numbered 1 to n with no gaps.
                    Row row = new Row() { RowIndex = (uint)(i + 1) };
                    data.Append(row);
                }
            }
            Row cRow = data.Elements<Row>().ElementAt(rowNo);
            if (cRow.Elements<Cell>().Count() <= colNo)
            {
                for (int i = cRow.Elements<Cell>().Count(); i <= colNo; i++)
                {
                    Cell cell = new Cell()
                    {
                        CellReference = GetStandardExcelColumnName(i + 1) + cRow.RowIndex
                    };
                    // Cells are likewise named from their position: the fourth cell of row 7 gets
                    // D7.
                    cRow.Append(cell);
                }
            }
            return cRow.Elements<Cell>().ElementAt(colNo);
        }

        #endregion

        #region "Excel欄位標準化"

        /// <summary>
        /// Turns a one-based column number into letters, counting in base 26 with no zero digit.
        /// Example 28: (28 - 1) % 26 = 1 gives B, and (28 - 1) / 26 = 1 remains; then 0 % 26 gives
        /// A and 0 remains, so the result is AB. 26 gives Z, 27 gives AA, and 0 or less gives an
        /// empty string.
        /// </summary>
        public string GetStandardExcelColumnName(int columnNumberOneBased)
        {
            int baseValue = Convert.ToInt32('A');
            int columnNumber = columnNumberOneBased;
            string columnName = string.Empty;
            while (columnNumber > 0)
            {
                int currentLetterNumber = (columnNumber - 1) % 26;
                char currentLetter = Convert.ToChar(baseValue + currentLetterNumber);
                columnNumber = ((columnNumber - currentLetterNumber) / 26);
                columnName = currentLetter + columnName;
            }
            return columnName;
        }
        #endregion
        #region "Excel儲存格列印格式"

        /// <summary>
        /// Moves every conditional formatting block of the sheet to rows startRow..endRow while
        /// keeping the columns of its reference: B2:D5 with 10 and 20 becomes B10:D20. A sheet
        /// without conditional formatting is left unchanged. A single-cell reference such as B2 has
        /// no second end, and the indexing throws.
        /// </summary>
        public void SetConditionalFormatting(string sheetName, uint startRow, uint endRow)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);

            var sss = wsPart.Worksheet.Elements<ConditionalFormatting>();
            if (sss.Count() == 0)
            {
                return;
            }
            if (sss != null)
            {
                foreach (ConditionalFormatting cond in sss)
                {
                    string reference = cond.SequenceOfReferences.InnerText;
                    string[] columnNames = reference.Split(':');
                    string column1Name = GetColumnName(columnNames[0]);
                    string column2Name = GetColumnName(columnNames[1]);

                    cond.SequenceOfReferences.InnerText = string.Format("{0}{1}:{2}{3}", column1Name, startRow, column2Name, endRow);
                }
            }
        }

        /// <summary>
        /// Replaces the bytes of the first image in the sheet's drawing with the file's content, so
        /// the picture keeps its place, size and content type. A sheet without a drawing is left
        /// unchanged, and a drawing without an image makes First throw.
        /// </summary>
        public void DrawImage(string sheetName, string filename)
        {
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart.DrawingsPart == null)
            {
                return;
            }

            List<ImagePart> ImageParts = new List<ImagePart>();
            wsPart.DrawingsPart.GetPartsOfType<ImagePart>(ImageParts);


            DrawingsPart Dp = wsPart.DrawingsPart;
            ImagePart Ip = Dp.ImageParts.First();

            using (Stream imageFile = System.IO.File.Open(filename, FileMode.Open))
            {
                Ip.FeedData(imageFile);
            }
        }
        #endregion
        #region "Excel設定"

        /// <summary>
        /// Gives a named cell on sheetName a number format code; the name resolves as in
        /// SetCellValue, with the row moved down by index. A new numFmt is added for the code, and
        /// a copy of the cell's current cell format using that numFmt id is appended and assigned
        /// to the cell. Other cells sharing the old style are unaffected. Each call adds one numFmt
        /// and one cell format, even when the code is already present.
        /// </summary>
        public void SetNumberFormat(string sheetName, string cellName, int index, string format)
        {
            var names = _document.WorkbookPart.Workbook.GetFirstChild<DefinedNames>().Elements<DefinedName>().Where(d => (string)d.Name == cellName);
            if (names.Count() == 0)
            {
                return;
            }
            string name = names.First().Text;
            string[] reference = name.Split('!');
            string columnName = GetColumnName(reference[1].Replace("$", ""));
            uint rowIndex = GetRowIndex(reference[1].Replace("$", "")) + (uint)index;
            uint sheetId = 0;
            WorksheetPart wsPart = GetWorksheetPartByName(sheetName, ref sheetId);
            if (wsPart == null)
            {
                return;
            }
            Row row = GetRow(wsPart.Worksheet, rowIndex);
            if (row == null)
            {
                return;
            }
            var cells = row.Elements<Cell>().Where(c => string.Compare(c.CellReference.Value, columnName + rowIndex.ToString(), true) == 0);
            if (cells == null || cells.Count() == 0)
            {
                return;
            }
            Cell cell = cells.First();
            NumberingFormat numberingFormat = new NumberingFormat();

            // A stylesheet without custom formats has no numFmts element, so one is added.
            Stylesheet stylesheet = _document.WorkbookPart.WorkbookStylesPart.Stylesheet;
            NumberingFormats numberingFormats = stylesheet.NumberingFormats ?? (stylesheet.NumberingFormats = new NumberingFormats());
            // Each call takes the next free id after the existing ones. Custom ids must be 164 or
            // higher.
            numberingFormat.NumberFormatId = UInt32Value.FromUInt32(numberingFormats.Elements<NumberingFormat>().Select(n => n.NumberFormatId.Value).DefaultIfEmpty(163u).Max() + 1);
            // With ids 164 and 165 present, the new id above becomes 166; with none,
            // DefaultIfEmpty supplies 163, so the first custom id is 164.
            numberingFormat.FormatCode = StringValue.FromString(format);

            numberingFormats.Append(numberingFormat);
            numberingFormats.Count = (uint)numberingFormats.Elements<NumberingFormat>().Count();

            // The first cellXfs element holds the formats that StyleIndex points into.
            var cellFormats = _document.WorkbookPart.WorkbookStylesPart.Stylesheet.Elements<CellFormats>().First();
            int cellFormatIndex = -1;
            foreach (CellFormat ecf in cellFormats)
            {
                // The counter is zero-based, like StyleIndex. A cell with no s attribute has style 0.
                cellFormatIndex = cellFormatIndex + 1;
                // Example: a cell with s="3" matches on the fourth format.
                if (cellFormatIndex == (cell.StyleIndex?.Value ?? 0))
                {
                    // A format without an alignment child gives an empty alignment.
                    Alignment align = new Alignment()
                        {
                            Horizontal = ecf.Alignment?.Horizontal,
                            Vertical = ecf.Alignment?.Vertical
                        };

                    // Font, fill, border, parent style id, three apply flags and the horizontal
                    // and vertical alignment are copied; other settings of the old format are not.
                    CellFormat cf = new CellFormat()
                    {
                        NumberFormatId = numberingFormat.NumberFormatId,
                        FontId = ecf.FontId,
                        FillId = ecf.FillId,
                        BorderId = ecf.BorderId,
                        FormatId = ecf.FormatId,
                        ApplyFont = ecf.ApplyFont,
                        ApplyFill = ecf.ApplyFill,
                        ApplyAlignment = ecf.ApplyAlignment
                    };
                    cf.Append(align);
                    cellFormats.Append(cf);
                    // The count attribute is kept equal to the number of formats, and the appended
                    // format is the last one.
                    cellFormats.Count = (uint)cellFormats.Elements<CellFormat>().Count();
                    // With five formats before the append, the count becomes 6 and the cell gets
                    // index 5.
                    uint newIndex = cellFormats.Count - 1;
                    cell.StyleIndex = newIndex;
                    break;
                }
            }
        }
        #endregion
    }
}
