/*
 * Carries a support request's message, reply, rating and timestamps, without the resource-key
 * labels that the create and edit models put on the same fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Public
{
    /// <summary>
    /// Represents a support request model
    /// </summary>
    public record SupportRequestModel : BaseNopEntityModel
    {
        #region Properties

        public string MessageText { get; set; }

        public string ReplyText { get; set; }

        public int Rating { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Nullable, so a missing value means no update time is recorded.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }

        #endregion
    }
}
