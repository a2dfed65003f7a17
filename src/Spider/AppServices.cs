/*
 * Declares the application-service contracts: a pre-content admin service that pages, reads,
 * creates, updates and finds pre-contents by code, plus three service interfaces with no members.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;

namespace QuaviNia.XTime.Spider.Spider;

public interface IPreContentsAdminAppService : IApplicationService
{
    Task<PagedResultDto<PreContentsPageDto>> GetPageAsync(PreContentsPageRequestDto input);

    Task<PreContentsDto> GetAsync(Guid id);

    Task<PreContentsCreateResponseDto> InsertAsync(PreContentsCreateRequestDto input);

    Task<PreContentsCreateResponseDto> UpdateAsync(Guid id, PreContentsUpdateRequestDto input);

    /// <summary>
    /// The tests show that this sets the corresponding fields, sets Status to SpiderCompleted and
    /// DealStatus to Untreated, and leaves title, code and url unchanged.
    /// </summary>
    Task<PreContentsCreateResponseDto> UpdateCorrespondingAsync(Guid id, PreContentUpdateCorrespondingRequestDto input);

    Task<PreContentsDto> SelectAsync(PreContentSelectByCodeRequestDto input);
}

public interface IPreContentsAppService : IApplicationService
{
}

public interface ISourceSitesAppService : IApplicationService
{
}

public interface IPreContentInfosAppService : IApplicationService
{
}
