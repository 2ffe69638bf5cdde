/*
 * Admin paged list of external door models, adding no members to BasePagedListModel.
 */
using Nop.Web.Framework.Models;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenExternalDoorListModel : BasePagedListModel<ElevGenExternalDoorModel>
    {
    }
}
