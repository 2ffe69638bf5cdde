using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevStopResonListModel : BasePagedListModel<ElevStopResonModel>
    {
    }
}
