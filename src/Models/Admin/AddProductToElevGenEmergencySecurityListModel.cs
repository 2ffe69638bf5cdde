/*
 * Empty record that only inherits the paged list base model, typed to admin ProductModel items.
 */
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record AddProductToElevGenEmergencySecurityListModel : BasePagedListModel<ProductModel>
{
}
