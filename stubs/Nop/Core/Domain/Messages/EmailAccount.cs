// Stand-in for the Nop platform's EmailAccount entity (Nop.Core).
namespace Nop.Core.Domain.Messages;

public partial class EmailAccount : BaseEntity
{
    public string Email { get; set; }
    public string DisplayName { get; set; }
    public string Host { get; set; }
    public int Port { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public bool EnableSsl { get; set; }
}
