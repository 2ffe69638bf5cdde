/*
 * Declares a search record that adds no members to BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageTypeSearchModel : BaseSearchModel
{
}
