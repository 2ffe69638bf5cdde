// Stand-in for DevExpress DataAccess's DefaultConnectionStringProvider: keeps the connection strings it is given.
namespace DevExpress.DataAccess
{
    public static class DefaultConnectionStringProvider
    {
        private static IReadOnlyDictionary<string, string> _connectionStrings = new Dictionary<string, string>();

        /// <summary>The connection strings by name, as last assigned.</summary>
        public static IReadOnlyDictionary<string, string> ConnectionStrings => _connectionStrings;

        /// <summary>Replaces the stored connection strings with a copy of <paramref name="connectionStrings"/>.</summary>
        public static void AssignConnectionStrings(Dictionary<string, string> connectionStrings)
        {
            ArgumentNullException.ThrowIfNull(connectionStrings);
            _connectionStrings = new Dictionary<string, string>(connectionStrings);
        }
    }
}
