// Stand-in for DevExpress Reporting's IQueryBuilderMvcControllerService: the service behind the query builder.
namespace DevExpress.AspNetCore.Reporting.QueryBuilder.Native.Services
{
    /// <summary>The query builder's service; the stand-in has no query builder, so it holds nothing.</summary>
    public interface IQueryBuilderMvcControllerService
    {
    }
}
