/*
 * A crawled item belonging to a source site, with a crawl status and a handling status, that may
 * record a matching item through CorrespondingID and CorrespondingTitle. PreContentsManager copies
 * ChannelId from the site at creation.
 */
using QuaviNia.XTime.Spider.Spider.Enum;

namespace QuaviNia.XTime.Spider.Spider;

public class PreContents
{
    public Guid Id { get; set; }

    public Guid ChannelId { get; set; }

    public Guid SourceSiteId { get; set; }

    public string Title { get; set; }

    public string Code { get; set; }

    public string Url { get; set; }

    public Guid? CorrespondingID { get; set; }

    public string CorrespondingTitle { get; set; }

    public PreContentStatus Status { get; set; }

    public DealStatus DealStatus { get; set; }
}
