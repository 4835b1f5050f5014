namespace Zalvotia.Ics.LocalMonitor.Cameras.Dtos;

public record CreateUpdateLocalMonitorPlayerDto(string Name);
