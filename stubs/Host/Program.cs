// Stand-in for the Nop platform's web application: it loads the plug-in as the platform would.
using Nop.Host;

var builder = WebApplication.CreateBuilder(args);
builder.Host.UseDefaultServiceProvider(options =>
{
    options.ValidateScopes = false;
    options.ValidateOnBuild = false;
});

var startup = new HostStartup(builder.Configuration, builder.Environment);
startup.ConfigureServices(builder.Services);

var app = builder.Build();
await startup.ConfigureAsync(app);
app.Run();

public partial class Program
{
}
