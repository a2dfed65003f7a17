/*
 * Admin operations on source sites; the tests show that UpdateAsync keeps the channel, and that
 * SelectAsync and UpdateAsync throw DataNotExistsErrorException for unknown ids.
 */
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;

namespace QuaviNia.XTime.Spider.Spider.Admin;

public interface ISourceSitesAdminAppService : IApplicationService
{
    Task<SourceSitesCreateResponseDto> InsertAsync(SourceSitesCreateRequestDto input);

    Task<SourceSitesCreateResponseDto> UpdateAsync(Guid id, SourceSitesUpdateRequestDto input);

    Task<SourceSitesDto> SelectAsync(Guid id);
}
