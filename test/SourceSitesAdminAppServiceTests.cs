/*
 * Checks source-site admin operations end to end over each test's own SQLite file. Insert followed
 * by select returns every field unchanged, update changes all fields except the channel, and
 * unknown ids throw DataNotExistsErrorException.
 */
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Spider.Spider;
using QuaviNia.XTime.Spider.Spider.Admin;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;

namespace QuaviNia.XTime.Spider.Tests;

public class SourceSitesAdminAppServiceTests : SpiderTestBase
{
    [Fact]
    public async Task Boots_resolves_every_service_and_inserts_then_selects_a_source_site()
    {
        // Resolving each contract confirms that an implementation is registered; the results are
        // discarded.
        Get<IPreContentsAdminAppService>();
        Get<IPreContentsAppService>();
        Get<ISourceSitesAppService>();
        Get<IPreContentInfosAppService>();
        var service = Get<ISourceSitesAdminAppService>();
        // Every field is set so that the select below can check each one came back.
        var input = new SourceSitesCreateRequestDto { ChannelId = Guid.NewGuid(), Title = "News", Code = "news", Domain = "news.test", Logo = "logo.png", Config = "{}" };

        var created = await service.InsertAsync(input);
        var site = await service.SelectAsync(created.Id);

        Assert.Equal(created.Id, site.Id);
        Assert.Equal((input.ChannelId, "News", "news", "news.test", "logo.png", "{}"), (site.ChannelId, site.Title, site.Code, site.Domain, site.Logo, site.Config));
    }

    [Fact]
    public async Task UpdateAsync_changes_the_site_but_its_channel_and_unknown_ids_throw()
    {
        var service = Get<ISourceSitesAdminAppService>();
        var channelId = Guid.NewGuid();
        var created = await service.InsertAsync(new SourceSitesCreateRequestDto { ChannelId = channelId, Title = "Old", Code = "old", Domain = "old.test", Logo = "old.png", Config = "a" });

        // The update DTO has no ChannelId, so the assert below expects the original channel.
        await service.UpdateAsync(created.Id, new SourceSitesUpdateRequestDto { Title = "New", Code = "new", Domain = "new.test", Logo = "new.png", Config = "b" });
        var site = await service.SelectAsync(created.Id);

        Assert.Equal((channelId, "New", "new", "new.test", "new.png", "b"), (site.ChannelId, site.Title, site.Code, site.Domain, site.Logo, site.Config));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => service.SelectAsync(Guid.NewGuid()));
        // Updating a missing id throws rather than creating a site.
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => service.UpdateAsync(Guid.NewGuid(), new SourceSitesUpdateRequestDto { Title = "X" }));
    }
}
