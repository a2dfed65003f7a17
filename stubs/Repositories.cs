// Stand-in for Volo.Abp.Ddd.Domain and Volo.Abp.EntityFrameworkCore: the repository members this project calls,
// over an EF Core DbContext that saves on each insert and update (there is no unit of work).
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<TEntity> InsertAsync(TEntity entity);

        Task<TEntity> UpdateAsync(TEntity entity);
    }

    public static class RepositoryAsyncExtensions
    {
        public static async Task<TEntity> FirstOrDefaultAsync<TEntity, TKey>(this IRepository<TEntity, TKey> repository,
            Expression<Func<TEntity, bool>> predicate) where TEntity : class
        {
            // Runs the query synchronously through LINQ's FirstOrDefault, whereas ABP's extension
            // runs it through its async executer and takes a cancellation token.
            return (await repository.GetQueryableAsync().ConfigureAwait(false)).FirstOrDefault(predicate);
        }
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : class
    {
        protected EfCoreRepository(TDbContext dbContext)
        {
            DbContext = dbContext;
        }

        protected TDbContext DbContext { get; }

        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return Task.FromResult<IQueryable<TEntity>>(DbContext.Set<TEntity>());
        }

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            DbContext.Add(entity);
            await DbContext.SaveChangesAsync().ConfigureAwait(false);
            return entity;
        }

        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            DbContext.Update(entity);
            await DbContext.SaveChangesAsync().ConfigureAwait(false);
            return entity;
        }
    }
}
