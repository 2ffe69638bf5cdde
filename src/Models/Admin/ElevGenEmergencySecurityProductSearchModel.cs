/*
 * Paging criteria for listing the products linked to the one emergency-security record given by
 * ElevGenEmergencySecurityId.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenEmergencySecurityProductSearchModel : BaseSearchModel
    {
        #region Properties
        public int ElevGenEmergencySecurityId { get; set; }
        #endregion
    }
}
