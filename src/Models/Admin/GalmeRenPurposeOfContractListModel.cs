using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a art purpose of contract list model
    /// </summary>
    public record GalmeRenPurposeOfContractListModel : BasePagedListModel<GalmeRenPurposeOfContractModel>
    {
    }
}
