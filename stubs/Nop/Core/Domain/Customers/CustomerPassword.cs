// Stand-in for the Nop platform's CustomerPassword entity (Nop.Core).
namespace Nop.Core.Domain.Customers;

public partial class CustomerPassword : BaseEntity
{
    public int CustomerId { get; set; }
    public string Password { get; set; }
    public int PasswordFormatId { get; set; }
    public string PasswordSalt { get; set; }
    public DateTime CreatedOnUtc { get; set; }

    /// <summary>Kept in PasswordFormatId; not a column of its own.</summary>
    public PasswordFormat PasswordFormat
    {
        get => (PasswordFormat)PasswordFormatId;
        set => PasswordFormatId = (int)value;
    }
}
