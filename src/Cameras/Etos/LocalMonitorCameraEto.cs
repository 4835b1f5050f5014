namespace Zalvotia.Ics.LocalMonitor.Cameras.Etos;

public record LocalMonitorCameraEto(Guid Id, string RtspUrl, Guid PlayerId);
