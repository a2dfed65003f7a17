/*
 * Crawl and handling states of a pre-content; each defaults to its 0 member.
 */
namespace QuaviNia.XTime.Spider.Spider.Enum;

public enum PreContentStatus
{
    Waiting = 0,
    SpiderCompleted = 1
}

public enum DealStatus
{
    Untreated = 0,
    Treated = 1
}
