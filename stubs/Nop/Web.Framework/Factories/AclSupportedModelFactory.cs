// Stand-in for the Nop platform's ACL-supported model factory: the customer roles to pick from (Nop.Web.Framework).
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Customers;
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework.Factories;

public partial class AclSupportedModelFactory : IAclSupportedModelFactory
{
    private readonly ICustomerService _customerService;

    public AclSupportedModelFactory(ICustomerService customerService)
    {
        _customerService = customerService;
    }

    /// <summary>
    /// Unlike the platform's factory, there is no overload taking the entity that fills
    /// SelectedCustomerRoleIds from its ACL records.
    /// </summary>
    public virtual async Task PrepareModelCustomerRolesAsync<TModel>(TModel model) where TModel : IAclSupportedModel
    {
        ArgumentNullException.ThrowIfNull(model);

        model.SelectedCustomerRoleIds ??= new List<int>();
        model.AvailableCustomerRoles = (await _customerService.GetAllCustomerRolesAsync(showHidden: true))
            .Select(role => new SelectListItem
            {
                Text = role.Name,
                Value = role.Id.ToString(),
                Selected = model.SelectedCustomerRoleIds.Contains(role.Id)
            })
            .ToList();
    }
}
