// Stand-in for the Nop platform's ChangePasswordResult (Nop.Services).
namespace Nop.Services.Customers;

public partial class ChangePasswordResult
{
    public IList<string> Errors { get; set; } = new List<string>();

    public bool Success => !Errors.Any();

    public void AddError(string error) => Errors.Add(error);
}
