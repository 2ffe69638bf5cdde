/*
 * Admin edit model for an ElevMachineType, with its name, description and linked product, plus one
 * localized Name/Description entry per language in Locales. The labels come from plugin resource
 * keys through NopResourceDisplayName.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMachineTypeModel : BaseNopEntityModel, ILocalizedModel<ElevMachineTypeLocalizedModel>
    {
        public ElevMachineTypeModel()
        {
            // Starts Locales as an empty list, so per-language entries can be added or looped over
            // without a null check.
            Locales = new List<ElevMachineTypeLocalizedModel>();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// The label calls this a product number, but it holds the linked product's id. ProductName
        /// carries that product's display name.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductNumber")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductName")]
        public string ProductName { get; set; }


        public IList<ElevMachineTypeLocalizedModel> Locales { get; set; }
    }

    public record ElevMachineTypeLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Tells which language this entry's Name and Description belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }
    }

}
