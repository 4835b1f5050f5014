namespace Zalvotia.Ics.LocalMonitor.Cameras.Dtos;

public record CreateUpdateLocalMonitorCameraDto(string Ip, int Port, string Account, string Password, int Channel, Guid PlayerId);
