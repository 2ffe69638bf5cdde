// Stand-in for the Nop platform's customer activity service: one activity log row per call (Nop.Services).
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Domain.Logging;
using Nop.Data;

namespace Nop.Services.Logging;

/// <summary>
/// There are no activity types here: every keyword is logged, with ActivityLogTypeId 0. The
/// customer is the signed-in one (0 when nobody is signed in, e.g. in a scheduled task).
/// </summary>
public partial class CustomerActivityService : ICustomerActivityService
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IRepository<ActivityLog> _activityLogRepository;
    private readonly IWorkContext _workContext;

    public CustomerActivityService(IHttpContextAccessor httpContextAccessor,
        IRepository<ActivityLog> activityLogRepository,
        IWorkContext workContext)
    {
        _httpContextAccessor = httpContextAccessor;
        _activityLogRepository = activityLogRepository;
        _workContext = workContext;
    }

    public virtual async Task<ActivityLog> InsertActivityAsync(string systemKeyword, string comment, BaseEntity entity = null)
    {
        var customer = await _workContext.GetCurrentCustomerAsync();

        var activity = new ActivityLog
        {
            SystemKeyword = systemKeyword,
            EntityId = entity?.Id,
            EntityName = entity?.GetType().Name,
            CustomerId = customer?.Id ?? 0,
            Comment = comment ?? string.Empty,
            CreatedOnUtc = DateTime.UtcNow,
            IpAddress = _httpContextAccessor.HttpContext?.Connection.RemoteIpAddress?.ToString()
        };

        await _activityLogRepository.InsertAsync(activity);
        return activity;
    }
}
