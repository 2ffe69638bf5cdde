// Stand-in for DevExpress Reporting's report resolution by name: a registry of report factories.
using System.Collections.Concurrent;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Reports the web document viewer can show, by name (case-insensitive). The host or the
    /// plug-in registers each, e.g. <c>ReportFactory.Register("QuoteRep", id =&gt; new QuoteRep(id))</c>.
    /// </summary>
    public static class ReportFactory
    {
        private static readonly ConcurrentDictionary<string, Func<int, XtraReport>> _factories =
            new ConcurrentDictionary<string, Func<int, XtraReport>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Registers (or replaces) the factory making report <paramref name="name"/> for a record id.</summary>
        public static void Register(string name, Func<int, XtraReport> factory)
        {
            ArgumentException.ThrowIfNullOrEmpty(name);
            ArgumentNullException.ThrowIfNull(factory);
            _factories[name] = factory;
        }

        /// <summary>Makes report <paramref name="name"/> for record <paramref name="id"/>; null when no such report is registered.</summary>
        public static XtraReport Create(string name, int id)
        {
            if (string.IsNullOrEmpty(name) || !_factories.TryGetValue(name, out var factory))
                return null;
            return factory(id);
        }
    }
}
