// Stand-in for the Nop platform's HTML formatter interface (Nop.Services).
namespace Nop.Services.Html;

public partial interface IHtmlFormatter
{
    string FormatText(string text, bool stripTags, bool convertPlainTextToHtml, bool allowHtml, bool allowBbCode, bool resolveLinks, bool addNoFollowTag);
}
