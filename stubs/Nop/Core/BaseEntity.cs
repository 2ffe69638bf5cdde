// Stand-in for the Nop platform's BaseEntity, the base of every stored entity (Nop.Core).
namespace Nop.Core;

public abstract partial class BaseEntity
{
    public int Id { get; set; }
}
