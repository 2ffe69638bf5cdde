using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a door type product search model
    /// </summary>
    public record ElevDoorTypeProductSearchModel : BaseSearchModel
    {
        #region Properties
        /// <summary>
        /// Door type whose linked products are listed; 0 until assigned.
        /// </summary>
        public int ElevDoorTypeId { get; set; }
        #endregion
    }
}
