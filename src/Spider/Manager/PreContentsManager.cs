/*
 * Builds and edits PreContents in memory. CreateAsync checks that the source site exists and
 * copies its ChannelId, then reuses UpdateAsync for the remaining fields, so creation and editing
 * assign those fields the same way. Nothing is saved here; callers insert or update the returned
 * object through a repository.
 */
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Spider.Spider.Enum;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Spider.Spider.Manager;

public class PreContentsManager : ITransientDependency
{
    private readonly ISourceSitesRepository _sourceSitesRepository;

    public PreContentsManager(ISourceSitesRepository sourceSitesRepository)
    {
        _sourceSitesRepository = sourceSitesRepository;
    }

    public async Task<PreContents> CreateAsync(Guid sourceSiteId, string title, string code, string url, Guid? correspondingID, string correspondingTitle, PreContentStatus status, DealStatus dealStatus)
    {
        // An unknown site id fails here, before any object is built.
        var sourceSite = await _sourceSitesRepository.FirstOrDefaultAsync(x => x.Id == sourceSiteId).ConfigureAwait(false);
        if (sourceSite == null) throw new DataNotExistsErrorException(nameof(sourceSiteId));
        // The channel always comes from the site, never from the caller.
        var model = new PreContents { Id = Guid.NewGuid(), ChannelId = sourceSite.ChannelId, SourceSiteId = sourceSiteId };
        return await UpdateAsync(model, title, code, url, correspondingID, correspondingTitle, status, dealStatus).ConfigureAwait(false);
    }

    /// <summary>
    /// Overwrites every editable field, so passing null for CorrespondingID clears a recorded
    /// match; it returns the same object it was given.
    /// </summary>
    public Task<PreContents> UpdateAsync(PreContents model, string title, string code, string url, Guid? correspondingID, string correspondingTitle, PreContentStatus status, DealStatus dealStatus)
    {
        model.Title = title;
        model.Code = code;
        model.Url = url;
        model.CorrespondingID = correspondingID;
        model.CorrespondingTitle = correspondingTitle;
        model.Status = status;
        model.DealStatus = dealStatus;
        return Task.FromResult(model);
    }
}
