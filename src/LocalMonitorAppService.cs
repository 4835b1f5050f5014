/*
 * Base for this module's application services, pointing localization at the module resource and
 * object mapping at its AutoMapper profiles.
 */
using Zalvotia.Ics.LocalMonitor.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.LocalMonitor;

/* Inherit your application services from this class */
public abstract class LocalMonitorAppService : ApplicationService
{
    protected LocalMonitorAppService()
    {
        LocalizationResource = typeof(LocalMonitorResource);
        ObjectMapperContext = typeof(LocalMonitorApplicationModule);
    }
}
