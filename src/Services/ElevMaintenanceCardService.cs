using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevMaintenanceCard service
    /// </summary>
    public class ElevMaintenanceCardService : IElevMaintenanceCardService
    {
        #region Fields

        /// <summary>
        /// Cards and their visits live in separate repositories; visits point back to a card
        /// through ElevMaintenanceCardId.
        /// </summary>
        private readonly IRepository<elev_maintenance_card> _elevMaintenanceCardRepository;
        /// <summary>
        /// Deleting a card through this service does not touch its visits; they are removed only
        /// one at a time by the visit delete method.
        /// </summary>
        private readonly IRepository<elev_maintenance_card_visits> _elevMaintenanceCardVisitsRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Both repositories come from dependency injection and are only read, never reassigned.
        /// </summary>
        public ElevMaintenanceCardService(
                IRepository<elev_maintenance_card> elevMaintenanceCardRepository,
                IRepository<elev_maintenance_card_visits> elevMaintenanceCardVisitsRepository
            )
        {
            _elevMaintenanceCardRepository = elevMaintenanceCardRepository;
            _elevMaintenanceCardVisitsRepository = elevMaintenanceCardVisitsRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevMaintenanceCard.
        /// </summary>
        /// <param name="elevMaintenanceCard">The elevMaintenanceCard.</param>
        public virtual async Task DeleteElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard)
        {
            // Delete The elev_maintenance_card In Database
            await _elevMaintenanceCardRepository.DeleteAsync(elevMaintenanceCard);
        }

        /// <summary>
        /// Deletes a elevMaintenanceCardVisits.
        /// </summary>
        /// <param name="elevMaintenanceCardVisits">The elevMaintenanceCardVisits.</param>
        public virtual async Task DeleteElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            // Delete The elev_maintenance_card_visits In Database
            await _elevMaintenanceCardVisitsRepository.DeleteAsync(elevMaintenanceCardVisits);
        }
        
        /// <summary>
        /// Gets elev_maintenance_card_visits records on maintenance card.
        /// </summary>
        /// <param name="elevMaintenanceCardId">The elevMaintenanceCardId.</param>
        public virtual async Task<IList<elev_maintenance_card_visits>> GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(int elevMaintenanceCardId)
        {
            // Get all elev_maintenance_card_visits
            return await _elevMaintenanceCardVisitsRepository.GetAllAsync(query =>
            {
                // Ordered by visit date ascending, so the oldest visit comes first; an id with no
                // visits yields an empty list.
                return from sr in query
                       where sr.ElevMaintenanceCardId == elevMaintenanceCardId
                       orderby sr.VisitDateUtc
                       select sr;
            }, null, false);
        }

        /// <summary>
        /// Gets all elevMaintenanceCardVisits not signed by customer.
        /// </summary>
        /// <param name="elevMaintenanceCardId">The elevMaintenanceCardId.</param>
        public virtual async Task<IList<elev_maintenance_card_visits>> GetAllElevMaintenanceCardVisitsNotSignedByCustomerAsync(int elevMaintenanceCardId)
        {
            // Get all elev_maintenance_card_visits
            return await _elevMaintenanceCardVisitsRepository.GetAllAsync(query =>
            {
                // Only CustomerSignature is checked here, so visits not yet signed by the
                // technician are returned too, in database order.
                return from sr in query
                       where sr.ElevMaintenanceCardId == elevMaintenanceCardId && sr.CustomerSignature == false
                       select sr;
            }, null, false);
        }

        /// <summary>
        /// Gets all customer ElevMaintenanceCard.
        /// </summary>
        /// <param name="customerId">The CustomerId.</param>
        /// <param name="installContractId">The InstallContractId.</param>
        /// <param name="maintenanceContractId">The MaintenanceContractId.</param>
        /// <param name="freeMaintenance">The FreeMaintenance.</param>
        /// <param name="paidMaintenance">The PaidMaintenance.</param>
        /// <param name="quickMaintenance">The QuickMaintenance.</param>
        /// <param name="elevatorNum">The ElevatorNum.</param>
        /// <param name="pageIndex">The page index.</param>
        /// <param name="pageSize">The page size.</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<IPagedList<elev_maintenance_card>> GetAllElevMaintenanceCardsAsync(
            int customerId = 0,
            int installContractId = 0,
            int maintenanceContractId = 0,
            bool? freeMaintenance = null,
            bool? paidMaintenance = null,
            bool? quickMaintenance = null,
            string elevatorNum = null,
            bool? maintenanceEnded = false,
            DateTime? startRangeUtc = null,
            DateTime? endRangeUtc = null,
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Get all elev_maintenance_card
            return await _elevMaintenanceCardRepository.GetAllPagedAsync(query =>
            {
                // Zero means no filter for each id argument, so a real id of zero cannot be
                // searched for.
                if (customerId != 0)
                    query = query.Where(pr => pr.CustomerId == customerId);

                if (installContractId != 0)
                    query = query.Where(pr => pr.InstallContractId == installContractId);

                if (maintenanceContractId != 0)
                    query = query.Where(pr => pr.MaintenanceContractId == maintenanceContractId);

                // If not null or empty
                if (!string.IsNullOrEmpty(elevatorNum))
                    query = query.Where(pr => pr.ElevatorNum.Contains(elevatorNum));

                // maintenanceEnded defaults to false, so callers that pass nothing see only
                // running maintenance; pass null to include ended cards.
                if (maintenanceEnded.HasValue)
                    query = query.Where(pr => pr.MaintenanceEnded == maintenanceEnded);

                // Each maintenance type flag filters only when set, and several set flags must all
                // match, so true for two types needs a card marked with both.
                if (freeMaintenance.HasValue)
                    query = query.Where(pr => pr.FreeMaintenanceType == freeMaintenance);

                if (paidMaintenance.HasValue)
                    query = query.Where(pr => pr.PaidMaintenanceType == paidMaintenance);

                if (quickMaintenance.HasValue)
                    query = query.Where(pr => pr.QuickMaintenanceType == quickMaintenance);

                // Both bounds are inclusive and compare the start date only; with start 2024-01-01
                // and end 2024-01-31 a card started at 2024-01-31 00:00 is kept but one at 12:00
                // that day is not.
                if (startRangeUtc.HasValue)
                    query = query.Where(pr => pr.MaintenanceStartDateUtc >= startRangeUtc.Value);

                if (endRangeUtc.HasValue)
                    query = query.Where(pr => pr.MaintenanceStartDateUtc <= endRangeUtc.Value);

                // If not null or empty
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                        pr.Description.Contains(searchText)
                        );

                // Newest start date first; paging relies on this order, so removing it makes page
                // contents depend on the database.
                query = query.OrderByDescending(pr => pr.MaintenanceStartDateUtc);

                return query;
            },
            pageIndex,
            pageSize,
            false,
            false);
        }

        /// <summary>
        /// Gets a ElevMaintenanceCard by ElevMaintenanceCard identifier.
        /// </summary>
        /// <param name="elevMaintenanceCardId">The elevMaintenanceCard identifier.</param>
        /// <returns></returns>
        public virtual async Task<elev_maintenance_card> GetElevMaintenanceCardByIdAsync(int elevMaintenanceCardId)
        {
            // Cache is bypassed the same way as for machine types, so edits are seen at once.
            return await _elevMaintenanceCardRepository.GetByIdAsync(elevMaintenanceCardId, cache => null);
        }

        /// <summary>
        /// Gets the latest visit of a customer that is ready to be signed by the customer.
        /// </summary>
        /// <param name="customerId">The customerId.</param>
        /// <returns></returns>
        public virtual async Task<elev_maintenance_card_visits> GetReadyVisitToSignByCustomerIdAsync(int customerId)
        {
            /*
             
            -- record: MaintenenceCard
            - MaintenenceCard: CustomerId
            foreach ( Visits List in the recod: TechnicianSignature == 1 AND DidYouVisit == 1 AND CustomerSignature == 0 )
            get: elev_maintenance_card_visits latest record

             */
            var MaintenenceCard = _elevMaintenanceCardRepository.Table;
            // Both tables are queried as one joined expression, so the filter, sort and single row
            // pick all run in the database.
            var Visits = _elevMaintenanceCardVisitsRepository.Table;

            // A visit qualifies only when the technician signed, the visit took place and the
            // customer has not yet signed; the latest such visit across all of the customer's
            // cards wins.
            var readyVisitToSign = await MaintenenceCard
                .Where(card => card.CustomerId == customerId)
                .Join(
                    Visits,
                    card => card.Id,
                    visit => visit.ElevMaintenanceCardId,
                    (card, visit) => new { Card = card, Visit = visit }
                )
                .Where(h => h.Visit.TechnicianSignature == true && 
                    h.Visit.DidYouVisit == true && 
                    h.Visit.CustomerSignature == false)
                .Select(h => h.Visit)
                .OrderByDescending(v => v.VisitDateUtc)
                .FirstOrDefaultAsync();

            // Null means no visit of this customer is waiting for a signature; a customer with no
            // cards also gets null.
            return readyVisitToSign; // returns null if no match is found
        }
        
        /// <summary>
        /// Gets a ElevMaintenanceCardVisits by ElevMaintenanceCardVisits identifier.
        /// </summary>
        /// <param name="elevMaintenanceCardVisitsId">The elevMaintenanceCardVisitsId identifier.</param>
        /// <returns></returns>
        public virtual async Task<elev_maintenance_card_visits> GetElevMaintenanceCardVisitsByIdAsync(int elevMaintenanceCardVisitsId)
        {
            // Reads the visit without the entity cache, matching the card lookup.
            return await _elevMaintenanceCardVisitsRepository.GetByIdAsync(elevMaintenanceCardVisitsId, cache => null);
        }

        /// <summary>
        /// Inserts a elevMaintenanceCard.
        /// </summary>
        /// <param name="elevMaintenanceCard">The elevMaintenanceCard.</param>
        public virtual async Task InsertElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard)
        {
            // Insert The elev_maintenance_card In Database
            await _elevMaintenanceCardRepository.InsertAsync(elevMaintenanceCard);
        }

        /// <summary>
        /// Inserts a elevMaintenanceCardVisits.
        /// </summary>
        /// <param name="elevMaintenanceCardVisits">The elevMaintenanceCardVisits.</param>
        public virtual async Task InsertElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            // Insert The elev_maintenance_card_visits In Database
            await _elevMaintenanceCardVisitsRepository.InsertAsync(elevMaintenanceCardVisits);
        }

        /// <summary>
        /// Updates the elevMaintenanceCard.
        /// </summary>
        /// <param name="elevMaintenanceCard">The elevMaintenanceCard.</param>
        public virtual async Task UpdateElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard)
        {
            // Update The elev_maintenance_card In Database
            await _elevMaintenanceCardRepository.UpdateAsync(elevMaintenanceCard);
        }

        /// <summary>
        /// Updates the elevMaintenanceCardVisits.
        /// </summary>
        /// <param name="elevMaintenanceCardVisits">The elevMaintenanceCardVisits.</param>
        public virtual async Task UpdateElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            // Update The elev_maintenance_card_visits In Database
            await _elevMaintenanceCardVisitsRepository.UpdateAsync(elevMaintenanceCardVisits);
        }

        #endregion
    }
}
