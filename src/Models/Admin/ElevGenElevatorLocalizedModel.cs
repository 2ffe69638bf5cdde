/*
 * Holds one language's translated texts for an elevator record. As an ILocalizedLocaleModel it is
 * keyed by LanguageId, and most string properties carry the resource key their admin label is read
 * from.
 */
using FluentValidation;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;


public record ElevGenElevatorLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Identifies the language the other properties are written in, so each instance covers one
    /// language only.
    /// </summary>
    public int LanguageId { get; set; }

    public  string Name { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StopNames")]
    public string StopNames { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Electricity")]
    public string Electricity { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.WellBuildOf")]
    public string WellBuildOf { get; set; }

    #endregion
}
