/*
 * Declares CRUD and a paged text search for elev_resume_reason records.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevResumeReasonService
    {
        Task DeleteElevResumeReasonAsync(elev_resume_reason elevResumeReason);

        /// <summary>
        /// searchText defaults via default, which for string is null; omitted paging asks for page
        /// 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_resume_reason>> GetAllElevResumeReasonsAsync(string searchText = default, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_resume_reason> GetElevResumeReasonByIdAsync(int elevResumeReasonId);

        Task InsertElevResumeReasonAsync(elev_resume_reason elevResumeReason);

        Task UpdateElevResumeReasonAsync(elev_resume_reason elevResumeReason);
    }
}
