// Stand-in for the Nop platform's file provider rooted at the host's content root (Nop.Core).
namespace Nop.Core.Infrastructure;

public partial class NopFileProvider : INopFileProvider
{
    public NopFileProvider(string rootPath)
    {
        Root = Path.GetFullPath(rootPath ?? AppContext.BaseDirectory);
    }

    /// <summary>The content root.</summary>
    public string Root { get; }

    public virtual string Combine(params string[] paths)
    {
        var parts = (paths ?? Array.Empty<string>()).Where(p => !string.IsNullOrEmpty(p))
            .Select(p => p.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar))
            .ToArray();
        return Path.Combine(parts);
    }

    public virtual string MapPath(string path)
    {
        path ??= string.Empty;
        path = path.Replace("~/", string.Empty).Replace('\\', '/').TrimStart('~', '/');
        return Combine(Root, path);
    }
}
