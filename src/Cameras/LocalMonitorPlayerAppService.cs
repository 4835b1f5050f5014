/*
 * Exposes create, read, update, delete and paged listing of players through the ABP CrudAppService
 * base with per-operation policy names. It adds one unpaged call that returns every player under
 * the same read policy as the paged list.
 */
using Zalvotia.Ics.LocalMonitor.Permissions;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.LocalMonitor.Cameras
{
    public class LocalMonitorPlayerAppService : CrudAppService<
            LocalMonitorPlayer, //The Player entity
            Dtos.LocalMonitorPlayerDto, //Used to show Players
            Guid, //Primary key of the Player entity
            PagedAndSortedResultRequestDto, //Used for paging/sorting
            Dtos.CreateUpdateLocalMonitorPlayerDto, //Used to create
            Dtos.CreateUpdateLocalMonitorPlayerDto>, //Used to update
        ILocalMonitorPlayerAppService //implement the ILocalMonitorPlayerAppService
    {
        private readonly ILocalMonitorPlayerRepository _repository;
        #region Rewrite call policy name
        protected override string GetPolicyName { get; set; } = "LocalMonitor.LocalMonitorPlayer";
        protected override string GetListPolicyName { get; set; } = "LocalMonitor.LocalMonitorPlayer";
        protected override string CreatePolicyName { get; set; } = "LocalMonitor.LocalMonitorPlayer.Create";
        protected override string UpdatePolicyName { get; set; } = "LocalMonitor.LocalMonitorPlayer.Update";
        protected override string DeletePolicyName { get; set; } = "LocalMonitor.LocalMonitorPlayer.Delete";

        #endregion
        public LocalMonitorPlayerAppService(ILocalMonitorPlayerRepository repository)
            : base(repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Returns the whole player table in one result, with no paging, sorting or total count.
        /// </summary>
        public async Task<ListResultDto<Dtos.LocalMonitorPlayerDto>> GetAllListAsync()
        {
            // This method is not one of the base CRUD operations, so it checks the list policy
            // itself before any query runs.
            CheckPolicy(GetListPolicyName);
            var players = await _repository.GetListAsync().ConfigureAwait(false);
            // Reuses the base list mapping so these DTOs match those from the paged list.
            return new ListResultDto<Dtos.LocalMonitorPlayerDto>(
                await MapToGetListOutputDtosAsync(players).ConfigureAwait(false)
               );
        }
    }
}
