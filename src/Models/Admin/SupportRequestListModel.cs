/*
 * Carries a paged list of SupportRequestModel items, adding no members to its base.
 */
#nullable enable
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
   public record SupportRequestListModel : BasePagedListModel<SupportRequestModel>
   { 
   }
}
