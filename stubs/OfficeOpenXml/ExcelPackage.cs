// Stand-in for EPPlus 5's ExcelPackage: opens an xlsx stream with ClosedXML.
using ClosedXML.Excel;

namespace OfficeOpenXml
{
    /// <summary>An xlsx workbook read from a stream, as EPPlus's <c>new ExcelPackage(stream)</c>.</summary>
    public sealed class ExcelPackage : IDisposable
    {
        private readonly XLWorkbook _workbook;

        /// <summary>EPPlus asks for this before use; the stand-in only keeps it.</summary>
        public static LicenseContext? LicenseContext { get; set; }

        /// <summary>
        /// Reads the workbook from the start of <paramref name="stream"/> (as EPPlus does, whatever
        /// its position); an empty stream gives an empty workbook.
        /// </summary>
        public ExcelPackage(Stream stream)
        {
            ArgumentNullException.ThrowIfNull(stream);
            if (stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);
            _workbook = stream.CanSeek && stream.Length == 0 ? new XLWorkbook() : new XLWorkbook(stream);
            Workbook = new ExcelWorkbook(_workbook);
        }

        public ExcelWorkbook Workbook { get; }

        public void Dispose() => _workbook.Dispose();
    }
}
