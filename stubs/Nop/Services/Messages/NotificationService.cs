// Stand-in for the Nop platform's notification service: success and error messages kept in TempData for the host layout (Nop.Services).
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Logging;

namespace Nop.Services.Messages;

/// <summary>
/// The messages of a request are kept in TempData under <see cref="TempDataKey"/> as a JSON
/// array of <see cref="NotifyData"/>, so they survive a redirect; the layout reads them with
/// <see cref="ReadNotifications"/>.
/// </summary>
public partial class NotificationService : INotificationService
{
    public const string TempDataKey = "NopNotifications";

    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly ILogger<NotificationService> _logger;
    private readonly ITempDataDictionaryFactory _tempDataDictionaryFactory;

    public NotificationService(IHttpContextAccessor httpContextAccessor,
        ILogger<NotificationService> logger,
        ITempDataDictionaryFactory tempDataDictionaryFactory)
    {
        _httpContextAccessor = httpContextAccessor;
        _logger = logger;
        _tempDataDictionaryFactory = tempDataDictionaryFactory;
    }

    public virtual void SuccessNotification(string message, bool encode = true) => Notify(NotifyData.Success, message, encode);

    public virtual void ErrorNotification(string message, bool encode = true) => Notify(NotifyData.Error, message, encode);

    public virtual Task ErrorNotificationAsync(Exception exception, bool logException = true)
    {
        if (exception == null)
            return Task.CompletedTask;

        if (logException)
            _logger.LogError(exception, "{Message}", exception.Message);

        ErrorNotification(exception.Message);
        return Task.CompletedTask;
    }

    protected virtual void Notify(string type, string message, bool encode)
    {
        var httpContext = _httpContextAccessor.HttpContext;
        if (httpContext == null)
            return;

        var tempData = _tempDataDictionaryFactory.GetTempData(httpContext);
        var messages = ReadNotifications(tempData, peek: true);
        messages.Add(new NotifyData { Type = type, Message = message, Encode = encode });
        tempData[TempDataKey] = JsonSerializer.Serialize(messages);
    }

    /// <summary>The messages kept in TempData; reading them without peek lets TempData drop them after this request.</summary>
    public static IList<NotifyData> ReadNotifications(ITempDataDictionary tempData, bool peek = false)
    {
        var json = (peek ? tempData?.Peek(TempDataKey) : tempData?[TempDataKey]) as string;
        if (string.IsNullOrEmpty(json))
            return new List<NotifyData>();

        try
        {
            return JsonSerializer.Deserialize<List<NotifyData>>(json) ?? new List<NotifyData>();
        }
        catch (JsonException)
        {
            return new List<NotifyData>();
        }
    }
}

/// <summary>One message: Type is "success" or "error"; when Encode is true the layout HTML-encodes Message.</summary>
public partial class NotifyData
{
    public const string Success = "success";
    public const string Error = "error";

    public string Type { get; set; }

    public string Message { get; set; }

    public bool Encode { get; set; }
}
