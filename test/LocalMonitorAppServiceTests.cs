using System.Security.Claims;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EventBus.Distributed;
using Xunit;
using Zalvotia.Ics.LocalMonitor.Cameras;
using Zalvotia.Ics.LocalMonitor.Cameras.Dtos;
using Zalvotia.Ics.LocalMonitor.Cameras.Etos;

namespace Zalvotia.Ics.LocalMonitor;

public class LocalMonitorAppServiceTests : IDistributedEventHandler<EntityCreatedEto<LocalMonitorCameraEto>>
{
    private const string Camera = "LocalMonitor.LocalMonitorCamera";
    private readonly List<LocalMonitorCameraEto> _created = new();

    Task IDistributedEventHandler<EntityCreatedEto<LocalMonitorCameraEto>>.HandleEventAsync(EntityCreatedEto<LocalMonitorCameraEto> eventData)
    {
        _created.Add(eventData.Entity);
        return Task.CompletedTask;
    }

    private IServiceProvider Start(params string[] permissions)
    {
        var application = AbpApplicationFactory.Create<LocalMonitorApplicationModule>(options =>
            options.Services.AddSingleton<IDistributedEventHandler<EntityCreatedEto<LocalMonitorCameraEto>>>(this));
        application.Initialize();
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(permissions.Select(p => new Claim("permission", p))));
        return application.ServiceProvider;
    }

    private static CreateUpdateLocalMonitorCameraDto NewCamera(string ip, Guid playerId = default) => new(ip, 554, "admin", "secret", 101, playerId);

    [Fact]
    public async Task Camera_is_created_published_updated_and_deleted()
    {
        var cameras = Start(Camera, Camera + ".Create", Camera + ".Update", Camera + ".Delete").GetRequiredService<LocalMonitorCameraAppService>();

        var camera = await cameras.CreateAsync(NewCamera("192.0.2.1"));
        Assert.Equal("rtsp://admin:secret@192.0.2.1:554/Streaming/Channels/101", camera.RtspUrl);
        Assert.Equal(camera.Id, Assert.Single(_created).Id);

        await cameras.UpdateAsync(camera.Id, NewCamera("192.0.2.2", camera.PlayerId));
        Assert.EndsWith("@192.0.2.2:554/Streaming/Channels/101", (await cameras.GetAsync(camera.Id)).RtspUrl);

        await cameras.DeleteAsync(camera.Id);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => cameras.GetAsync(camera.Id));
    }

    [Fact]
    public async Task Camera_list_is_sorted_paged_and_named_after_its_player()
    {
        var services = Start("LocalMonitor.LocalMonitorPlayer.Create", Camera, Camera + ".Create");
        var cameras = services.GetRequiredService<LocalMonitorCameraAppService>();
        var player = await services.GetRequiredService<LocalMonitorPlayerAppService>().CreateAsync(new("Hall A"));
        await cameras.CreateAsync(NewCamera("192.0.2.1", player.Id));
        await cameras.CreateAsync(NewCamera("192.0.2.2"));

        var first = await cameras.GetListAsync(new() { Sorting = "RtspUrl desc", MaxResultCount = 1 });
        var second = await cameras.GetListAsync(new() { Sorting = "RtspUrl desc", SkipCount = 1 });

        Assert.Equal(2, first.TotalCount);
        Assert.Null(Assert.Single(first.Items).PlayerName);
        Assert.Equal("Hall A", Assert.Single(second.Items).PlayerName);
    }

    [Fact]
    public async Task Lists_and_changes_need_their_permission()
    {
        var services = Start("LocalMonitor.LocalMonitorPlayer", "LocalMonitor.LocalMonitorPlayer.Create");
        var players = services.GetRequiredService<LocalMonitorPlayerAppService>();
        await players.CreateAsync(new("Hall A"));
        Assert.Single((await players.GetAllListAsync()).Items);
        Thread.CurrentPrincipal = null;

        await Assert.ThrowsAsync<AbpAuthorizationException>(() => players.GetAllListAsync());
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => players.GetListAsync(new()));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() =>
            services.GetRequiredService<LocalMonitorCameraAppService>().CreateAsync(NewCamera("192.0.2.1")));
    }
}
