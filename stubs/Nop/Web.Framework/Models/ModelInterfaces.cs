// Stand-in for the Nop platform's model interfaces: localized, ACL-, store-mapping- and discount-supported models (Nop.Web.Framework).
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Web.Framework.Models;

/// <summary>A model's texts in one language.</summary>
public partial interface ILocalizedLocaleModel
{
    int LanguageId { get; set; }
}

public partial interface ILocalizedModel
{
}

/// <summary>A model with one set of texts per language.</summary>
public partial interface ILocalizedModel<TLocalizedModel> : ILocalizedModel
{
    IList<TLocalizedModel> Locales { get; set; }
}

/// <summary>A model whose entity is limited to customer roles.</summary>
public partial interface IAclSupportedModel
{
    IList<int> SelectedCustomerRoleIds { get; set; }

    IList<SelectListItem> AvailableCustomerRoles { get; set; }
}

public partial interface IStoreMappingSupportedModel
{
}

public partial interface IDiscountSupportedModel
{
}
