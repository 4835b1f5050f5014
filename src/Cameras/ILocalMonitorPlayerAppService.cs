namespace Zalvotia.Ics.LocalMonitor.Cameras;

public interface ILocalMonitorPlayerAppService
{
}
