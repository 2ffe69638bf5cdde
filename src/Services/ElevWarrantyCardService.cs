using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Data service for warranty cards and their service visits; cards and visits use separate
    /// repositories and are saved and deleted separately.
    /// </summary>
    public class ElevWarrantyCardService : IElevWarrantyCardService
    {
        #region Fields

        private readonly IRepository<elev_warranty_card> _elevWarrantyCardRepository;
        private readonly IRepository<elev_warranty_card_visit> _elevWarrantyCardVisitRepository;

        #endregion

        #region Ctor

        public ElevWarrantyCardService(IRepository<elev_warranty_card> elevWarrantyCardRepository,
            IRepository<elev_warranty_card_visit> elevWarrantyCardVisitRepository)
        {
            _elevWarrantyCardRepository = elevWarrantyCardRepository;
            _elevWarrantyCardVisitRepository = elevWarrantyCardVisitRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a entry
        /// </summary>
        /// <param name="elevWarrantyCard">The warranty card</param>
        public virtual async Task DeleteElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard)
        {
            // Only the card row is removed here; its visits are not deleted by this call.
            await _elevWarrantyCardRepository.DeleteAsync(elevWarrantyCard);
        }

        /// <summary>
        /// Deletes a entry
        /// </summary>
        /// <param name="elevWarrantyCardVisit">The warranty card visit</param>
        public virtual async Task DeleteElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit)
        {
            await _elevWarrantyCardVisitRepository.DeleteAsync(elevWarrantyCardVisit);
        }



        /// <summary>
        /// Gets all entry
        /// </summary>
        /// <param name="customerId">Customer ID</param>
        /// <param name="searchText">Search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Warranty cards</returns>
        public virtual async Task<IPagedList<elev_warranty_card>> GetAllElevWarrantyCardsAsync(int customerId = 0,
            int contractId = 0, string elevatorNum = null,
            DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, string searchText = null, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Each filter is added only when its argument is set, so with every default the call
            // returns all cards, newest warranty start first.
            return await _elevWarrantyCardRepository.GetAllPagedAsync(query =>
            {


                //filter by customer
                if (customerId != 0)
                {
                    // Zero means no customer filter; any other value, negative included, must
                    // match exactly.
                    query = query
                        .Where(pr => pr.CustomerId == customerId);
                }

                if (contractId != 0)
                {
                    query = query
                        .Where(pr => pr.ContractId == contractId);
                }

                // Substring match, so "12" also finds elevator numbers such as "112" or "1203".
                if (!string.IsNullOrEmpty(elevatorNum))
                {
                    query = query
                        .Where(pr => pr.ElevatorNum.Contains(elevatorNum));
                }


                //filter by date range
                if (startRangeUtc.HasValue)
                    query = query.Where(pr => pr.WarrantyStartDateUtc >= startRangeUtc.Value);
                // Both bounds apply to the warranty start date and both are inclusive; a range
                // whose start is after its end returns nothing.
                if (endRangeUtc.HasValue)
                    query = query.Where(pr => pr.WarrantyStartDateUtc <= endRangeUtc.Value);

                //filter by searchText
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Cards match when the search text appears in either the name or the
                    // description.
                    query = query
                        .Where(pr => pr.Name.Contains(searchText) || pr.Description.Contains(searchText));
                }
                // Ordering comes after all filters so that paging is applied to the filtered,
                // sorted set.
                query = query.OrderByDescending(pr => pr.WarrantyStartDateUtc);
                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a entry
        /// </summary>
        /// <param name="elevWarrantyCardId">The warranty card identifier</param>
        /// <returns>Warranty card</returns>
        public virtual async Task<elev_warranty_card> GetElevWarrantyCardByIdAsync(int elevWarrantyCardId)
        {
            // The null cache key means the card is always read fresh from the database.
            return await _elevWarrantyCardRepository.GetByIdAsync(elevWarrantyCardId, cache => null);
        }

        /// <summary>
        /// Gets a entry
        /// </summary>
        /// <param name="elevWarrantyCardVisitId">The warranty card visit identifier</param>
        /// <returns>Warranty card visit</returns>
        public virtual async Task<elev_warranty_card_visit> GetElevWarrantyCardVisitByIdAsync(int elevWarrantyCardVisitId)
        {
            return await _elevWarrantyCardVisitRepository.GetByIdAsync(elevWarrantyCardVisitId, cache => null);
        }


        /// <summary>
        /// Inserts a entry
        /// </summary>
        /// <param name="elevWarrantyCard">Warranty card</param>
        public virtual async Task InsertElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard)
        {
            await _elevWarrantyCardRepository.InsertAsync(elevWarrantyCard);
        }

        /// <summary>
        /// Inserts a entry
        /// </summary>
        /// <param name="elevWarrantyCardVisit">Warranty card visit</param>
        public virtual async Task InsertElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit)
        {
            await _elevWarrantyCardVisitRepository.InsertAsync(elevWarrantyCardVisit);
        }

        /// <summary>
        /// Updates the entry
        /// </summary>
        /// <param name="elevWarrantyCard">The warranty card</param>
        public virtual async Task UpdateElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard)
        {
            await _elevWarrantyCardRepository.UpdateAsync(elevWarrantyCard);
        }

        /// <summary>
        /// Updates the entry
        /// </summary>
        /// <param name="elevWarrantyCardVisit">The warranty card visit</param>
        public virtual async Task UpdateElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit)
        {
            await _elevWarrantyCardVisitRepository.UpdateAsync(elevWarrantyCardVisit);
        }

        #endregion
    }
}
