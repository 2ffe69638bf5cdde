// Stand-in for EPPlus 5's ExcelAddressBase, as the worksheet's Dimension.
namespace OfficeOpenXml
{
    public class ExcelAddressBase
    {
        internal ExcelAddressBase(int rows, int columns)
        {
            Rows = rows;
            Columns = columns;
        }

        /// <summary>Number of rows in the range.</summary>
        public int Rows { get; }

        /// <summary>Number of columns in the range.</summary>
        public int Columns { get; }
    }
}
