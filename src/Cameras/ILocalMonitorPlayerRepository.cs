using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.LocalMonitor.Cameras;

public interface ILocalMonitorPlayerRepository : IRepository<LocalMonitorPlayer, Guid>
{
}
