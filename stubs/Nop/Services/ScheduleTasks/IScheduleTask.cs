// Stand-in for the Nop platform's IScheduleTask, a task the host runs on its schedule (Nop.Services).
namespace Nop.Services.ScheduleTasks;

public partial interface IScheduleTask
{
    Task ExecuteAsync();
}
