// Stand-in for the Nop platform's LocaleStringResource entity, a language's text for a resource name (Nop.Core).
namespace Nop.Core.Domain.Localization;

public partial class LocaleStringResource : BaseEntity
{
    public int LanguageId { get; set; }
    public string ResourceName { get; set; }
    public string ResourceValue { get; set; }
}
