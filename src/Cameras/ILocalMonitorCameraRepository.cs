using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.LocalMonitor.Cameras;

public interface ILocalMonitorCameraRepository : IRepository<LocalMonitorCamera, Guid>
{
}
