// Stand-in for the Nop platform's ACL-supported model factory interface (Nop.Web.Framework).
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework.Factories;

public partial interface IAclSupportedModelFactory
{
    /// <summary>Fills the model's AvailableCustomerRoles, checking those in SelectedCustomerRoleIds.</summary>
    Task PrepareModelCustomerRolesAsync<TModel>(TModel model) where TModel : IAclSupportedModel;
}
