// Stand-in for DevExpress Reporting's font handling: serves PDFsharp a TrueType font installed on the machine.
using PdfSharp.Fonts;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// PDFsharp 6 on Linux finds no fonts by itself. This resolver answers every family with the
    /// first installed font of <see cref="Candidates"/>: DejaVu Sans first, as it has Arabic glyphs
    /// (Debian package fonts-dejavu-core), then Liberation Sans or FreeSans for Latin text only.
    /// </summary>
    internal sealed class SystemFontResolver : IFontResolver
    {
        public const string FamilyName = "Report Sans";

        private static readonly string[] FontFolders =
        {
            "/usr/share/fonts", "/usr/local/share/fonts",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
        };

        // regular file, bold file
        private static readonly (string Regular, string Bold)[] Candidates =
        {
            ("DejaVuSans.ttf", "DejaVuSans-Bold.ttf"),
            ("LiberationSans-Regular.ttf", "LiberationSans-Bold.ttf"),
            ("FreeSans.ttf", "FreeSansBold.ttf")
        };

        private static readonly object Gate = new object();
        private static SystemFontResolver _instance;

        private readonly string _regularPath;
        private readonly string _boldPath;

        private SystemFontResolver(string regularPath, string boldPath)
        {
            _regularPath = regularPath;
            _boldPath = boldPath;
        }

        /// <summary>Installs the resolver in PDFsharp once, unless the application has set one of its own.</summary>
        public static void EnsureInstalled()
        {
            lock (Gate)
            {
                if (_instance != null)
                    return;
                _instance = Find();
                GlobalFontSettings.FontResolver ??= _instance;
            }
        }

        private static SystemFontResolver Find()
        {
            var files = FontFolders
                .Where(folder => !string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                .SelectMany(folder => Directory.EnumerateFiles(folder, "*.ttf", SearchOption.AllDirectories))
                .ToList();

            foreach (var (regular, bold) in Candidates)
            {
                var regularPath = files.FirstOrDefault(f => Path.GetFileName(f).Equals(regular, StringComparison.OrdinalIgnoreCase));
                if (regularPath == null)
                    continue;
                var boldPath = files.FirstOrDefault(f => Path.GetFileName(f).Equals(bold, StringComparison.OrdinalIgnoreCase));
                return new SystemFontResolver(regularPath, boldPath);
            }

            throw new InvalidOperationException(
                "No TrueType font was found for the PDF export (looked for DejaVuSans.ttf, LiberationSans-Regular.ttf, FreeSans.ttf under /usr/share/fonts). " +
                "Install the Debian package fonts-dejavu-core.");
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            if (bold && _boldPath != null)
                return new FontResolverInfo(_boldPath, false, italic);
            return new FontResolverInfo(_regularPath, bold, italic);
        }

        public byte[] GetFont(string faceName) => File.ReadAllBytes(faceName);
    }
}
