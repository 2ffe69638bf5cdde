// Stand-in for the Nop platform's localized model factory interface (Nop.Web.Framework).
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework.Factories;

public partial interface ILocalizedModelFactory
{
    /// <summary>One locale model per language, each passed with its language id to configure.</summary>
    Task<IList<T>> PrepareLocalizedModelsAsync<T>(Func<T, int, Task> configure = null) where T : ILocalizedLocaleModel;
}
