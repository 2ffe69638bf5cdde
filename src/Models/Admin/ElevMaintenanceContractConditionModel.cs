/*
 * Carries one condition of a maintenance contract for the admin pages: its parent contract, its
 * text, its sort position and per-language copies of the text. The constructor creates an empty
 * Locales list, so that list is never null after construction.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceContractConditionModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractConditionLocalizedModel>
    {
        #region Ctor

        public ElevMaintenanceContractConditionModel()
        {
            Locales = new List<ElevMaintenanceContractConditionLocalizedModel>();
        }

        #endregion

        #region Properties

        public int ElevMaintenanceContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContractCondition.Condition")]
        public string Condition { get; set; }

        /// <summary>
        /// Labelled with a shared core resource key rather than a plugin-specific one.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        public IList<ElevMaintenanceContractConditionLocalizedModel> Locales { get; set; }

        #endregion
    }
}
