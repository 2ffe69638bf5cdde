// Stand-in for EPPlus 5's ExcelWorksheet over a ClosedXML worksheet.
using ClosedXML.Excel;

namespace OfficeOpenXml
{
    public sealed class ExcelWorksheet
    {
        private readonly IXLWorksheet _worksheet;

        internal ExcelWorksheet(IXLWorksheet worksheet)
        {
            _worksheet = worksheet;
            Cells = new ExcelRange(worksheet, 1, 1);
        }

        /// <summary>The sheet's cells; <c>Cells[row, column]</c> is one cell, counted from 1.</summary>
        public ExcelRange Cells { get; }

        /// <summary>The range from the first to the last cell holding a value; null for an empty sheet, as in EPPlus.</summary>
        public ExcelAddressBase Dimension
        {
            get
            {
                var used = _worksheet.RangeUsed();
                return used == null ? null : new ExcelAddressBase(used.RowCount(), used.ColumnCount());
            }
        }
    }
}
