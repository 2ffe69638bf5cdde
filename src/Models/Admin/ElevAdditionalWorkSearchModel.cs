using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents AdditionalWork search model
/// </summary>
public record ElevAdditionalWorkSearchModel : BaseSearchModel
{
}
