/*
 * Declares operations on elev_warranty_card records and their elev_warranty_card_visit rows: CRUD
 * for both and a paged card search. Visits are fetched here only by their own id.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevWarrantyCardService
    {
        Task DeleteElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard);

        Task DeleteElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit);

        /// <summary>
        /// elevatorNum is a string filter, while customer and contract are int ids defaulting to 0.
        /// The range and searchText default to null, and paging to page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_warranty_card>> GetAllElevWarrantyCardsAsync(int customerId = 0, int contractId = 0, string elevatorNum = null, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_warranty_card> GetElevWarrantyCardByIdAsync(int elevWarrantyCardId);

        Task<elev_warranty_card_visit> GetElevWarrantyCardVisitByIdAsync(int elevWarrantyCardVisitId);

        Task InsertElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard);

        Task InsertElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit);

        Task UpdateElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard);

        Task UpdateElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit);
    }
}
