// Stand-in for the Nop platform's MigrationProcessType (Nop.Data).
namespace Nop.Data.Migrations;

public enum MigrationProcessType
{
    NoMatter,
    Installation,
    Update
}
