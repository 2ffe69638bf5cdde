/*
 * Carries a contract's fields for the admin edit form: its number, approval flags, date, title and
 * the ids of the chosen quote and contract sections. Each chosen id has a matching list of
 * SelectListItem entries that supplies the options it is picked from. Per-language titles travel
 * in Locales as ElevContractLocalizedModel records, which the ILocalizedModel interface ties to
 * this model.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevContractModel : BaseNopEntityModel, ILocalizedModel<ElevContractLocalizedModel>
    {
        /// <summary>
        /// Starts Locales and seven of the option lists as empty lists, so code building the form
        /// can add items to them straight away; the other option lists are left for the caller to
        /// assign.
        /// </summary>
        public ElevContractModel()
        {
            Locales = new List<ElevContractLocalizedModel>();
            AvailableOpenings = new List<SelectListItem>();
            AvailableQuotes = new List<SelectListItem>();
            AvailableIntroDuctions = new List<SelectListItem>();
            AvailablePurposeOfContracts = new List<SelectListItem>();
            AvailableGeneralConditions = new List<SelectListItem>();
            AvailableContractCopies = new List<SelectListItem>();
            AvailableContractValues = new List<SelectListItem>();
        }

        #region "properties"

        public string ReturnUrl { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ContractNum")]
        public string ContractNum { get; set; }

        public bool ContractAutoNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
        public bool ApprovedByCustomer { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
        public bool ApprovedByOwner { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevContractDate")]
        public DateTime? ContractDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum")]
        public int QuoteId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_opening")]
        public int GalmeRenOpeningId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.GalmeRenIntroduction")]
        public int GalmeRenIntroDuctionId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value")]
        public int GalmeRenContractValueId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_purposeofcontract")]
        public int GalmeRenPurposeOfContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_generalcondition")]
        public int GalmeRenGeneralConditionId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_copy")]
        public int GalmeRenContractCopyId { get; set; }

        public IList<SelectListItem> AvailableQuotes { get; set; }
        public IList<SelectListItem> AvailableOpenings { get; set; }
        public IList<SelectListItem> AvailableIntroDuctions { get; set; }
        public IList<SelectListItem> AvailablePurposeOfContracts { get; set; }
        public IList<SelectListItem> AvailableSupplies { get; set; }
        public IList<SelectListItem> AvailableInstalls { get; set; }
        public IList<SelectListItem> AvailableContractValues { get; set; }
        public IList<SelectListItem> AvailableWarrenties { get; set; }
        public IList<SelectListItem> AvailableMaintenances { get; set; }
        public IList<SelectListItem> AvailablePreparationWorks { get; set; }
        public IList<SelectListItem> AvailableGeneralConditions { get; set; }
        public IList<SelectListItem> AvailableContractCopies { get; set; }
        /// <summary>
        /// Holds one entry per language, each giving that language's Title and identified by its
        /// LanguageId.
        /// </summary>
        public IList<ElevContractLocalizedModel> Locales { get; set; }

        #endregion

    }

    /// <summary>
    /// Per-language copy of the contract title, matched to a language through LanguageId.
    /// </summary>
    public record ElevContractLocalizedModel : ILocalizedLocaleModel
    {
        #region "properties"

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Name")]
        public string Title { get; set; }

        #endregion

    }

}
