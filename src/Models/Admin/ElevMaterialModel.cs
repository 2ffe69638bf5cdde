/*
 * Declares empty paged list records for material requests and their detail rows; the inherited
 * base list model supplies all paging behavior.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a material request list model
/// </summary>
public record ElevMaterialRequestListModel : BasePagedListModel<ElevMaterialRequestModel>
{
}

/// <summary>
/// Paged list of material request detail rows.
/// </summary>
public record ElevMaterialRequestDetailListModel : BasePagedListModel<ElevMaterialRequestDetailModel>
{
}
