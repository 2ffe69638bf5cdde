/*
 * Carries a maintenance contract's admin form data: scalar contract fields, the option lists
 * behind its dropdowns, a nested condition search model and per-language titles. The constructor
 * gives every collection and the nested model an empty instance, so a view can enumerate them
 * before anything has been loaded into them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevMaintenanceContract model
    /// </summary>
    public partial record ElevMaintenanceContractModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Starting each list empty rather than null lets views iterate them without null checks.
        /// Code that fills them either adds to these instances or replaces them outright.
        /// </summary>
        public ElevMaintenanceContractModel()
        {
            Locales = new List<ElevMaintenanceContractLocalizedModel>();
            AvailableStores = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableElevMaintenanceContractValues = new List<SelectListItem>();
            AvailableElevatorTypes = new List<SelectListItem>();
            AvailableMaintenanceManagers = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();

            // Created here so a form rendered for a new contract still has a non-null search model
            // to bind against.
            ElevMaintenanceContractConditionSearchModel = new ElevMaintenanceContractConditionSearchModel(); 
        }

        #endregion

        #region Properties

        public string ReturnUrl { get; set; }

        /// <summary>
        /// The "DateNullable" editor hint sits on a non-nullable DateTime, so an unset value here
        /// is default(DateTime), never null; the same holds for the start and end dates below.
        /// </summary>
        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractDateUtc")]
        public DateTime MaintenanceContractDateUtc { get; set; }

        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractStartDateUtc")]
        public DateTime MaintenanceContractStartDateUtc { get; set; }

        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractEndDateUtc")]
        public DateTime MaintenanceContractEndDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractNum")]
        public string MaintenanceContractNum { get; set; }

        public bool MaintenanceContractAutoNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.Title")]
        public string Title { get; set; }

        /// <summary>
        /// Like the other int ids on this record, this defaults to 0 when nothing has been assigned
        /// or bound.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.ElevMaintenanceContractValueId")]
        public int ElevMaintenanceContractValueId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.CustomerId")]
        public int CustomerId { get; set; }
        /// <summary>
        /// A display companion to CustomerId with no resource label. Nothing in this record keeps
        /// the name and the id in step.
        /// </summary>
        public string CustomerName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.StoreId")]
        public int StoreId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.ElevTypeId")]
        public int ElevTypeId { get; set; }
        /// <summary>
        /// Like CustomerName, this is unlabelled text beside ElevTypeId, and nothing here ties the
        /// two together.
        /// </summary>
        public string ElevTypeName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.ElevatorsNumber")]
        public int ElevatorsNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.CorporateId")]
        public int CorporateId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceManagerId")]
        public int MaintenanceManagerId { get; set; }

        /// <summary>
        /// Both approval flags take their labels from the shared Admin.Fields resource keys rather
        /// than the ElevMaintenanceContract ones.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
        public bool ApprovedByCustomer { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
        public bool ApprovedByOwner { get; set; }

        /// <summary>
        /// These six option lists hold SelectListItem entries for the form's dropdowns and start
        /// empty from the constructor.
        /// </summary>
        public IList<SelectListItem> AvailableStores { get; set; }
        public IList<SelectListItem> AvailableElevMaintenanceContractValues { get; set; }
        public IList<SelectListItem> AvailableElevatorTypes { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }
        public IList<SelectListItem> AvailableCorporations { get; set; }

        public ElevMaintenanceContractConditionSearchModel ElevMaintenanceContractConditionSearchModel { get; set; }

        /// <summary>
        /// Satisfies ILocalizedModel. Each entry pairs one LanguageId with that language's Title.
        /// </summary>
        public IList<ElevMaintenanceContractLocalizedModel> Locales { get; set; }

        #endregion
    }

    public partial record ElevMaintenanceContractLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        /// <summary>
        /// This label uses the ElevMaintenanceContract.Name resource key, while the main record's
        /// Title uses the ElevMaintenanceContract.Title key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.Name")]
        public string Title { get; set; }

        #endregion
    }
}
