/*
 * Request and response shapes for the pre-content admin service. The update, create and full DTOs
 * form an inheritance chain, each adding to the fields of the one before: the corresponding
 * fields, then the editable fields and body, then SourceSiteId, then Id and ChannelId. The page
 * request carries 1-based paging and optional filters, and the tests show that a request left at
 * its defaults lists the whole channel.
 */
using QuaviNia.XTime.Spider.Spider.Enum;

namespace QuaviNia.XTime.Spider.Spider.Admin.Dtos;

public class PreContentsPageRequestDto
{
    public int PageIndex { get; set; } = 1;

    public int PageSize { get; set; } = 10;

    public Guid ChannelId { get; set; }

    public PreContentStatus? Status { get; set; }

    public DealStatus? DealStatus { get; set; }

    public string Keyword { get; set; }

    public int GetSkipCount()
    {
        // PageIndex is 1-based: page 2 of size 10 skips 10 rows, while PageIndex 0 gives a
        // negative skip.
        return (PageIndex - 1) * PageSize;
    }
}

public class PreContentsPageDto
{
    public Guid Id { get; set; }

    public Guid SourceSiteId { get; set; }

    public string SourceSiteTitle { get; set; }

    public string Title { get; set; }

    public string Code { get; set; }

    public string Url { get; set; }

    public PreContentStatus Status { get; set; }

    public DealStatus DealStatus { get; set; }
}

public class PreContentUpdateCorrespondingRequestDto
{
    /// <summary>
    /// Nullable, so a pre-content can have no match recorded.
    /// </summary>
    public Guid? CorrespondingID { get; set; }

    public string CorrespondingTitle { get; set; }
}

public class PreContentsUpdateRequestDto : PreContentUpdateCorrespondingRequestDto
{
    public string Title { get; set; }

    public string Code { get; set; }

    public string Url { get; set; }

    public PreContentStatus Status { get; set; }

    public DealStatus DealStatus { get; set; }

    public string Content { get; set; }
}

public class PreContentsCreateRequestDto : PreContentsUpdateRequestDto
{
    public Guid SourceSiteId { get; set; }
}

public class PreContentsDto : PreContentsCreateRequestDto
{
    public Guid Id { get; set; }

    public Guid ChannelId { get; set; }
}

public class PreContentsCreateResponseDto
{
    public Guid Id { get; set; }
}

public class PreContentSelectByCodeRequestDto
{
    public Guid SourceSiteId { get; set; }

    public string Code { get; set; }
}
