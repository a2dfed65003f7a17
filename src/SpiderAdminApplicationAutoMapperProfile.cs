/*
 * Defines AutoMapper maps from the spider source-site and pre-content entities to their admin
 * DTOs, with a general DTO and a create-response DTO for each; properties are copied when their
 * names match.
 */
using AutoMapper;
using Volo.Abp.AutoMapper;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;

namespace QuaviNia.XTime.Spider;

public class SpiderAdminApplicationAutoMapperProfile : Profile
{
    public SpiderAdminApplicationAutoMapperProfile()
    {
        CreateMap<Spider.SourceSites, SourceSitesCreateResponseDto>();
        CreateMap<Spider.SourceSites, SourceSitesDto>();

        CreateMap<Spider.PreContents, PreContentsDto>();
        CreateMap<Spider.PreContents, PreContentsCreateResponseDto>();
    }
}
