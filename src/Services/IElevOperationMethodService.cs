/*
 * Declares CRUD and a paged text search for elev_operation_method records, shaped like
 * IElevOperationDeviceService but without its customerId parameter.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevOperationMethodService
{
    Task DeleteElevOperationMethodAsync(elev_operation_method elevOperationMethod);

    /// <summary>
    /// Both searchText and the paging arguments are optional; if omitted, the call asks for page 0
    /// sized int.MaxValue.
    /// </summary>
    Task<IPagedList<elev_operation_method>> GetAllElevOperationMethodsAsync(string? searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_operation_method> GetElevOperationMethodByIdAsync(int elevOperationMethodId);

    Task InsertElevOperationMethodAsync(elev_operation_method elevOperationMethod);

    Task UpdateElevOperationMethodAsync(elev_operation_method elevOperationMethod);
}
