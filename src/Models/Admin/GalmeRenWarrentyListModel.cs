using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Warranty rows for the admin grid; the misspelt type name must match GalmeRenWarrentyModel and any
/// views referencing it.
/// </summary>
public record GalmeRenWarrentyListModel : BasePagedListModel<GalmeRenWarrentyModel>
{

}
