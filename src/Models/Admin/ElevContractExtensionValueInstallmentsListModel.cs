using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an ElevContractExtensionValueInstallments list model
    /// </summary>
    public record ElevContractExtensionValueInstallmentsListModel : BasePagedListModel<ElevContractExtensionValueInstallmentsModel>
    {
    }
}
