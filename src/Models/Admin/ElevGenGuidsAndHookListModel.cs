using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevGenGuidsAndHook list model
    /// </summary>
    public record ElevGenGuidsAndHookListModel : BasePagedListModel<ElevGenGuidsAndHookModel>
    {
    }
}
