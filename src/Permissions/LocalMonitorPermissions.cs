namespace Zalvotia.Ics.LocalMonitor.Permissions;

public static class LocalMonitorPermissions
{
    public const string GroupName = "LocalMonitor";
}
