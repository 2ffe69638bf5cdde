// Stand-in for EPPlus 5's ExcelWorkbook and ExcelWorksheets over a ClosedXML workbook.
using ClosedXML.Excel;

namespace OfficeOpenXml
{
    public sealed class ExcelWorkbook
    {
        internal ExcelWorkbook(XLWorkbook workbook)
        {
            Worksheets = new ExcelWorksheets(workbook);
        }

        public ExcelWorksheets Worksheets { get; }
    }

    public sealed class ExcelWorksheets
    {
        private readonly XLWorkbook _workbook;

        internal ExcelWorksheets(XLWorkbook workbook)
        {
            _workbook = workbook;
        }

        /// <summary>The worksheet at <paramref name="positionId"/>, counted from 0 as in EPPlus 5.</summary>
        public ExcelWorksheet this[int positionId]
        {
            get
            {
                if (positionId < 0 || positionId >= _workbook.Worksheets.Count)
                    throw new IndexOutOfRangeException($"The workbook has no worksheet at position {positionId}.");
                return new ExcelWorksheet(_workbook.Worksheet(positionId + 1));
            }
        }
    }
}
