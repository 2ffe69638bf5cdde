// Stand-in for DevExpress Reporting's PDF export: lays a report's title and lines out on A4 pages with PDFsharp.
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Writes a title and lines of text into a PDF: A4 portrait, one line under the other, long
    /// lines wrapped at word boundaries, a new page when one is full. Lines that start with
    /// right-to-left text are right-aligned.
    /// </summary>
    internal static class TextPdfWriter
    {
        private const double Margin = 50;
        private const double BodySize = 11;
        private const double TitleSize = 16;

        public static void Write(string title, IEnumerable<string> lines, Stream stream)
        {
            SystemFontResolver.EnsureInstalled();

            var body = lines.SelectMany(SplitLines).ToList();

            // PDFsharp's font subsets lose parts of DejaVu's joined Arabic letters (a qaf's body,
            // a hamza below), so text with right-to-left letters embeds the whole font file.
            var rightToLeft = RightToLeftText.HasRightToLeft(title ?? string.Empty) || body.Any(RightToLeftText.HasRightToLeft);
            var options = new XPdfFontOptions(PdfFontEncoding.Unicode,
                rightToLeft ? PdfFontEmbedding.EmbedCompleteFontFile : PdfFontEmbedding.TryComputeSubset);
            var bodyFont = new XFont(SystemFontResolver.FamilyName, BodySize, XFontStyleEx.Regular, options);
            var titleFont = new XFont(SystemFontResolver.FamilyName, TitleSize, XFontStyleEx.Bold, options);

            using var document = new PdfDocument();
            if (!string.IsNullOrEmpty(title))
                document.Info.Title = title;

            var layout = new PageLayout(document);
            if (!string.IsNullOrEmpty(title))
            {
                foreach (var line in SplitLines(title))
                    layout.Draw(line, titleFont);
                layout.Space(BodySize);
            }
            foreach (var line in body)
                layout.Draw(line, bodyFont);
            layout.Finish();

            document.Save(stream, false);
        }

        private static IEnumerable<string> SplitLines(string text) =>
            (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');

        private sealed class PageLayout
        {
            private readonly PdfDocument _document;
            private XGraphics _graphics;
            private double _y;
            private double _width;
            private double _bottom;

            public PageLayout(PdfDocument document)
            {
                _document = document;
            }

            public void Draw(string line, XFont font)
            {
                var height = font.GetHeight();
                var text = line.Replace('\t', ' ').TrimEnd();
                if (text.Length == 0)
                {
                    Space(height);
                    return;
                }

                EnsurePage();
                var rightToLeft = RightToLeftText.IsRightToLeftParagraph(text);
                foreach (var part in Wrap(text, font))
                {
                    if (_y + height > _bottom)
                        NewPage();
                    var visual = RightToLeftText.ToVisual(part);
                    var box = new XRect(Margin, _y, _width, height);
                    _graphics.DrawString(visual, font, XBrushes.Black, box, rightToLeft ? XStringFormats.TopRight : XStringFormats.TopLeft);
                    _y += height;
                }
            }

            public void Space(double height)
            {
                EnsurePage();
                _y += height;
                if (_y > _bottom)
                    NewPage();
            }

            public void Finish()
            {
                EnsurePage(); // a PDF needs one page at least
                _graphics.Dispose();
            }

            private void EnsurePage()
            {
                if (_graphics == null)
                    NewPage();
            }

            private void NewPage()
            {
                _graphics?.Dispose();
                var page = _document.AddPage();
                page.Size = PageSize.A4;
                _graphics = XGraphics.FromPdfPage(page);
                _width = page.Width.Point - 2 * Margin;
                _bottom = page.Height.Point - Margin;
                _y = Margin;
            }

            private double Measure(string text, XFont font) =>
                _graphics.MeasureString(RightToLeftText.ToVisual(text), font).Width;

            /// <summary>Breaks a line into parts that fit the page width, at spaces where it can.</summary>
            private IEnumerable<string> Wrap(string text, XFont font)
            {
                if (Measure(text, font) <= _width)
                {
                    yield return text;
                    yield break;
                }

                var current = string.Empty;
                foreach (var word in text.Split(' '))
                {
                    var candidate = current.Length == 0 ? word : current + " " + word;
                    if (Measure(candidate, font) <= _width)
                    {
                        current = candidate;
                        continue;
                    }
                    if (current.Length > 0)
                        yield return current;

                    // a word wider than the page is cut where it overflows
                    current = word;
                    while (current.Length > 1 && Measure(current, font) > _width)
                    {
                        var fit = 1;
                        while (fit < current.Length && Measure(current.Substring(0, fit + 1), font) <= _width)
                            fit++;
                        yield return current.Substring(0, fit);
                        current = current.Substring(fit);
                    }
                }
                if (current.Length > 0)
                    yield return current;
            }
        }
    }
}
