using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an emergency security list model
    /// </summary>
    public record ElevGenEmergencySecurityListModel : BasePagedListModel<ElevGenEmergencySecurityModel>
    {
    }
}
