using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Paged list of openings for the admin grid; paging fields come from BasePagedListModel, items
    /// are GalmeRenOpeningModel.
    /// </summary>
    public record GalmeRenOpeningListModel : BasePagedListModel<GalmeRenOpeningModel>
    {
    }
}
