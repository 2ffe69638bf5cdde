/*
 * Empty record whose paged list of ElevStageResumeModel items comes entirely from
 * BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevStageResumeListModel : BasePagedListModel<ElevStageResumeModel>
    {

    }
}
