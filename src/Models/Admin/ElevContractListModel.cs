using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a contract list model
    /// </summary>
    public record ElevContractListModel : BasePagedListModel<ElevContractModel>
    {
    }
}
