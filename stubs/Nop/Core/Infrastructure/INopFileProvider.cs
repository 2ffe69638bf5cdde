// Stand-in for the Nop platform's INopFileProvider (Nop.Core).
namespace Nop.Core.Infrastructure;

public interface INopFileProvider
{
    /// <summary>The paths joined into one.</summary>
    string Combine(params string[] paths);

    /// <summary>A virtual path ("~/x/y") as a physical path under the content root.</summary>
    string MapPath(string path);
}
