using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using FluentValidation;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a Elev maintenance list model
/// </summary>
public record GalmeRenMaintenanceListModel : BasePagedListModel<GalmeRenMaintenanceModel>
{
}
