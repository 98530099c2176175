/*
 * Holds the connection string name, table prefix and schema setting for this module's database.
 */
namespace QuaviNia.XTime.LowCode;

public static class LowCodeDbProperties
{
    public const string ConnectionStringName = "LowCode";

    public static string? DbTablePrefix { get; set; } = "LowCode";

    public static string? DbSchema { get; set; } = null;
}
