/*
 * Holds one page of admin catalog product models and adds nothing to the base paged-list model.
 */
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record AddProductListModel : BasePagedListModel<ProductModel>
    {
    }
}
