using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.LocalMonitor.Cameras;

public class LocalMonitorCamera : Entity<Guid>
{
    public LocalMonitorCamera() : base(Guid.NewGuid())
    {
    }

    public string RtspUrl { get; set; }
    public Guid PlayerId { get; set; }
}
