/*
 * Declares operations for elev_quote records: generating a quote number, CRUD, and lookups by int
 * id, by string quote id and by customer. It also has a wide paged search and a bulk delete by age
 * in years.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Extenstions;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevQuoteService
{
    /// <summary>
    /// Takes no arguments and returns a string, so the number's format is set entirely by the
    /// implementation.
    /// </summary>
    Task<string> GenerateQuoteNumberAsync();

    Task DeleteElevQuoteAsync(elev_quote elevQuote);

    /// <summary>
    /// The age is given in whole years as an int.
    /// </summary>
    Task DeleteOldElevQuotesBeforeYearsAsync(int years);

    /// <summary>
    /// The two trailing nullable bools each allow true, false or unset. quoteId here is a string,
    /// the same key type that GetQuoteByQuoteIdAsync takes.
    /// </summary>
    Task<IPagedList<elev_quote>> GetAllElevQuotesAsync(int customerId = 0, string quoteId = null, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null, int storeId = 0, int pageIndex = 0, int pageSize = int.MaxValue, bool? searchApprovedByCustomerTypeId = null, bool? searchApprovedByOwnerTypeId = null);

    /// <summary>
    /// Keyed by a string, unlike GetElevQuoteByIdAsync, which takes the int id.
    /// </summary>
    Task<elev_quote> GetQuoteByQuoteIdAsync(string elevQuoteId);

    Task<elev_quote> GetElevQuoteByIdAsync(int elevQuoteId);

    Task<IList<elev_quote>> GetElevQuotesByCustomerIdAsync(int customerId);

    /// <summary>
    /// Returns one quote, not a list, for the customer id given.
    /// </summary>
    Task<elev_quote> GetLatestQuoteReadyForSignByCustomerIdAsync(int customerId);

    Task InsertElevQuoteAsync(elev_quote elevQuote);

    Task UpdateElevQuoteAsync(elev_quote elevQuote);
}
