// Stand-in for the Nop platform's TokenGroupNames, the names of the groups of allowed tokens (Nop.Services).
namespace Nop.Services.Messages;

public static partial class TokenGroupNames
{
    public static string StoreTokens => "Store tokens";

    public static string CustomerTokens => "Customer tokens";
}
