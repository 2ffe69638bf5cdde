using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a contract extension values list model for admin
    /// </summary>
    public record ElevContractExtensionValueListModel : BasePagedListModel<ElevContractExtensionValueModel>
    {
    }
}
