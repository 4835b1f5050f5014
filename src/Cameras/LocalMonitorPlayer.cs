using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.LocalMonitor.Cameras;

public class LocalMonitorPlayer : Entity<Guid>
{
    public LocalMonitorPlayer() : base(Guid.NewGuid())
    {
    }

    public string Name { get; set; }
}
