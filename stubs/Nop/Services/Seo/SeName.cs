// Stand-in helper for the Nop platform's search-engine names (slugs) of entities and pictures (Nop.Services).
using System.Globalization;
using System.Text;

namespace Nop.Services.Seo;

/// <summary>Lower-case slugs: letters and digits kept (accents dropped), every other run of characters becomes one dash.</summary>
internal static class SeName
{
    public static string FromText(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return string.Empty;

        var builder = new StringBuilder();
        foreach (var c in text.Trim().ToLowerInvariant().Normalize(NormalizationForm.FormD))
        {
            if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                continue;

            if (char.IsLetterOrDigit(c))
                builder.Append(c);
            else if (builder.Length > 0 && builder[^1] != '-')
                builder.Append('-');
        }

        return builder.ToString().Trim('-').Normalize(NormalizationForm.FormC);
    }
}
