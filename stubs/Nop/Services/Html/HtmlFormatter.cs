// Stand-in for the Nop platform's HTML formatter: strips tags, encodes and turns line breaks into <br /> as asked (Nop.Services).
using System.Net;
using System.Text.RegularExpressions;

namespace Nop.Services.Html;

/// <summary>
/// BBCode is not rendered and links are not resolved here; those flags are accepted and ignored.
/// </summary>
public partial class HtmlFormatter : IHtmlFormatter
{
    private static readonly Regex _tags = new("<[^>]*>", RegexOptions.Compiled);

    public virtual string FormatText(string text, bool stripTags, bool convertPlainTextToHtml, bool allowHtml, bool allowBbCode, bool resolveLinks, bool addNoFollowTag)
    {
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        if (stripTags)
            text = _tags.Replace(text, string.Empty);

        if (!allowHtml)
            text = WebUtility.HtmlEncode(text);

        if (convertPlainTextToHtml)
            text = text.Replace("\r\n", "<br />").Replace("\r", "<br />").Replace("\n", "<br />");

        return text;
    }
}
