/*
 * Holds one page of ElevGenElevatorModel items, reusing BasePagedListModel's paging unchanged.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenElevatorListModel : BasePagedListModel<ElevGenElevatorModel>
    {
    }
}
