/*
 * Manages elevator quote records through the nopCommerce repository: inserts, updates, deletes,
 * lookups and a paged search. The paged search reads the current customer from the work context
 * and asks the customer service about admin role and owner-group membership, which decides whether
 * all quotes or only that customer's own are visible. Quote numbering reads the plugin settings
 * and continues from the newest stored quote.
 */
#region

using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Extenstions;
using Nop.Services.Customers;

#endregion

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
///     Represents an elevator quote service
/// </summary>
public class ElevQuoteService : IElevQuoteService
{
    #region Fields

    private readonly ICustomerService _customerService;
    private readonly IRepository<elev_quote> _elevQuoteRepository;
    /// <summary>
    /// Supplies the signed-in customer whose Id is compared with each quote's EmployeeId in the
    /// paged search.
    /// </summary>
    private readonly IWorkContext _workContext;

    /// <summary>
    /// Holds the automatic-numbering switch and the start number used by the numbering method.
    /// </summary>
    private readonly IxtetiaSettings _ixtetiaSettings;

    #endregion

    #region Ctor

    public ElevQuoteService(ICustomerService customerService, IxtetiaSettings ixtetiaSettings,
        IRepository<elev_quote> elevQuoteRepository, IWorkContext workContext)
    {
        _customerService = customerService;
        _ixtetiaSettings = ixtetiaSettings;
        _elevQuoteRepository = elevQuoteRepository;
        _workContext = workContext;
    }

    #endregion

    /// <summary>
    /// Returns the next quote number, or an empty string when automatic numbering is off.
    /// Non-deleted quotes are read newest first by CreatedOnUtc, so the number follows the most
    /// recently created quote, not the largest QuoteId. With no quotes stored, the configured start
    /// number is returned as it is.
    /// </summary>
    public virtual async Task<string> GenerateQuoteNumberAsync()
    {
        var result = "";
        var elevQuote = await _elevQuoteRepository.GetAllAsync(query =>
        {
            return query.OrderByDescending(sr => sr.CreatedOnUtc);
        }, includeDeleted: false);

        if (elevQuote != null && elevQuote.Count() == 0)
        {
            if (_ixtetiaSettings.QuoteAutomaticNumbering)
                result = _ixtetiaSettings.QuoteStartNumber;
            else
                return "";
        }
        else if (elevQuote != null && elevQuote.Count() > 0)
        {
            if (_ixtetiaSettings.QuoteAutomaticNumbering)
            {
                // The newest QuoteId is parsed and incremented, e.g. "1041" gives "1042"; a
                // QuoteId that isn't a whole number leaves the result empty.
                if (int.TryParse(elevQuote.FirstOrDefault().QuoteId, out var n))
                    result = (n + 1).ToString();
            }
            else
                return "";
        }

        return result;
    }

    #region Methods

    /// <summary>
    ///     Deletes a ElevQuote
    /// </summary>
    /// <param name="elevQuote">ElevQuote</param>
    public virtual async Task DeleteElevQuoteAsync(elev_quote elevQuote)
    {
        await _elevQuoteRepository.DeleteAsync(elevQuote);
    }

    /// <summary>
    /// Removes every quote whose creation time plus the given years lies before the current UTC
    /// time; with years = 2, a quote created three years ago goes and one created a year ago stays.
    /// </summary>
    public virtual async Task DeleteOldElevQuotesBeforeYearsAsync(int years)
    {
        var oldElevQuotes = await _elevQuoteRepository.GetAllAsync(query =>
        {
            return query.Where(sr => sr.CreatedOnUtc.Value.AddYears(years) < DateTime.UtcNow);
        });

        await _elevQuoteRepository.DeleteAsync(oldElevQuotes);
    }

    /// <summary>
    ///     Gets all Elev Quotes
    /// </summary>
    public virtual async Task<IPagedList<elev_quote>> GetAllElevQuotesAsync(int customerId = 0,
        string quoteId = null,
        DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null,
        int storeId = 0,
        int pageIndex = 0, int pageSize = int.MaxValue, bool? overrideApprovedByCustomer = null,
        bool? overrideApprovedByOwner = null)
    {
        var currCustomer = _workContext.GetCurrentCustomerAsync().Result;
        var isAdmin = await _customerService.IsAdminAsync(currCustomer, true);
        var isOwner = await _customerService.IsInOwnerGroupAsync(currCustomer);
        return await _elevQuoteRepository.GetAllPagedAsync(query =>
        {
            // The role checks run before the query is built, so inside it they are constants: for
            // admins or owner-group members the condition always holds, otherwise only quotes with
            // EmployeeId equal to the current customer's Id remain.
            query = query.Where(pr => pr.EmployeeId == currCustomer.Id || isAdmin || isOwner);
            // Each supplied filter narrows the result further; null, zero or empty arguments leave
            // that filter out, and both date bounds are inclusive.
            if (overrideApprovedByCustomer.HasValue)
                query = query.Where(pr => pr.ApprovedByCustomer == overrideApprovedByCustomer);

            if (overrideApprovedByOwner.HasValue)
                query = query.Where(pr => pr.ApprovedByOwner == overrideApprovedByOwner);

            //filter by customer
            if (customerId > 0)
                query = query.Where(pr => pr.CustomerId == customerId);

            //filter by quote ident
            if (!string.IsNullOrEmpty(quoteId))
                query = query.Where(pr => pr.QuoteId.Contains(quoteId));

            //filter by createdFromUtc
            if (createdFromUtc.HasValue)
                query = query.Where(pr => createdFromUtc.Value <= pr.CreatedOnUtc);
            //filter by createdToUtc
            if (createdToUtc.HasValue)
                query = query.Where(pr => createdToUtc.Value >= pr.CreatedOnUtc);
            // Matches searchText as a substring of the header only.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Header.Contains(searchText));

            if (storeId > 0)
                query = query.Where(pr => pr.StoreId == storeId);

            // Id breaks ties so quotes sharing a creation time keep a fixed order across pages;
            // the default pageSize of int.MaxValue returns everything on one page.
            query = query.OrderByDescending(pr => pr.CreatedOnUtc).ThenBy(pr => pr.Id);

            return query;
        }, pageIndex, pageSize, includeDeleted: false);
    }

    /// <summary>
    /// Exact match on QuoteId among non-deleted quotes; the first row returned wins if several
    /// match, and null comes back when none do.
    /// </summary>
    public virtual async Task<elev_quote> GetQuoteByQuoteIdAsync(string elevQuoteId)
    {
        return (await _elevQuoteRepository.GetAllAsync(query =>
        {
            return query.Where(sr => sr.QuoteId == elevQuoteId);
        }, includeDeleted: false)).FirstOrDefault();
    }
    
    /// <summary>
    ///     Gets a ElevQuote
    /// </summary>
    /// <param name="elevQuoteId">ElevQuote identifier</param>
    /// <returns>ElevQuote</returns>
    public virtual async Task<elev_quote> GetElevQuoteByIdAsync(int elevQuoteId)
    {
        return await _elevQuoteRepository.GetByIdAsync(elevQuoteId, cache => default);
    }

    public virtual async Task<IList<elev_quote>> GetElevQuotesByCustomerIdAsync(int customerId)
    {
        return await _elevQuoteRepository.GetAllAsync(query =>
        {
            return query.Where(sr => sr.CustomerId == customerId).OrderByDescending(sr => sr.CreatedOnUtc);
        }, includeDeleted: false);
    }

    /// <summary>
    /// Get the latest ElevQuote approved by the owner and not yet approved by the customer
    /// </summary>
    /// <param name="customerId">customer id</param>
    public virtual async Task<elev_quote> GetLatestQuoteReadyForSignByCustomerIdAsync(int customerId)
    {
        // Reads the table directly, without an includeDeleted argument, and returns the newest
        // quote with the owner flag true and the customer flag false, or null.
        return await (from quote in _elevQuoteRepository.Table
            where quote.CustomerId == customerId && quote.ApprovedByOwner == true && quote.ApprovedByCustomer == false
            orderby quote.CreatedOnUtc descending select quote).FirstOrDefaultAsync();
    }

    /// <summary>
    ///     Inserts a ElevQuote
    /// </summary>
    /// <param name="elevQuote">ElevQuote</param>
    public virtual async Task InsertElevQuoteAsync(elev_quote elevQuote)
    {
        await _elevQuoteRepository.InsertAsync(elevQuote);
    }

    /// <summary>
    ///     Updates the ElevQuote
    /// </summary>
    /// <param name="elevQuote">ElevQuote</param>
    public virtual async Task UpdateElevQuoteAsync(elev_quote elevQuote)
    {
        await _elevQuoteRepository.UpdateAsync(elevQuote);
    }

    #endregion
}
