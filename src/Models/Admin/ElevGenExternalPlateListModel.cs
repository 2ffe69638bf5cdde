using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevGenExternalPlate list model
    /// </summary>
    public record ElevGenExternalPlateListModel : BasePagedListModel<ElevGenExternalPlateModel>
    {
    }
}
