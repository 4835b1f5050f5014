/*
 * Exposes create, read, update, delete and paged listing of cameras through the ABP CrudAppService
 * base, which checks the permission policy named for each operation before running it. When a page
 * of cameras is turned into DTOs, it loads every player and copies each matching player's name
 * into the camera DTO's PlayerName.
 */
using Zalvotia.Ics.LocalMonitor.Permissions;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Content;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Validation;

namespace Zalvotia.Ics.LocalMonitor.Cameras
{
    public class LocalMonitorCameraAppService : CrudAppService<
            LocalMonitorCamera, //The Camera entity
            Dtos.LocalMonitorCameraDto, //Used to show Cameras
            Guid, //Primary key of the Camera entity
            PagedAndSortedResultRequestDto, //Used for paging/sorting
            Dtos.CreateUpdateLocalMonitorCameraDto, //Used to create
            Dtos.CreateUpdateLocalMonitorCameraDto>, //Used to update
        ILocalMonitorCameraAppService //implement the ILocalMonitorCameraAppService
    {
        private readonly ILocalMonitorCameraRepository _repository;
        /// <summary>
        /// Player repository, used only to resolve player names for listed cameras.
        /// </summary>
        private readonly ILocalMonitorPlayerRepository _playerRepository;
        #region Rewrite call policy name

        /// <summary>
        /// Single get and list share one read policy, so whoever may read a camera may also list
        /// them.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "LocalMonitor.LocalMonitorCamera";
        protected override string GetListPolicyName { get; set; } = "LocalMonitor.LocalMonitorCamera";
        protected override string CreatePolicyName { get; set; } = "LocalMonitor.LocalMonitorCamera.Create";
        protected override string UpdatePolicyName { get; set; } = "LocalMonitor.LocalMonitorCamera.Update";
        protected override string DeletePolicyName { get; set; } = "LocalMonitor.LocalMonitorCamera.Delete";
        #endregion

        public LocalMonitorCameraAppService(ILocalMonitorCameraRepository repository, ILocalMonitorPlayerRepository playerRepository)
            : base(repository)
        {
            _repository = repository;
            _playerRepository = playerRepository;
        }

        protected override async Task<List<Dtos.LocalMonitorCameraDto>>
            MapToGetListOutputDtosAsync(List<LocalMonitorCamera> entities)
        {
            // All players are fetched once per list call, not once per camera, so the lookups
            // below run in memory.
            var players = await _playerRepository.GetListAsync().ConfigureAwait(false);
            var dtos = await base.MapToGetListOutputDtosAsync(entities).ConfigureAwait(false);         
            foreach (var dto in dtos)
            {
                // Linear scan per DTO: 20 cameras and 5 players cost up to 100 comparisons; a
                // PlayerId matching no player leaves PlayerName unset, as the mapping profile
                // ignores it.
                var player = players.FirstOrDefault(x => x.Id == dto.PlayerId);
                if (player != null)
                {
                    dto.PlayerName = player.Name;
                }
            }
            return dtos;
        }
    }
}
