// Stand-in for DevExpress Reporting's XtraReport: a report is a title and lines of text, exported to PDF.
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Base class of the plug-in's reports. A derived report fills <see cref="Title"/> and
    /// <see cref="Lines"/> (or calls <see cref="AddLine"/>); the export writes them to a PDF,
    /// one line of text after another, over as many pages as they need.
    /// </summary>
    public class XtraReport
    {
        /// <summary>Printed in bold at the top of the first page; none when null or empty.</summary>
        public string Title { get; set; }

        /// <summary>The report's body, one entry per line; an entry may hold line breaks.</summary>
        public List<string> Lines { get; } = new List<string>();

        /// <summary>Appends one line to the report's body.</summary>
        public void AddLine(string line)
        {
            Lines.Add(line ?? string.Empty);
        }

        /// <summary>Writes the report as a PDF file at <paramref name="path"/>, replacing any file there.</summary>
        public void ExportToPdf(string path)
        {
            using var stream = new FileStream(path, FileMode.Create, FileAccess.Write);
            ExportToPdf(stream);
        }

        /// <summary>Writes the report as a PDF into <paramref name="stream"/>, which stays open.</summary>
        public void ExportToPdf(Stream stream)
        {
            TextPdfWriter.Write(Title, Lines, stream);
        }
    }
}
