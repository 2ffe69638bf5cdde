// Stand-in for the Nop platform's CommonExtensions for select lists (Nop.Web.Framework).
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Web.Framework.Extensions;

public static partial class CommonExtensions
{
    /// <summary>
    /// Whether the list leaves nothing to choose: at most one item, not counting an item with the
    /// value "0" when ignoreZeroValue.
    /// </summary>
    public static bool SelectionIsNotPossible(this IList<SelectListItem> items, bool ignoreZeroValue = true)
    {
        ArgumentNullException.ThrowIfNull(items);
        return items.Count(item => !ignoreZeroValue || !item.Value.Equals("0")) < 2;
    }
}
