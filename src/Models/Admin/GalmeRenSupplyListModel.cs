/*
 * Paged list of GalmeRenSupplyModel rows; paging data comes from BasePagedListModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenSupplyListModel : BasePagedListModel<GalmeRenSupplyModel>
{

}
