/*
 * Holds the admin editing data for a machine position: a default name and description, plus
 * per-language variants in Locales, each matched to its language by LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevMachinePosition model
    /// </summary>
    public record ElevMachinePositionModel : BaseNopEntityModel, ILocalizedModel<ElevMachinePositionLocalizedModel>
    {
        #region Ctor

        public ElevMachinePositionModel()
        {
            // Locales starts as an empty list rather than null, so a freshly built model can be
            // filled or rendered without a null check.
            Locales = new List<ElevMachinePositionLocalizedModel>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        public IList<ElevMachinePositionLocalizedModel> Locales { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds one language's name and description; it reuses the parent's resource keys, so both
    /// levels show the same labels.
    /// </summary>
    public record ElevMachinePositionLocalizedModel: ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        #endregion
    }
}
