namespace Zalvotia.Ics.LocalMonitor.Cameras.Dtos;

public class LocalMonitorPlayerDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}
