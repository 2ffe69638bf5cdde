/*
 * Carries the editable fields of one contract value record for an admin form, including text,
 * amounts, a corporate selection, per-language locales and an embedded detail search model.
 * BaseNopEntityModel supplies the record id, and ILocalizedModel requires the Locales list. The
 * constructor pre-creates the lists and the nested search model, so a form can bind to them right
 * away.
 */
#nullable enable
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Being a record, two instances compare equal by their property values.
    /// </summary>
    public record GalmeRenContractValueModel : BaseNopEntityModel, ILocalizedModel<GalmeRenContractValueLocalizedModel>
    {
        #region Ctro

        public GalmeRenContractValueModel()
        {
            AvailableCorporations = new List<SelectListItem>();
            Locales = new List<GalmeRenContractValueLocalizedModel>();
            // The nested detail filter's GalmeRenContractValueId stays 0 until it is assigned.
            GalmeRenContractValueDetailSearchModel = new GalmeRenContractValueDetailSearchModel();
        }

        #endregion Ctro

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
        public string? Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
        public string Body { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }

        /// <summary>
        /// SumWithoutTax, Tax and TotalWithTax are independent decimals, and nothing here computes
        /// one of them from the others or checks that they agree.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.SumWithoutTax")]
        public decimal SumWithoutTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.TotalWithTax")]
        public decimal TotalWithTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.Tax")]
        public decimal Tax { get; set; }

        /// <summary>
        /// A nullable string, separate from the decimal amounts and not derived from them in this
        /// model.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.WrittenPrice")]
        public string? WrittenPrice { get; set; }

        /// <summary>
        /// Holds the value chosen from AvailableCorporations, and it is 0 when nothing is selected.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CorporateId")]
        public int CorporateId { get; set; }

        public IList<SelectListItem> AvailableCorporations { get; set; }

        /// <summary>
        /// ILocalizedModel requires this list, with one entry per language for the localized
        /// fields.
        /// </summary>
        public IList<GalmeRenContractValueLocalizedModel> Locales { get; set; }

        /// <summary>
        /// The property has the same name as its type, which C# allows and resolves from context.
        /// </summary>
        public GalmeRenContractValueDetailSearchModel GalmeRenContractValueDetailSearchModel { get; set; }

        #endregion Properties
    }
}
