/*
 * An admin view model record for a maintenance card. It carries the card's own fields, the
 * customer and elevator details shown with it, option lists for its selection controls, and a
 * nested search model for the card's visits. It inherits an entity Id from BaseNopEntityModel and
 * implements ILocalizedModel through the Locales list. The constructor creates every collection
 * and the nested model, so a new instance is never holding null lists before the Available lists
 * are filled.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Mvc.ModelBinding;
namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceCardModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceCardLocalizedModel>
    {
        /// <summary>
        /// Every list starts empty and the visits search model starts as a fresh instance. Views
        /// and binders can enumerate or read them right away, and whatever builds the model has to
        /// add the selectable entries afterwards.
        /// </summary>
        public ElevMaintenanceCardModel()
        {
            Locales = new List<ElevMaintenanceCardLocalizedModel>();
            AvailableTechnians = new List<SelectListItem>();
            AvailableMaintenanceManagers = new List<SelectListItem>();
            AvailableInstallContracts = new List<SelectListItem>();
            AvailableMaintenanceContracts = new List<SelectListItem>();
            AvailableElevGenElevators = new List<SelectListItem>();
            ElevMaintenanceCardVisitsSearchModel = new ElevMaintenanceCardVisitsSearchModel();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.Description")]
        public string Description { get; set; }

        /// <summary>
        /// Both contract ids are nullable, so null stands for no contract chosen. The manager and
        /// technician ids below are plain ints and stay at 0 when no value is bound.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.InstallContractId")]
        public int? InstallContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceContractId")]
        public int? MaintenanceContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceManagerId")]
        public int MaintenanceManagerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.TechnianId")]
        public int TechnianId { get; set; }


        public string ContractName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Elevator")]
        public int? ElevGenElevatorId { get; set; }

        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.StartDateUtc")]
        public DateTime MaintenanceStartDateUtc { get; set; }

        /// <summary>
        /// This label uses the same resource key as MaintenanceStartDateUtc, so the DateTime and
        /// its text form show the same caption.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.StartDateUtc")]

        public string MaintenanceStartDateString { get; set; }


        [UIHint("DateNullable")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.EndDateUtc")]
        public DateTime MaintenanceEndDateUtc { get; set; }

        /// <summary>
        /// This also shares its resource key with MaintenanceEndDateUtc, and it holds a text form
        /// of the end date beside the DateTime value.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.EndDateUtc")]
        public string MaintenanceEndDateString { get; set; }


        public string ElevatorName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ElevatorNum")]
        public string ElevatorNum { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ElevatorNumbers")]
        public int ElevatorNumbers { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerFirstName")]
        public string CustomerFirstName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerFamilyName")]
        public string CustomerFamilyName { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerEmail")]
        public string CustomerEmail { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.CustomerMobile")]
        public string CustomerMobile { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName")]
        public string CustomerName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Address1")]
        public string Address1 { get; set; }

        /// <summary>
        /// The F12 format shows twelve fixed decimals, so 35.7 displays as 35.700000000000.
        /// ApplyFormatInEditMode applies the same format inside edit inputs, and DataType.Text
        /// renders the value as a plain text field.
        /// </summary>
        [DataType(DataType.Text)]
        [DisplayFormat(DataFormatString = "{0:F12}", ApplyFormatInEditMode = true)]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Longitude")]
        public decimal? Longitude { get; set; }

        [DataType(DataType.Text)]
        [DisplayFormat(DataFormatString = "{0:F12}", ApplyFormatInEditMode = true)]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Latitude")]
        public decimal? Latitude { get; set; }

        /// <summary>
        /// The Picture UI hint selects the picture editor template. Being a non-nullable int, the
        /// id is 0 when no picture is set.
        /// </summary>
        [UIHint("Picture")]
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.HomeInterancePicture")]
        public int PictureId { get; set; }

        /// <summary>
        /// The three maintenance kinds are separate booleans rather than a single choice. Nothing
        /// in this model stops more than one of them from being true at once.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.FreeMaintenance")]
        public bool FreeMaintenanceType { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.PaidMaintenance")]
        public bool PaidMaintenanceType { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.QuickMaintenance")]
        public bool QuickMaintenanceType { get; set; }

        /// <summary>
        /// These SelectListItem lists supply the entries for the technician, manager, contract and
        /// elevator selection controls.
        /// </summary>
        public IList<SelectListItem> AvailableTechnians { get; set; }
        public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }
        public IList<SelectListItem> AvailableInstallContracts { get; set; }
        public IList<SelectListItem> AvailableMaintenanceContracts { get; set; }
        public IList<SelectListItem> AvailableElevGenElevators { get; set; }

        /// <summary>
        /// The constructor sets this nested search model, so it is not null on a newly built card
        /// model.
        /// </summary>
        public ElevMaintenanceCardVisitsSearchModel ElevMaintenanceCardVisitsSearchModel { get; set; }

        /// <summary>
        /// This holds one localized entry per language, as required by
        /// ILocalizedModel&lt;ElevMaintenanceCardLocalizedModel&gt;.
        /// </summary>
        public IList<ElevMaintenanceCardLocalizedModel> Locales { get; set; }
    }
}
