// Stand-in for the Nop platform's task thread: runs each enabled schedule task row on its interval.
using Nop.Core.Domain.ScheduleTasks;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Services.ScheduleTasks;

namespace Nop.Host;

/// <summary>
/// Every few seconds runs the enabled tasks whose interval has passed since their last start (or
/// since the host started); <see cref="RunAsync"/> runs one now.
/// </summary>
public class ScheduleTaskRunner : BackgroundService
{
    #region Fields

    private readonly IServiceProvider _services;
    private readonly ILogger<ScheduleTaskRunner> _logger;
    private readonly DateTime _startedUtc = DateTime.UtcNow;

    #endregion

    #region Ctor

    public ScheduleTaskRunner(IServiceProvider services, ILogger<ScheduleTaskRunner> logger)
    {
        _services = services;
        _logger = logger;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Resolves the row's type from the plug-in and runs it in a scope of its own, recording the
    /// start, end and success times on the row.
    /// </summary>
    public static async Task RunAsync(IServiceProvider services, ScheduleTask task)
    {
        using var scope = services.CreateScope();
        var repository = scope.ServiceProvider.GetRequiredService<IRepository<ScheduleTask>>();
        var type = typeof(IxtetiaSettings).Assembly.GetType(task.Type)
            ?? throw new InvalidOperationException($"The schedule task type '{task.Type}' is not found.");

        task.LastStartUtc = DateTime.UtcNow;
        await repository.UpdateAsync(task);
        var instance = (IScheduleTask)ActivatorUtilities.CreateInstance(scope.ServiceProvider, type);
        await instance.ExecuteAsync();
        task.LastEndUtc = task.LastSuccessUtc = DateTime.UtcNow;
        await repository.UpdateAsync(task);
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        while (!stoppingToken.IsCancellationRequested)
        {
            await Task.Delay(TimeSpan.FromSeconds(10), stoppingToken);
            if (!Nop.Data.DataSettingsManager.IsDatabaseInstalled())
                continue;

            IList<ScheduleTask> tasks;
            using (var scope = _services.CreateScope())
                tasks = await scope.ServiceProvider.GetRequiredService<IRepository<ScheduleTask>>().GetAllAsync(query => query.Where(t => t.Enabled));

            foreach (var task in tasks.Where(t => (t.LastStartUtc ?? _startedUtc).AddSeconds(t.Seconds) <= DateTime.UtcNow))
            {
                try
                {
                    await RunAsync(_services, task);
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception, "The schedule task '{Name}' failed.", task.Name);
                }
            }
        }
    }

    #endregion
}
