// Stand-in for the Nop platform's IPagingRequestModel, a request for one page of a list (Nop.Web.Framework).
namespace Nop.Web.Framework.Models;

public partial interface IPagingRequestModel
{
    /// <summary>One-based page number.</summary>
    int Page { get; }

    int PageSize { get; }
}
