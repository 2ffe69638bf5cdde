/*
 * Holds a paged list of admin product models and adds no members to its base.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record AddProductToElevGenGuidsAndHookListModel : BasePagedListModel<Nop.Web.Areas.Admin.Models.Catalog.ProductModel>
    { }
}
