// Stand-in for the Nop platform's PasswordFormat enum (Nop.Core).
namespace Nop.Core.Domain.Customers;

public enum PasswordFormat
{
    Clear = 0,
    Hashed = 1,
    Encrypted = 2
}
