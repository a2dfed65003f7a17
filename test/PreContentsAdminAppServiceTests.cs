/*
 * Exercises the pre-content admin service against a fresh SQLite file for each test, since xUnit
 * builds a new instance per test. The helpers set Code to the title, Url to "/" plus the title and
 * Content to the title plus " body", so every asserted value follows from the titles. Each test
 * covers one service method along with its missing-record failures.
 */
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Spider.Spider;
using QuaviNia.XTime.Spider.Spider.Admin;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;
using QuaviNia.XTime.Spider.Spider.Enum;

namespace QuaviNia.XTime.Spider.Tests;

public class PreContentsAdminAppServiceTests : SpiderTestBase
{
    private readonly IPreContentsAdminAppService _service;

    public PreContentsAdminAppServiceTests()
    {
        // Resolved from the test's single scope, so every call in a test shares one DbContext.
        _service = Get<IPreContentsAdminAppService>();
    }

    private async Task<Guid> InsertSiteAsync(Guid channelId, string title = "Site")
    {
        // Only channel and title are set; code, domain, logo and config stay null.
        return (await Get<ISourceSitesAdminAppService>().InsertAsync(new SourceSitesCreateRequestDto { ChannelId = channelId, Title = title })).Id;
    }

    private async Task<Guid> InsertAsync(Guid sourceSiteId, string title, PreContentStatus status = default, DealStatus dealStatus = default)
    {
        // For the title "Story" this gives Code "Story", Url "/Story" and Content "Story body".
        var input = new PreContentsCreateRequestDto { SourceSiteId = sourceSiteId, Title = title, Code = title, Url = "/" + title, Status = status, DealStatus = dealStatus, Content = title + " body" };
        return (await _service.InsertAsync(input)).Id;
    }

    [Fact]
    public async Task InsertAsync_then_GetAsync_gives_the_item_its_body_and_its_site_channel()
    {
        var channelId = Guid.NewGuid();
        var siteId = await InsertSiteAsync(channelId);

        var item = await _service.GetAsync(await InsertAsync(siteId, "Story", PreContentStatus.SpiderCompleted, DealStatus.Treated));

        // No channel was passed for the pre-content, so a matching ChannelId shows that it comes
        // from the site.
        Assert.Equal((channelId, siteId, "Story", "Story", "/Story"), (item.ChannelId, item.SourceSiteId, item.Title, item.Code, item.Url));
        Assert.Equal((PreContentStatus.SpiderCompleted, DealStatus.Treated, "Story body"), (item.Status, item.DealStatus, item.Content));
        // A random site id matches no site, so creation throws.
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => InsertAsync(Guid.NewGuid(), "Orphan"));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => _service.GetAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task GetPageAsync_lists_the_channel_filtered_and_paged_with_site_titles()
    {
        var channelId = Guid.NewGuid();
        var siteId = await InsertSiteAsync(channelId, "Site A");
        await InsertAsync(siteId, "Apple news");
        await InsertAsync(siteId, "Apple pie", PreContentStatus.SpiderCompleted);
        await InsertAsync(siteId, "Banana", PreContentStatus.SpiderCompleted, DealStatus.Treated);
        // This item is in another channel, so even though it matches "Apple" it must never appear
        // below.
        await InsertAsync(await InsertSiteAsync(Guid.NewGuid()), "Apple other");

        // Fixes the channel, checks the total and that every row carries Site A's title, and
        // returns the titles sorted so the page order does not matter.
        async Task<IEnumerable<string>> Titles(PreContentsPageRequestDto input, int totalCount)
        {
            input.ChannelId = channelId;
            var page = await _service.GetPageAsync(input);
            Assert.Equal(totalCount, page.TotalCount);
            Assert.All(page.Items, x => Assert.Equal("Site A", x.SourceSiteTitle));
            return page.Items.Select(x => x.Title).Order();
        }

        Assert.Equal(["Apple news", "Apple pie", "Banana"], await Titles(new PreContentsPageRequestDto(), 3));
        // "Apple" leaves out Banana here.
        Assert.Equal(["Apple news", "Apple pie"], await Titles(new PreContentsPageRequestDto { Keyword = "Apple" }, 2));
        Assert.Equal(["Apple pie", "Banana"], await Titles(new PreContentsPageRequestDto { Status = PreContentStatus.SpiderCompleted }, 2));
        Assert.Equal(["Banana"], await Titles(new PreContentsPageRequestDto { DealStatus = DealStatus.Treated }, 1));
        // TotalCount stays 3 on both pages because it counts the filtered set, not the page.
        var firstPage = await Titles(new PreContentsPageRequestDto { PageSize = 2 }, 3);
        var secondPage = await Titles(new PreContentsPageRequestDto { PageSize = 2, PageIndex = 2 }, 3);
        // The first page holds 2 items and the second 1; together they contain each item exactly
        // once.
        Assert.Equal(["Apple news", "Apple pie", "Banana"], firstPage.Concat(secondPage).Order());
    }

    [Fact]
    public async Task UpdateAsync_changes_the_item_and_body_and_creates_a_missing_body()
    {
        var siteId = await InsertSiteAsync(Guid.NewGuid());
        var id = await InsertAsync(siteId, "Old");
        // Inserted straight through the repository, so this pre-content has no body record and an
        // empty ChannelId; UpdateAsync must create the body.
        var bodiless = (await Get<IPreContentsRepository>().InsertAsync(new PreContents { Id = Guid.NewGuid(), SourceSiteId = siteId })).Id;
        var input = new PreContentsUpdateRequestDto { Title = "New", Code = "new", Url = "/new", Status = PreContentStatus.SpiderCompleted, DealStatus = DealStatus.Treated, Content = "New body" };

        await _service.UpdateAsync(id, input);
        await _service.UpdateAsync(bodiless, input);

        foreach (var item in new[] { await _service.GetAsync(id), await _service.GetAsync(bodiless) })
        {
            Assert.Equal(("New", "new", "/new", PreContentStatus.SpiderCompleted, DealStatus.Treated, "New body"), (item.Title, item.Code, item.Url, item.Status, item.DealStatus, item.Content));
        }
    }

    [Fact]
    public async Task UpdateCorrespondingAsync_records_the_match_and_keeps_title_code_and_url()
    {
        // Starts as Waiting, the default, and Treated, so the asserts below show that the update
        // changes both.
        var id = await InsertAsync(await InsertSiteAsync(Guid.NewGuid()), "Story", dealStatus: DealStatus.Treated);
        var correspondingId = Guid.NewGuid();

        await _service.UpdateCorrespondingAsync(id, new PreContentUpdateCorrespondingRequestDto { CorrespondingID = correspondingId, CorrespondingTitle = "Match" });
        var item = await _service.GetAsync(id);

        Assert.Equal((correspondingId, "Match", PreContentStatus.SpiderCompleted, DealStatus.Untreated), (item.CorrespondingID, item.CorrespondingTitle, item.Status, item.DealStatus));
        Assert.Equal(("Story", "Story", "/Story"), (item.Title, item.Code, item.Url));
    }

    [Fact]
    public async Task SelectAsync_finds_by_code_within_the_source_site_ignoring_case_and_spaces()
    {
        var siteId = await InsertSiteAsync(Guid.NewGuid());
        var id = await InsertAsync(siteId, "Story-1");

        // The stored code is "Story-1", so matching " story-1 " shows that lookup trims spaces and
        // ignores case.
        Assert.Equal(id, (await _service.SelectAsync(new PreContentSelectByCodeRequestDto { SourceSiteId = siteId, Code = " story-1 " })).Id);
        var otherSiteId = await InsertSiteAsync(Guid.NewGuid());
        // The same code under another site is not found, because lookups are scoped to
        // SourceSiteId.
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => _service.SelectAsync(new PreContentSelectByCodeRequestDto { SourceSiteId = otherSiteId, Code = "Story-1" }));
    }
}
