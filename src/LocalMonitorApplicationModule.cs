/*
 * Registers this assembly's AutoMapper profiles as the module's object mapper and configures ABP
 * to publish distributed events whenever cameras change. Each camera event carries the camera
 * mapped to its event transfer object.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.LocalMonitor;

[DependsOn(
    typeof(LocalMonitorDomainModule),
    typeof(LocalMonitorApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
    )]
public class LocalMonitorApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<LocalMonitorApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            /* Add your profile classes from this assembly. */
            options.AddMaps<LocalMonitorApplicationModule>(validate: true);
        });

        Configure<AbpDistributedEntityEventOptions>(options =>
        {
            options.AutoEventSelectors.Add<Cameras.LocalMonitorCamera>();
            // Needs the camera-to-event mapping in the AutoMapper profile, or event publishing
            // cannot convert the entity.
            options.EtoMappings.Add<Cameras.LocalMonitorCamera, Cameras.Etos.LocalMonitorCameraEto>();
        });
    }
}
