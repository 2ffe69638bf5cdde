/*
 * Typed paged list of value detail models; it adds no members beyond the inherited paging fields.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevMaintenanceContractValueDetailListModel : BasePagedListModel<ElevMaintenanceContractValueDetailModel>
{

}
