/*
 * A crawl source within one channel; Domain, Logo and Config are plain strings that nothing here
 * checks.
 */
namespace QuaviNia.XTime.Spider.Spider;

public class SourceSites
{
    public Guid Id { get; set; }

    public Guid ChannelId { get; set; }

    public string Title { get; set; }

    public string Code { get; set; }

    public string Domain { get; set; }

    public string Logo { get; set; }

    public string Config { get; set; }
}
