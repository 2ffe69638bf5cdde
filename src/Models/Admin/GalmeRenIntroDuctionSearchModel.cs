using FluentValidation;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using Nop.Plugin.FenriNia.Ixtetia.Domain;



namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an Galmeren introduction search model
/// </summary>
public record GalmeRenIntroDuctionSearchModel : BaseSearchModel
{
}
