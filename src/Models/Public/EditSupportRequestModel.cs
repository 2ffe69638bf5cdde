/*
 * Holds an existing support request for editing: the customer's message and rating, the reply
 * text, and the creation and update times, each labeled through a resource key under the plugin's
 * Public.Fields prefix.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Public
{
    /// <summary>
    /// Represents a support request editing model
    /// </summary>
    public record EditSupportRequestModel : BaseNopEntityModel
    {
        #region Properties

        /// <summary>
        /// Uses the same resource key as the creation model, so both forms show the same label for
        /// the message.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.MessageText")]
        public string MessageText { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.ReplyText")]
        public string ReplyText { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.Rating")]
        public int Rating { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Nullable, unlike CreatedOn, so a request with no recorded update can have no value here.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        #endregion
    }
}
