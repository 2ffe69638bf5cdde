/*
 * Holds one payment entry of an elevator maintenance contract's value schedule for admin editing.
 * It covers the entry's condition, percentage and amount, its due and payoff dates, its paid flag,
 * a receipt number, an attached picture and its position in the order.
 * ElevMaintenanceContractValueId ties the entry to its parent value record. Locales carries
 * per-language versions through the localized model interface.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents an elevator maintenance contract value detail model
    /// </summary>
    public partial record ElevMaintenanceContractValueDetailModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractValueDetailLocalizedModel>
    {
        #region Ctor

        public ElevMaintenanceContractValueDetailModel() 
        {
            // Locales starts as an empty list so that localized editors can enumerate it without
            // checking for null.
            Locales = new List<ElevMaintenanceContractValueDetailLocalizedModel>();
        }

        #endregion

        #region Properties

        public int ElevMaintenanceContractValueId { get; set; }

        public string ReturnUrl { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.PaymentCondition")]
        public string PaymentCondition { get; set; }

        /// <summary>
        /// The percentage and the amount are stored as separate values, and nothing in this model
        /// derives one from the other.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.PaymentPercentage")]
        public decimal PaymentPercentage { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.Payment")]
        public decimal Payment { get; set; }

        /// <summary>
        /// PayOffDate is nullable so an unpaid entry can have no payoff date. DueDate is not
        /// nullable, so it falls back to DateTime.MinValue when left unset.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PayOffDate")]
        public DateTime? PayOffDate { get; set; }

        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.DueDate")]
        public DateTime DueDate { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaidOff")]
        public bool PaidOff { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaymentReceiptNumber")]
        public string PaymentReceiptNumber { get; set; }

        /// <summary>
        /// PictureId is a plain int, so it stays 0 when no picture is posted.
        /// </summary>
        [UIHint("Picture")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Picture")]
        public int PictureId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.PayOrder")]
        public int PayOrder { get; set; }
        public IList<ElevMaintenanceContractValueDetailLocalizedModel> Locales { get; set; }

        #endregion
    }
}
