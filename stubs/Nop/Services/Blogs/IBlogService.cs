// Stand-in for the Nop platform's blog service interface, with an empty implementation for the host to register; nothing of it is called here (Nop.Services).
namespace Nop.Services.Blogs;

public partial interface IBlogService
{
}

public partial class BlogService : IBlogService
{
}
