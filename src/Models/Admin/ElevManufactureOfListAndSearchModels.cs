using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a manufacture order list model
/// </summary>
public record ElevManufactureOfListModel : BasePagedListModel<ElevManufactureOfModel>
{
}

/// <summary>
/// Represents a manufacture order search model
/// </summary>
public record ElevManufactureOfSearchModel : BaseSearchModel
{
}
