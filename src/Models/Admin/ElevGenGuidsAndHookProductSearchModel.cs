using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a guids and hook product search model
    /// </summary>
    public record ElevGenGuidsAndHookProductSearchModel : BaseSearchModel
    {
        #region Properties

        /// <summary>
        /// Parent record's Id, so the product list can be limited to that record's linked products.
        /// </summary>
        public int ElevGenGuidsAndHookId { get; set; }

        #endregion
    }
}
