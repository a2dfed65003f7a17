/*
 * Builds and edits SourceSites in memory. CreateAsync sets a new Id and the channel, then
 * UpdateAsync overwrites title, code, domain, logo and config. The channel is set only on create,
 * and nothing is saved here.
 */
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.Spider.Spider.Manager;

public class SourceSitesManager : ITransientDependency
{
    public Task<SourceSites> CreateAsync(Guid channelId, string title, string code, string domain, string logo, string config)
    {
        return UpdateAsync(new SourceSites { Id = Guid.NewGuid(), ChannelId = channelId }, title, code, domain, logo, config);
    }

    public Task<SourceSites> UpdateAsync(SourceSites model, string title, string code, string domain, string logo, string config)
    {
        model.Title = title;
        model.Code = code;
        model.Domain = domain;
        model.Logo = logo;
        model.Config = config;
        return Task.FromResult(model);
    }
}
