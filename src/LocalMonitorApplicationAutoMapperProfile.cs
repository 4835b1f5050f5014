using AutoMapper;

namespace Zalvotia.Ics.LocalMonitor;

public class LocalMonitorApplicationAutoMapperProfile : Profile
{
    public LocalMonitorApplicationAutoMapperProfile()
    {
        /* You can configure your AutoMapper mapping configuration here.
         * Alternatively, you can split your mapping configurations
         * into multiple profile classes for a better organization. */

        CreateMap<Cameras.LocalMonitorCamera, Cameras.Dtos.LocalMonitorCameraDto>()
            .ForMember(x => x.PlayerName, options => { options.Ignore(); });
        CreateMap<Cameras.LocalMonitorCamera, Cameras.Etos.LocalMonitorCameraEto>();

        CreateMap<Cameras.Dtos.CreateUpdateLocalMonitorCameraDto, Cameras.LocalMonitorCamera>(MemberList.Destination).
            ForMember(d => d.RtspUrl, options =>
            options.MapFrom(
                (s, d) => string.Format("rtsp://{0}:{1}@{2}:{3}/Streaming/Channels/{4}", 
                                        s.Account, s.Password, s.Ip, s.Port, s.Channel
                                        )));

        // Player mappings are direct member copies with no derived fields.
        CreateMap<Cameras.LocalMonitorPlayer, Cameras.Dtos.LocalMonitorPlayerDto>();
        CreateMap<Cameras.Dtos.CreateUpdateLocalMonitorPlayerDto, Cameras.LocalMonitorPlayer>(MemberList.Destination);
    }
}
