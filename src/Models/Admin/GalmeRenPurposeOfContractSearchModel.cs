using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a art purpose of contract search model
    /// </summary>
    public record GalmeRenPurposeOfContractSearchModel : BaseSearchModel
    {
    }
}
