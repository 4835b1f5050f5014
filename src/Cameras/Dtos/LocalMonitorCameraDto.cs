namespace Zalvotia.Ics.LocalMonitor.Cameras.Dtos;

public class LocalMonitorCameraDto
{
    public Guid Id { get; set; }
    public string RtspUrl { get; set; }
    public Guid PlayerId { get; set; }
    public string PlayerName { get; set; }
}
