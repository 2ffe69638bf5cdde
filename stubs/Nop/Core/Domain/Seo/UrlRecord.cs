// Stand-in for the Nop platform's UrlRecord entity, an entity's search-engine name (Nop.Core).
namespace Nop.Core.Domain.Seo;

public partial class UrlRecord : BaseEntity
{
    public int EntityId { get; set; }
    public string EntityName { get; set; }
    public string Slug { get; set; }
    public bool IsActive { get; set; }
    public int LanguageId { get; set; }
}
