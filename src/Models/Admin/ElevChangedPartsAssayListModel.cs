using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a Unit Changed Parts list model
    /// </summary>
    public record ElevChangedPartsAssayListModel : BasePagedListModel<ElevChangedPartsAssayModel>
    {
    }
}
