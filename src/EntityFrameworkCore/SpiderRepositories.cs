/*
 * Binds each spider repository interface to the EF Core repository base over SpiderDbContext, so
 * code that asks for ISourceSitesRepository, IPreContentsRepository or IPreContentInfosRepository
 * queries and saves through that context's tables. None of these classes adds members of its own;
 * all behaviour comes from the base.
 */
using QuaviNia.XTime.Spider.Spider;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.Spider.EntityFrameworkCore;

public class SourceSitesRepository : EfCoreRepository<SpiderDbContext, SourceSites, Guid>, ISourceSitesRepository
{
    public SourceSitesRepository(SpiderDbContext dbContext)
        : base(dbContext)
    {
    }
}

public class PreContentsRepository : EfCoreRepository<SpiderDbContext, PreContents, Guid>, IPreContentsRepository
{
    public PreContentsRepository(SpiderDbContext dbContext)
        : base(dbContext)
    {
    }
}

public class PreContentInfosRepository : EfCoreRepository<SpiderDbContext, PreContentInfos, Guid>, IPreContentInfosRepository
{
    public PreContentInfosRepository(SpiderDbContext dbContext)
        : base(dbContext)
    {
    }
}
