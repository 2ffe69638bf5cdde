/*
 * Passes a customer name and a flag for whether the view shows a link.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Public
{
    /// <summary>
    /// Represents public info model
    /// </summary>
    public record PublicInfoModel : BaseNopModel
    {
        #region Properties

        public string CustomerName { get; set; }

        public bool ShowLink { get; set; }

        #endregion
    }
}
