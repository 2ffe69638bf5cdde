// Stand-in for DevExpress Reporting's query builder service.
namespace DevExpress.AspNetCore.Reporting.QueryBuilder.Native.Services
{
    /// <summary>The registered query builder service; there is no query builder behind it.</summary>
    public class QueryBuilderMvcControllerService : IQueryBuilderMvcControllerService
    {
    }
}
