/*
 * Declares an empty record that takes all its members from BasePagedListModel, with
 * ElevContractExtensionModel as the item type.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevContractExtensionListModel : BasePagedListModel<ElevContractExtensionModel>
    {
    }
}
