/*
 * A scheduled job that, each time the scheduler runs it, only delegates to the support request
 * service's DeleteOldSupportRequestsAsync and keeps no state of its own.
 */
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.ScheduleTasks;

namespace Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks
{
    public class DeleteSupportRequestsTask : IScheduleTask
    {
        private readonly SupportRequestService _supportRequestService;

        public DeleteSupportRequestsTask(SupportRequestService supportRequestService)
        {
            _supportRequestService = supportRequestService;
        }

        public virtual async Task ExecuteAsync()
        {
            // Awaited, so the scheduler sees the task finish or fail only when the service call
            // does.
            await _supportRequestService.DeleteOldSupportRequestsAsync();
        }
    }
}
