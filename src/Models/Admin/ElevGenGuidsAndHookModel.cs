/*
 * Backs the admin editor for one guids-and-hook entity. Name and Description hold the base text,
 * and Locales holds per-language overrides. The nested search model carries paging for the
 * entity's linked products.
 */
using FluentValidation;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenGuidsAndHookModel : BaseNopEntityModel, ILocalizedModel<ElevGenGuidsAndHookLocalizedModel>
    {
        public ElevGenGuidsAndHookModel()
        {
            // Both members start non-null, so callers can add locales or set search fields
            // straight away.
            Locales = new List<ElevGenGuidsAndHookLocalizedModel>();
            ElevGenGuidsAndHookProductSearchModel = new ElevGenGuidsAndHookProductSearchModel();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        public IList<ElevGenGuidsAndHookLocalizedModel> Locales { get; set; }

        public ElevGenGuidsAndHookProductSearchModel ElevGenGuidsAndHookProductSearchModel { get; set; }
    }
}
