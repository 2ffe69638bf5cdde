/*
 * Search model that narrows detail rows to one parent notice, adding paging from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public partial record ElevDismissalNoticeDetailSearchModel : BaseSearchModel
{
    public int ElevDismissalNoticeId { get; set; }
}
