#:project ../src/Zalvotia.Ics.LocalMonitor.csproj
using System.Security.Claims;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Zalvotia.Ics.LocalMonitor;
using Zalvotia.Ics.LocalMonitor.Cameras;

using var application = await AbpApplicationFactory.CreateAsync<LocalMonitorApplicationModule>();
await application.InitializeAsync();
Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity([new Claim("permission", "LocalMonitor.LocalMonitorCamera.Create")]));
var cameras = application.ServiceProvider.GetRequiredService<LocalMonitorCameraAppService>();
var camera = await cameras.CreateAsync(new(args[0], int.Parse(args[1]), args[2], args[3], int.Parse(args[4]), Guid.Empty));
Console.WriteLine(camera.RtspUrl);
