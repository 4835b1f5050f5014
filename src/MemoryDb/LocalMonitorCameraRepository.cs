using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.LocalMonitor.Cameras;

namespace Zalvotia.Ics.LocalMonitor.MemoryDb;

public class LocalMonitorCameraRepository : MemoryDbRepository<LocalMonitorCamera, Guid>, ILocalMonitorCameraRepository
{
    public LocalMonitorCameraRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
