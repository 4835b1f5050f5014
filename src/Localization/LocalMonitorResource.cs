namespace Zalvotia.Ics.LocalMonitor.Localization;

public class LocalMonitorResource
{
}
