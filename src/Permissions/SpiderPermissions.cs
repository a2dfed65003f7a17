/*
 * Holds only the permission group name; no permission names are defined.
 */
namespace QuaviNia.XTime.Spider.Permissions;

public static class SpiderPermissions
{
    public const string GroupName = "Spider";
}
