/*
 * Declares a paged list of ElevGenInternalPlateModel items, adding nothing beyond what
 * BasePagedListModel provides.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenInternalPlateListModel : BasePagedListModel<ElevGenInternalPlateModel>
    {
    }
}
