using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public partial class ElevOperationMethodService : IElevOperationMethodService
{
    #region Fields

    private readonly IRepository<elev_operation_method> _elevOperationMethodRepository;

    #endregion

    #region Ctor

    public ElevOperationMethodService(IRepository<elev_operation_method> elevOperationMethodRepository)
    {
        _elevOperationMethodRepository = elevOperationMethodRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delete ElevOperationMethod
    /// </summary>
    /// <param name="elevOperationMethod">elevOperationMethod</param>
    public virtual async Task DeleteElevOperationMethodAsync(elev_operation_method elevOperationMethod)
    {
        await _elevOperationMethodRepository.DeleteAsync(elevOperationMethod);
    }

    /// <summary>
    /// Gets all ElevOperationMethods
    /// </summary>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevOperationMethods
    /// </returns>
    public virtual async Task<IPagedList<elev_operation_method>> GetAllElevOperationMethodsAsync(
          string? searchText = null, int pageIndex = 0,
        int pageSize = int.MaxValue)
    {
        // No ordering is applied before paging, so the order of results and pages follows whatever
        // the database returns.
        return await _elevOperationMethodRepository.GetAllPagedAsync(query =>
        {
            // Empty or null search text returns every method; otherwise the text is matched
            // against Name or FullDescription.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Name.Contains(searchText)
                || pr.FullDescription.Contains(searchText));

            // With the default page size of int.MaxValue, every matching method is returned on
            // page zero.
            return query;
        }, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets OperationMethod
    /// </summary>
    /// <param name="elevOperationMethodId">ElevOperationMethod identifier</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the OperationMethod
    /// </returns>
    public virtual async Task<elev_operation_method> GetElevOperationMethodByIdAsync(int elevOperationMethodId)
    {
        // Passing a cache key builder that returns default means the method is read from the
        // table, not from the entity cache.
        return await _elevOperationMethodRepository.GetByIdAsync(elevOperationMethodId, cache => default);
    }


    /// <summary>
    /// Inserts OperationMethod
    /// </summary>
    /// <param name="elevOperationMethod"></param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elevOperationMethod
    /// </returns>
    public virtual async Task InsertElevOperationMethodAsync(elev_operation_method elevOperationMethod)
    {
        await _elevOperationMethodRepository.InsertAsync(elevOperationMethod);
    }

    /// <summary>
    /// Updates the ElevOperationMethod
    /// </summary>
    /// <param name="elevOperationMethod">elevOperationMethod</param>
    public virtual async Task UpdateElevOperationMethodAsync(elev_operation_method elevOperationMethod)
    {
        await _elevOperationMethodRepository.UpdateAsync(elevOperationMethod);
    }
    #endregion
}
