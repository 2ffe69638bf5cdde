// Stand-in for the Nop platform's IPagedModel<T>, a model holding one page of rows (Nop.Web.Framework).
namespace Nop.Web.Framework.Models;

public partial interface IPagedModel<T> where T : BaseNopModel
{
}
