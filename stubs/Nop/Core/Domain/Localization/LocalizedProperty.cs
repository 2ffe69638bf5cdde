// Stand-in for the Nop platform's LocalizedProperty entity, a language's value of an entity's property (Nop.Core).
namespace Nop.Core.Domain.Localization;

public partial class LocalizedProperty : BaseEntity
{
    public int EntityId { get; set; }
    public int LanguageId { get; set; }
    public string LocaleKeyGroup { get; set; }
    public string LocaleKey { get; set; }
    public string LocaleValue { get; set; }
}
