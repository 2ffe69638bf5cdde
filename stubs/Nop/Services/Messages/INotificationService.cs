// Stand-in for the Nop platform's notification service interface (Nop.Services).
namespace Nop.Services.Messages;

public partial interface INotificationService
{
    void SuccessNotification(string message, bool encode = true);

    void ErrorNotification(string message, bool encode = true);

    Task ErrorNotificationAsync(Exception exception, bool logException = true);
}
