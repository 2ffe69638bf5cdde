/*
 * Holds one support request for listing or editing: customer text, the message and its reply, a
 * rating, creation and update times and an optional store name. The entity identifier comes from
 * BaseNopEntityModel.
 */
using System;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a support request model
    /// </summary>
    public record SupportRequestModel : BaseNopEntityModel
    {
        #region Properties

        /// <summary>
        /// Customer details as a single string rather than an id.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Customer")]
        public string CustomerInfo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.MessageText")]
        public string MessageText { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.ReplyText")]
        public string ReplyText { get; set; }

        /// <summary>
        /// Plain int; this model sets no range on it.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.Rating")]
        public int Rating { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Nullable, so a request that was never updated can carry no value, unlike CreatedOn,
        /// which always holds one.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Public.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        public string StoreName { get; set; }

        /// <summary>
        /// Flag kept next to StoreName; the model itself does not tie the two together.
        /// </summary>
        public bool ShowStoreName { get; set; }

        #endregion
    }
}
