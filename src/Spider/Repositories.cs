/*
 * Repository contracts for the three spider entities, each keyed by Guid and adding no members.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Spider.Spider;

public interface ISourceSitesRepository : IRepository<SourceSites, Guid>
{
}

public interface IPreContentsRepository : IRepository<PreContents, Guid>
{
}

public interface IPreContentInfosRepository : IRepository<PreContentInfos, Guid>
{
}
