// Stand-in for the Nop platform's UpdateMigrationType (Nop.Data).
namespace Nop.Data.Migrations;

public enum UpdateMigrationType
{
    Data,
    Localization,
    Settings
}
