/*
 * Source-site DTOs built by inheritance: the update fields, plus ChannelId for create, plus Id for
 * the full record. Because the update DTO has no ChannelId, a site's channel can only be set at
 * creation.
 */
namespace QuaviNia.XTime.Spider.Spider.Admin.Dtos;

public class SourceSitesUpdateRequestDto
{
    public string Title { get; set; }

    public string Code { get; set; }

    public string Domain { get; set; }

    public string Logo { get; set; }

    public string Config { get; set; }
}

public class SourceSitesCreateRequestDto : SourceSitesUpdateRequestDto
{
    public Guid ChannelId { get; set; }
}

public class SourceSitesCreateResponseDto
{
    public Guid Id { get; set; }
}

public class SourceSitesDto : SourceSitesCreateRequestDto
{
    public Guid Id { get; set; }
}
