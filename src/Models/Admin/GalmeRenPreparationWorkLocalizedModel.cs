/*
 * Holds one language's translations of a preparation-work record's Name, Description and Body; a
 * list of these sits in the entity model's Locales.
 */
using System.ComponentModel.DataAnnotations;

using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a GalmeRenPreparationWork localized model
/// </summary>
public partial record GalmeRenPreparationWorkLocalizedModel : ILocalizedLocaleModel
{
    #region Properties
        
    /// <summary>
    /// Identifies the language these values belong to, as ILocalizedLocaleModel requires.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }
   
    #endregion
}
