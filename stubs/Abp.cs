// Stand-in for the ABP packages not served here: only the members this module calls.
using System.Reflection;
using System.Security.Claims;
using System.Linq.Dynamic.Core;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Collections;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        protected Entity(TKey id) => Id = id;

        public TKey Id { get; }
    }

    public class EntityNotFoundException : AbpException
    {
    }
}

namespace Volo.Abp.Domain.Entities.Events.Distributed
{
    public class AbpDistributedEntityEventOptions
    {
        public TypeList AutoEventSelectors { get; } = new();
        public EtoMappingDictionary EtoMappings { get; } = new();
    }

    public class EtoMappingDictionary : Dictionary<Type, Type>
    {
        public void Add<TEntity, TEntityEto>() => this[typeof(TEntity)] = typeof(TEntityEto);
    }

    public record EntityCreatedEto<TEntityEto>(TEntityEto Entity);

    public record EntityUpdatedEto<TEntityEto>(TEntityEto Entity);

    public record EntityDeletedEto<TEntityEto>(TEntityEto Entity);
}

namespace Volo.Abp.EventBus.Distributed
{
    public interface IDistributedEventHandler<in TEvent>
    {
        Task HandleEventAsync(TEvent eventData);
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationException : AbpException
    {
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> : IServiceProviderAccessor
    {
        Task<List<TEntity>> GetListAsync();
        Task<TEntity> GetAsync(TKey id);
        Task<TEntity> InsertAsync(TEntity entity);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }

    public class MemoryDbRepository<TEntity, TKey> : IRepository<TEntity, TKey>, ISingletonDependency
        where TEntity : Entity<TKey>
    {
        private readonly Dictionary<TKey, TEntity> _entities = new();

        public MemoryDbRepository(IServiceProvider serviceProvider) => ServiceProvider = serviceProvider;

        public IServiceProvider ServiceProvider { get; }

        public Task<List<TEntity>> GetListAsync() => Task.FromResult(_entities.Values.ToList());

        public Task<TEntity> GetAsync(TKey id) => _entities.TryGetValue(id, out var entity)
            ? Task.FromResult(entity)
            : throw new EntityNotFoundException();

        public Task<TEntity> InsertAsync(TEntity entity) => SaveAsync(entity, typeof(EntityCreatedEto<>));

        public Task<TEntity> UpdateAsync(TEntity entity) => SaveAsync(entity, typeof(EntityUpdatedEto<>));

        public async Task DeleteAsync(TKey id)
        {
            if (_entities.Remove(id, out var entity))
            {
                await PublishAsync(typeof(EntityDeletedEto<>), entity);
            }
        }

        private async Task<TEntity> SaveAsync(TEntity entity, Type eventType)
        {
            _entities[entity.Id] = entity;
            await PublishAsync(eventType, entity);
            return entity;
        }

        private async Task PublishAsync(Type eventType, TEntity entity)
        {
            var options = ServiceProvider.GetRequiredService<IOptions<AbpDistributedEntityEventOptions>>().Value;
            if (!options.AutoEventSelectors.Contains(typeof(TEntity)))
            {
                return;
            }
            var etoType = options.EtoMappings[typeof(TEntity)];
            var eto = ServiceProvider.GetRequiredService<IMapper>().Map(entity, typeof(TEntity), etoType);
            var eventData = Activator.CreateInstance(eventType.MakeGenericType(etoType), eto);
            var handlerType = typeof(IDistributedEventHandler<>).MakeGenericType(eventData.GetType());
            foreach (var handler in ServiceProvider.GetServices(handlerType))
            {
                await (Task)handlerType.GetMethod("HandleEventAsync").Invoke(handler, new[] { eventData });
            }
        }
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule
    {
    }

    public class AbpAutoMapperOptions
    {
        public List<Assembly> Assemblies { get; } = new();
        public bool Validate { get; set; }

        public void AddMaps<TModule>(bool validate = false)
        {
            Assemblies.Add(typeof(TModule).Assembly);
            Validate |= validate;
        }
    }

    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddSingleton(serviceProvider =>
            {
                var options = serviceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                var configuration = new MapperConfiguration(expression => expression.AddMaps(options.Assemblies));
                if (options.Validate)
                {
                    configuration.AssertConfigurationIsValid();
                }
                return configuration.CreateMapper();
            });
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule
    {
    }
}

namespace Volo.Abp.Application.Dtos
{
    public class PagedAndSortedResultRequestDto
    {
        public string Sorting { get; set; }
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
    }

    public record ListResultDto<T>(IReadOnlyList<T> Items);

    public record PagedResultDto<T>(long TotalCount, IReadOnlyList<T> Items) : ListResultDto<T>(Items);
}

namespace Volo.Abp.Application.Services
{
    public abstract class ApplicationService : ITransientDependency
    {
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }
    }

    public abstract class CrudAppService<TEntity, TGetOutputDto, TKey, TGetListInput, TCreateInput, TUpdateInput> : ApplicationService
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected CrudAppService(IRepository<TEntity, TKey> repository) => Repository = repository;

        protected IRepository<TEntity, TKey> Repository { get; }
        protected IMapper ObjectMapper => Repository.ServiceProvider.GetRequiredService<IMapper>();
        protected virtual string GetPolicyName { get; set; }
        protected virtual string GetListPolicyName { get; set; }
        protected virtual string CreatePolicyName { get; set; }
        protected virtual string UpdatePolicyName { get; set; }
        protected virtual string DeletePolicyName { get; set; }

        public virtual async Task<TGetOutputDto> GetAsync(TKey id)
        {
            CheckPolicy(GetPolicyName);
            return ObjectMapper.Map<TGetOutputDto>(await Repository.GetAsync(id));
        }

        public virtual async Task<PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input)
        {
            CheckPolicy(GetListPolicyName);
            var entities = await Repository.GetListAsync();
            var query = entities.AsQueryable();
            query = string.IsNullOrWhiteSpace(input.Sorting) ? query : query.OrderBy(input.Sorting);
            var page = query.Skip(input.SkipCount).Take(input.MaxResultCount).ToList();
            return new PagedResultDto<TGetOutputDto>(entities.Count, await MapToGetListOutputDtosAsync(page));
        }

        public virtual async Task<TGetOutputDto> CreateAsync(TCreateInput input)
        {
            CheckPolicy(CreatePolicyName);
            return ObjectMapper.Map<TGetOutputDto>(await Repository.InsertAsync(ObjectMapper.Map<TEntity>(input)));
        }

        public virtual async Task<TGetOutputDto> UpdateAsync(TKey id, TUpdateInput input)
        {
            CheckPolicy(UpdatePolicyName);
            var entity = ObjectMapper.Map(input, await Repository.GetAsync(id));
            return ObjectMapper.Map<TGetOutputDto>(await Repository.UpdateAsync(entity));
        }

        public virtual async Task DeleteAsync(TKey id)
        {
            CheckPolicy(DeletePolicyName);
            await Repository.DeleteAsync(id);
        }

        protected virtual Task<List<TGetOutputDto>> MapToGetListOutputDtosAsync(List<TEntity> entities) =>
            Task.FromResult(ObjectMapper.Map<List<TGetOutputDto>>(entities));

        protected static void CheckPolicy(string policyName)
        {
            if ((Thread.CurrentPrincipal as ClaimsPrincipal)?.HasClaim("permission", policyName) != true)
            {
                throw new AbpAuthorizationException();
            }
        }
    }
}
