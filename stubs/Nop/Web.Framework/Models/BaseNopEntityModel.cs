// Stand-in for the Nop platform's BaseNopEntityModel, the base record of models of stored entities (Nop.Web.Framework).
namespace Nop.Web.Framework.Models;

public partial record BaseNopEntityModel : BaseNopModel
{
    public virtual int Id { get; set; }
}
