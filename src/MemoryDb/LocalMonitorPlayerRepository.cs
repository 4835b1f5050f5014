using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.LocalMonitor.Cameras;

namespace Zalvotia.Ics.LocalMonitor.MemoryDb;

public class LocalMonitorPlayerRepository : MemoryDbRepository<LocalMonitorPlayer, Guid>, ILocalMonitorPlayerRepository
{
    public LocalMonitorPlayerRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
