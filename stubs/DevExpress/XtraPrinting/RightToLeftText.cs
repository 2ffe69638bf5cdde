// Stand-in for DevExpress Reporting's right-to-left text layout: joins Arabic letters and puts a line in visual order.
using System.Text;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// PDFsharp draws characters one after another from left to right and joins no letters. For a
    /// line holding Arabic (or Hebrew) text this gives each Arabic letter its joined form (Arabic
    /// Presentation Forms) and reorders the line into the order it is drawn in, by a simplified
    /// Unicode bidirectional algorithm (no embeddings or isolates).
    /// </summary>
    internal static class RightToLeftText
    {
        private enum Kind { L, R, AL, EN, AN, ES, ET, CS, WS, ON, NSM }

        /// <summary>True when the line holds a right-to-left letter.</summary>
        public static bool HasRightToLeft(string text) => text.Any(IsRightToLeftLetter);

        /// <summary>True when the line's first strong letter is right-to-left, so it is right-aligned.</summary>
        public static bool IsRightToLeftParagraph(string text)
        {
            foreach (var c in text)
            {
                var kind = KindOf(c);
                if (kind == Kind.L) return false;
                if (kind == Kind.R || kind == Kind.AL) return true;
            }
            return false;
        }

        /// <summary>The line shaped and in drawing order; a line without right-to-left letters is returned as it is.</summary>
        public static string ToVisual(string text)
        {
            if (string.IsNullOrEmpty(text) || !HasRightToLeft(text))
                return text;
            var rtl = IsRightToLeftParagraph(text);
            var kinds = text.Select(KindOf).ToArray();
            var levels = ResolveLevels(kinds, rtl ? 1 : 0);
            var shaped = Shape(text, out var keep);
            return Reorder(shaped, levels, keep);
        }

        // --- bidirectional levels -------------------------------------------------------------

        private static int[] ResolveLevels(Kind[] input, int baseLevel)
        {
            var n = input.Length;
            var t = (Kind[])input.Clone();
            var sos = baseLevel == 1 ? Kind.R : Kind.L;

            // W1: a mark takes the kind of the character before it.
            for (var i = 0; i < n; i++)
                if (t[i] == Kind.NSM)
                    t[i] = i == 0 ? sos : t[i - 1];

            // W2: European digits after an Arabic letter are Arabic digits. W3: AL is R.
            var lastStrong = sos;
            for (var i = 0; i < n; i++)
            {
                if (t[i] == Kind.L || t[i] == Kind.R || t[i] == Kind.AL) lastStrong = t[i];
                else if (t[i] == Kind.EN && lastStrong == Kind.AL) t[i] = Kind.AN;
            }
            for (var i = 0; i < n; i++)
                if (t[i] == Kind.AL) t[i] = Kind.R;

            // W4: one separator between two numbers of the same kind joins them.
            for (var i = 1; i < n - 1; i++)
            {
                if (t[i] == Kind.ES && t[i - 1] == Kind.EN && t[i + 1] == Kind.EN) t[i] = Kind.EN;
                else if (t[i] == Kind.CS && t[i - 1] == t[i + 1] && (t[i - 1] == Kind.EN || t[i - 1] == Kind.AN)) t[i] = t[i - 1];
            }

            // W5: terminators (%, $ ...) next to European digits are digits.
            for (var i = 0; i < n; i++)
            {
                if (t[i] != Kind.ET) continue;
                var end = i;
                while (end < n && t[end] == Kind.ET) end++;
                if ((i > 0 && t[i - 1] == Kind.EN) || (end < n && t[end] == Kind.EN))
                    for (var k = i; k < end; k++) t[k] = Kind.EN;
                i = end - 1;
            }

            // W6: remaining separators and terminators are neutral.
            for (var i = 0; i < n; i++)
                if (t[i] == Kind.ES || t[i] == Kind.ET || t[i] == Kind.CS) t[i] = Kind.ON;

            // W7: European digits after a left-to-right letter are left-to-right.
            lastStrong = sos;
            for (var i = 0; i < n; i++)
            {
                if (t[i] == Kind.L || t[i] == Kind.R) lastStrong = t[i];
                else if (t[i] == Kind.EN && lastStrong == Kind.L) t[i] = Kind.L;
            }

            // N1/N2: neutrals between two strongs of one direction take it, others the base direction.
            for (var i = 0; i < n; i++)
            {
                if (t[i] != Kind.WS && t[i] != Kind.ON) continue;
                var end = i;
                while (end < n && (t[end] == Kind.WS || t[end] == Kind.ON)) end++;
                var before = i == 0 ? sos : Direction(t[i - 1]);
                var after = end == n ? sos : Direction(t[end]);
                var resolved = before == after ? before : (baseLevel == 1 ? Kind.R : Kind.L);
                for (var k = i; k < end; k++) t[k] = resolved;
                i = end - 1;
            }

            // I1/I2: levels.
            var levels = new int[n];
            for (var i = 0; i < n; i++)
            {
                if (baseLevel == 0)
                    levels[i] = t[i] == Kind.R ? 1 : (t[i] == Kind.AN || t[i] == Kind.EN) ? 2 : 0;
                else
                    levels[i] = t[i] == Kind.R ? 1 : 2;
            }

            // L1: whitespace at the end of the line goes back to the base level.
            for (var i = n - 1; i >= 0 && input[i] == Kind.WS; i--)
                levels[i] = baseLevel;
            return levels;
        }

        private static Kind Direction(Kind kind) => kind == Kind.L ? Kind.L : Kind.R; // EN and AN count as R here

        private static string Reorder(string shaped, int[] levels, bool[] keep)
        {
            var chars = new List<char>();
            var lv = new List<int>();
            for (var i = 0; i < shaped.Length; i++)
            {
                if (!keep[i]) continue;
                chars.Add(shaped[i]);
                lv.Add(levels[i]);
            }

            // L2: from the highest level down to the lowest odd level, reverse every run at or above it.
            var max = lv.Count == 0 ? 0 : lv.Max();
            var minOdd = lv.Where(l => l % 2 == 1).DefaultIfEmpty(1).Min();
            for (var level = max; level >= minOdd; level--)
            {
                for (var i = 0; i < chars.Count; i++)
                {
                    if (lv[i] < level) continue;
                    var end = i;
                    while (end < chars.Count && lv[end] >= level) end++;
                    chars.Reverse(i, end - i);
                    lv.Reverse(i, end - i);
                    i = end - 1;
                }
            }

            // L4: brackets on a right-to-left level are mirrored.
            var result = new StringBuilder(chars.Count);
            for (var i = 0; i < chars.Count; i++)
                result.Append(lv[i] % 2 == 1 ? Mirror(chars[i]) : chars[i]);
            return result.ToString();
        }

        private static char Mirror(char c) => c switch
        {
            '(' => ')', ')' => '(', '[' => ']', ']' => '[', '{' => '}', '}' => '{',
            '<' => '>', '>' => '<', '«' => '»', '»' => '«',
            _ => c
        };

        private static bool IsRightToLeftLetter(char c)
        {
            var kind = KindOf(c);
            return kind == Kind.R || kind == Kind.AL;
        }

        private static Kind KindOf(char c)
        {
            if (c >= '0' && c <= '9') return Kind.EN;
            if ((c >= '\u0660' && c <= '\u0669') || c == '\u066B' || c == '\u066C') return Kind.AN;
            if (c >= '\u06F0' && c <= '\u06F9') return Kind.EN;
            if ((c >= '\u064B' && c <= '\u065F') || c == '\u0670' || (c >= '\u06D6' && c <= '\u06ED')) return Kind.NSM;
            if (c >= '\u0590' && c <= '\u05FF') return Kind.R;
            if ((c >= '\u0600' && c <= '\u07BF') || (c >= '\u0860' && c <= '\u08FF') ||
                (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE')) return Kind.AL;
            if (c >= '\uFB1D' && c <= '\uFB4F') return Kind.R;
            if (c == '+' || c == '-') return Kind.ES;
            if (c == '#' || c == '$' || c == '%' || c == '\u00B0' || c == '\u066A' || char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.CurrencySymbol) return Kind.ET;
            if (c == ',' || c == '.' || c == ':' || c == '/' || c == '\u00A0' || c == '\u060C') return Kind.CS;
            if (char.IsWhiteSpace(c)) return Kind.WS;
            if (char.IsLetter(c) || char.IsDigit(c)) return Kind.L;
            return Kind.ON;
        }

        // --- Arabic joining -------------------------------------------------------------------

        // isolated, final, initial, medial; initial = medial = 0 for letters that join only to the letter before them
        private static readonly Dictionary<char, (char Iso, char Fin, char Ini, char Med)> Forms = new()
        {
            ['\u0621'] = ('\uFE80', '\0', '\0', '\0'),
            ['\u0622'] = ('\uFE81', '\uFE82', '\0', '\0'),
            ['\u0623'] = ('\uFE83', '\uFE84', '\0', '\0'),
            ['\u0624'] = ('\uFE85', '\uFE86', '\0', '\0'),
            ['\u0625'] = ('\uFE87', '\uFE88', '\0', '\0'),
            ['\u0626'] = ('\uFE89', '\uFE8A', '\uFE8B', '\uFE8C'),
            ['\u0627'] = ('\uFE8D', '\uFE8E', '\0', '\0'),
            ['\u0628'] = ('\uFE8F', '\uFE90', '\uFE91', '\uFE92'),
            ['\u0629'] = ('\uFE93', '\uFE94', '\0', '\0'),
            ['\u062A'] = ('\uFE95', '\uFE96', '\uFE97', '\uFE98'),
            ['\u062B'] = ('\uFE99', '\uFE9A', '\uFE9B', '\uFE9C'),
            ['\u062C'] = ('\uFE9D', '\uFE9E', '\uFE9F', '\uFEA0'),
            ['\u062D'] = ('\uFEA1', '\uFEA2', '\uFEA3', '\uFEA4'),
            ['\u062E'] = ('\uFEA5', '\uFEA6', '\uFEA7', '\uFEA8'),
            ['\u062F'] = ('\uFEA9', '\uFEAA', '\0', '\0'),
            ['\u0630'] = ('\uFEAB', '\uFEAC', '\0', '\0'),
            ['\u0631'] = ('\uFEAD', '\uFEAE', '\0', '\0'),
            ['\u0632'] = ('\uFEAF', '\uFEB0', '\0', '\0'),
            ['\u0633'] = ('\uFEB1', '\uFEB2', '\uFEB3', '\uFEB4'),
            ['\u0634'] = ('\uFEB5', '\uFEB6', '\uFEB7', '\uFEB8'),
            ['\u0635'] = ('\uFEB9', '\uFEBA', '\uFEBB', '\uFEBC'),
            ['\u0636'] = ('\uFEBD', '\uFEBE', '\uFEBF', '\uFEC0'),
            ['\u0637'] = ('\uFEC1', '\uFEC2', '\uFEC3', '\uFEC4'),
            ['\u0638'] = ('\uFEC5', '\uFEC6', '\uFEC7', '\uFEC8'),
            ['\u0639'] = ('\uFEC9', '\uFECA', '\uFECB', '\uFECC'),
            ['\u063A'] = ('\uFECD', '\uFECE', '\uFECF', '\uFED0'),
            ['\u0641'] = ('\uFED1', '\uFED2', '\uFED3', '\uFED4'),
            ['\u0642'] = ('\uFED5', '\uFED6', '\uFED7', '\uFED8'),
            ['\u0643'] = ('\uFED9', '\uFEDA', '\uFEDB', '\uFEDC'),
            ['\u0644'] = ('\uFEDD', '\uFEDE', '\uFEDF', '\uFEE0'),
            ['\u0645'] = ('\uFEE1', '\uFEE2', '\uFEE3', '\uFEE4'),
            ['\u0646'] = ('\uFEE5', '\uFEE6', '\uFEE7', '\uFEE8'),
            ['\u0647'] = ('\uFEE9', '\uFEEA', '\uFEEB', '\uFEEC'),
            ['\u0648'] = ('\uFEED', '\uFEEE', '\0', '\0'),
            ['\u0649'] = ('\uFEEF', '\uFEF0', '\0', '\0'),
            ['\u064A'] = ('\uFEF1', '\uFEF2', '\uFEF3', '\uFEF4'),
            ['\u067E'] = ('\uFB56', '\uFB57', '\uFB58', '\uFB59'),
            ['\u0686'] = ('\uFB7A', '\uFB7B', '\uFB7C', '\uFB7D'),
            ['\u0698'] = ('\uFB8A', '\uFB8B', '\0', '\0'),
            ['\u06A9'] = ('\uFB8E', '\uFB8F', '\uFB90', '\uFB91'),
            ['\u06AF'] = ('\uFB92', '\uFB93', '\uFB94', '\uFB95'),
            ['\u06CC'] = ('\uFBFC', '\uFBFD', '\uFBFE', '\uFBFF'),
        };

        // lam + (alef with madda, alef with hamza above, alef with hamza below, alef): isolated, final
        private static readonly Dictionary<char, (char Iso, char Fin)> LamAlef = new()
        {
            ['\u0622'] = ('\uFEF5', '\uFEF6'),
            ['\u0623'] = ('\uFEF7', '\uFEF8'),
            ['\u0625'] = ('\uFEF9', '\uFEFA'),
            ['\u0627'] = ('\uFEFB', '\uFEFC'),
        };

        private const char Tatweel = '\u0640';

        private static bool JoinsToNext(char c) => c == Tatweel || (Forms.TryGetValue(c, out var f) && f.Ini != '\0');
        private static bool JoinsToPrevious(char c) => c == Tatweel || (Forms.TryGetValue(c, out var f) && f.Fin != '\0');
        private static bool IsTransparent(char c) => KindOf(c) == Kind.NSM;

        /// <summary>
        /// Gives every Arabic letter its form by its neighbours. The result has the input's length;
        /// <paramref name="keep"/> is false for the alef a lam-alef ligature took in.
        /// </summary>
        private static string Shape(string text, out bool[] keep)
        {
            var result = text.ToCharArray();
            keep = Enumerable.Repeat(true, text.Length).ToArray();

            int Previous(int i) { for (var k = i - 1; k >= 0; k--) if (!IsTransparent(text[k])) return k; return -1; }
            int Next(int i) { for (var k = i + 1; k < text.Length; k++) if (!IsTransparent(text[k])) return k; return -1; }

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (!Forms.TryGetValue(c, out var forms))
                    continue;
                var prev = Previous(i);
                var next = Next(i);
                var joinPrev = prev >= 0 && JoinsToNext(text[prev]) && forms.Fin != '\0';

                if (c == '\u0644' && next >= 0 && LamAlef.TryGetValue(text[next], out var ligature))
                {
                    result[i] = joinPrev ? ligature.Fin : ligature.Iso;
                    keep[next] = false;
                    i = next;
                    continue;
                }

                var joinNext = next >= 0 && JoinsToPrevious(text[next]) && forms.Ini != '\0';
                result[i] = (joinPrev, joinNext) switch
                {
                    (true, true) => forms.Med,
                    (true, false) => forms.Fin,
                    (false, true) => forms.Ini,
                    _ => forms.Iso
                };
            }
            return new string(result);
        }
    }
}
