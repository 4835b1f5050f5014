using Volo.Abp.Modularity;

namespace Zalvotia.Ics.LocalMonitor;

public class LocalMonitorDomainModule : AbpModule
{
}
