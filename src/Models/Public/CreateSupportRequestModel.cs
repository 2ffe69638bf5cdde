/*
 * Binds the message text and rating a customer submits for a new support request, with a flag for
 * whether a captcha is shown; the labels come from locale resource keys.
 */
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Public
{
    /// <summary>
    /// Represents a support request creation model
    /// </summary>
    public record CreateSupportRequestModel : BaseNopEntityModel
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.MessageText")]
        public string MessageText { get; set; }
   
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.Rating")]
        public int Rating { get; set; }

        /// <summary>
        /// Has no display-name attribute, unlike the two input fields above.
        /// </summary>
        public bool DisplayCaptcha { get; set; }

        #endregion
    }
}
