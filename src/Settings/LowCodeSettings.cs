/*
 * Holds this module's setting group name; no individual setting names are declared here.
 */
namespace QuaviNia.XTime.LowCode.Settings;
public static class LowCodeSettings
{
    public const string GroupName = "LowCode";
}
