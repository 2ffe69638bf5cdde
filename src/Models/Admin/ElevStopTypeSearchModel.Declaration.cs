using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents ElevStopType search model
    /// </summary>
    public partial record ElevStopTypeSearchModel : BaseSearchModel
    {
    }
}
