/*
 * Boots the ABP application with the spider modules, then uses the two admin services from one DI
 * scope: it creates a source site in a fresh channel, adds one pre-content under that site, and
 * prints the channel's pre-contents with their site titles and statuses. InitializeAsync must run
 * before any service is resolved, because the EF Core module creates the database during
 * initialization.
 */
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Spider;
using QuaviNia.XTime.Spider.EntityFrameworkCore;
using QuaviNia.XTime.Spider.Spider;
using QuaviNia.XTime.Spider.Spider.Admin;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;
using Volo.Abp;
using Volo.Abp.Modularity;

using var application = await AbpApplicationFactory.CreateAsync<SpiderExampleModule>();
await application.InitializeAsync();
using var scope = application.ServiceProvider.CreateScope();
var sourceSites = scope.ServiceProvider.GetRequiredService<ISourceSitesAdminAppService>();
var preContents = scope.ServiceProvider.GetRequiredService<IPreContentsAdminAppService>();

var channelId = Guid.NewGuid();
var site = await sourceSites.InsertAsync(new SourceSitesCreateRequestDto { ChannelId = channelId, Title = "Example News", Code = "news" });
// The pre-content is given no channel; the tests check that it takes its channel from this site,
// which is why the page query by channelId below finds it.
await preContents.InsertAsync(new PreContentsCreateRequestDto { SourceSiteId = site.Id, Title = "First story", Code = "story-1", Url = "/story-1", Content = "Body" });

// No PageIndex or PageSize is set, so the defaults 1 and 10 apply.
var page = await preContents.GetPageAsync(new PreContentsPageRequestDto { ChannelId = channelId });
Console.WriteLine($"{page.TotalCount} pre-content(s) in channel {channelId}");
foreach (var item in page.Items)
{
    Console.WriteLine($"{item.Title} ({item.Code}) from {item.SourceSiteTitle}: {item.Status}");
}

await application.ShutdownAsync();

[DependsOn(typeof(SpiderApplicationModule), typeof(SpiderEntityFrameworkCoreModule))]
public class SpiderExampleModule : AbpModule
{
}
