using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Data service for customer support requests, including removal of requests older than one
    /// year.
    /// </summary>
    public class SupportRequestService 
    {
        #region Fields

        private readonly IRepository<support_request> _supportRequestRepository;

        #endregion

        #region Ctor

        public SupportRequestService(IRepository<support_request> supportRequestRepository)
        {
            _supportRequestRepository = supportRequestRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a support request
        /// </summary>
        /// <param name="supportRequest">The support request</param>
        public virtual async Task DeleteSupportRequestAsync(support_request supportRequest)
        {
            await _supportRequestRepository.DeleteAsync(supportRequest);
        }

        /// <summary>
        /// Deletes a support requests
        /// </summary>
        public virtual async Task DeleteOldSupportRequestsAsync()
        {
            // A request is old once its creation time plus one year is earlier than the current
            // UTC time; one made exactly a year ago is kept.
            var supportRequests = await _supportRequestRepository.GetAllAsync(query =>
                query.Where(sr => sr.CreatedOnUtc.AddYears(1) < DateTime.UtcNow));

            // All matching requests are loaded first and then deleted in one repository call; an
            // empty list deletes nothing.
            await _supportRequestRepository.DeleteAsync(supportRequests);
        }

        /// <summary>
        /// Gets all support requests
        /// </summary>
        /// <param name="customerId">Customer ID</param>
        /// <param name="createdFromUtc">Created From (UTC); pass null to load all</param>
        /// <param name="createdToUtc">Created To (UTC); pass null to load all</param>
        /// <param name="searchText">Search text</param>
        /// <param name="storeId">Store identifier; pass 0 to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Support request items</returns>
        public virtual async Task<IPagedList<support_request>> GetAllSupportRequestsAsync(int customerId = 0,
            DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
            DateTime? updatedFromUtc = null, DateTime? updatedToUtc = null, string searchText = null,
            int storeId = 0, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The customer and store filters only apply to positive IDs, so zero or negative
            // values load all records.
            return await _supportRequestRepository.GetAllPagedAsync(query =>
            {
                //filter by customer
                if (customerId > 0)
                {
                    query = query
                        .Where(pr => pr.CustomerId == customerId);
                }

                //filter by createdOnUtc
                if (createdFromUtc.HasValue)
                {
                    // Both creation bounds are inclusive.
                    query = query
                        .Where(pr => createdFromUtc.Value <= pr.CreatedOnUtc);
                }

                if (createdToUtc.HasValue)
                {
                    query = query
                        .Where(pr => createdToUtc.Value >= pr.CreatedOnUtc);
                }


                //filter by updatedOnUtc
                if (updatedFromUtc.HasValue)
                {
                    // The update range filters independently of the creation range; both may be
                    // set together.
                    query = query
                        .Where(pr => updatedFromUtc.Value <= pr.UpdatedOnUtc);
                }

                if (updatedToUtc.HasValue)
                {
                    query = query
                        .Where(pr => updatedToUtc.Value >= pr.UpdatedOnUtc);
                }

                //filter by searchText
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Only the message text is searched.
                    query = query
                        .Where(pr => pr.MessageText.Contains(searchText));
                }

                //filter by store
                if (storeId > 0)
                {
                    query = query
                        .Where(pr => pr.StoreId == storeId);
                }

                // The Id tiebreaker gives requests with the same creation time a fixed order, so
                // pages do not overlap or skip rows.
                query = query.OrderByDescending(sr => sr.CreatedOnUtc).ThenBy(sr => sr.Id);

                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a support request
        /// </summary>
        /// <param name="supportRequestId">The support request identifier</param>
        /// <returns>Support request</returns>
        public virtual async Task<support_request> GetSupportRequestByIdAsync(int supportRequestId)
        {
            return await _supportRequestRepository.GetByIdAsync(supportRequestId, cache => null);
        }

        /// <summary>
        /// Gets a support requests
        /// </summary>
        /// <returns>Support request items</returns>
        public virtual async Task<IList<support_request>> GetSupportRequestsByCustomerIdAsync(int customerId)
        {
            // Returns every request of the customer without paging, newest first, read without the
            // cache and without soft-deleted rows.
            return await _supportRequestRepository.GetAllAsync(query =>
                query.Where(sr => sr.CustomerId == customerId)
                .OrderByDescending(sr => sr.CreatedOnUtc), getCacheKey: null, includeDeleted: false);
        }

        /// <summary>
        /// Inserts a support request
        /// </summary>
        /// <param name="supportRequest">support request</param>
        public virtual async Task InsertSupportRequestAsync(support_request supportRequest)
        {
            await _supportRequestRepository.InsertAsync(supportRequest);
        }

        /// <summary>
        /// Updates the support request
        /// </summary>
        /// <param name="supportRequest">The support request</param>
        public virtual async Task UpdateSupportRequestAsync(support_request supportRequest)
        {
            await _supportRequestRepository.UpdateAsync(supportRequest);
        }

        #endregion
    }
}
