/*
 * Holds a pre-content's body text in its own record, linked by PreContentId.
 */
namespace QuaviNia.XTime.Spider.Spider;

public class PreContentInfos
{
    public Guid Id { get; set; }

    public Guid PreContentId { get; set; }

    public string Content { get; set; }
}
