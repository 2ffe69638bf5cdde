// Stand-in for EPPlus 5's ExcelRange: a cell of a ClosedXML worksheet and its displayed text.
using ClosedXML.Excel;

namespace OfficeOpenXml
{
    public class ExcelRange
    {
        private readonly IXLWorksheet _worksheet;
        private readonly int _row;
        private readonly int _column;

        internal ExcelRange(IXLWorksheet worksheet, int row, int column)
        {
            _worksheet = worksheet;
            _row = row;
            _column = column;
        }

        /// <summary>The cell at <paramref name="Row"/>, <paramref name="Col"/>, both counted from 1.</summary>
        public ExcelRange this[int Row, int Col] => new ExcelRange(_worksheet, Row, Col);

        /// <summary>The cell's value as the sheet displays it (its number format applied); empty for an empty cell.</summary>
        public string Text => _worksheet.Cell(_row, _column).GetFormattedString();
    }
}
