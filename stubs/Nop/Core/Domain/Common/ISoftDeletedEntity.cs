// Stand-in for the Nop platform's ISoftDeletedEntity, entities deleted by a flag (Nop.Core).
namespace Nop.Core.Domain.Common;

public partial interface ISoftDeletedEntity
{
    bool Deleted { get; set; }
}
