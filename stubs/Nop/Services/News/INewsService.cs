// Stand-in for the Nop platform's news service interface, with an empty implementation for the host to register; nothing of it is called here (Nop.Services).
namespace Nop.Services.News;

public partial interface INewsService
{
}

public partial class NewsService : INewsService
{
}
