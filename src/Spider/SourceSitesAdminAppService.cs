/*
 * Admin create, update and read operations for source sites. Changes go through the manager first
 * and then through the repository: the manager builds or alters the entity and the repository
 * stores the result. Entities are mapped to DTOs on the way out. A lookup by an id that matches
 * nothing raises an exception and never returns null.
 */
using QuaviNia.XTime.Spider.Spider.Admin;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Domain.Repositories;
using System.Linq;
using System.Linq.Dynamic.Core;
using QuaviNia.XTime.Spider.Spider.Manager;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.Spider.Spider;


public class SourceSitesAdminAppService : SpiderAppService, ISourceSitesAdminAppService
{


    private readonly ISourceSitesRepository _sourceSitesRepository;
    private readonly SourceSitesManager _sourceSitesManager;

    public SourceSitesAdminAppService(ISourceSitesRepository sourceSitesRepository
        , SourceSitesManager sourceSitesManager)
    {
        _sourceSitesRepository = sourceSitesRepository;
        _sourceSitesManager = sourceSitesManager;
    }

    public async Task<SourceSitesCreateResponseDto> InsertAsync(SourceSitesCreateRequestDto input)
    {
        // The manager gets every input field, including the channel, and returns the entity before
        // anything is stored.
        var model = await _sourceSitesManager.CreateAsync(input.ChannelId, input.Title, input.Code, input.Domain, input.Logo, input.Config);
        // The entity returned by the repository is the one mapped, so values set when storing
        // appear in the response.
        model = await _sourceSitesRepository.InsertAsync(model);
        return ObjectMapper.Map<SourceSites, SourceSitesCreateResponseDto>(model);

    }

    public async Task<SourceSitesCreateResponseDto> UpdateAsync(Guid id, SourceSitesUpdateRequestDto input)
    {
        // FirstOrDefaultAsync yields null for an unknown id; the check below turns that into an
        // error carrying the parameter name "id".
        var model = await _sourceSitesRepository.FirstOrDefaultAsync(x => x.Id == id);
        if (model == null)
        {
            throw new DataNotExistsErrorException(nameof(id));
        }

        // No channel id is passed here, so an update leaves the site's channel unchanged.
        model = await _sourceSitesManager.UpdateAsync(model, input.Title, input.Code, input.Domain, input.Logo, input.Config);
        model = await _sourceSitesRepository.UpdateAsync(model);
        // Update replies with the same DTO type as create.
        return ObjectMapper.Map<SourceSites, SourceSitesCreateResponseDto>(model);

    }

    public async Task<SourceSitesDto> SelectAsync(Guid id)
    {
        // Same lookup and missing-id error as UpdateAsync, but read-only.
        var model = await _sourceSitesRepository.FirstOrDefaultAsync(x => x.Id == id);
        if (model == null)
        {
            throw new DataNotExistsErrorException(nameof(id));
        }

        return ObjectMapper.Map<SourceSites, SourceSitesDto>(model);

    }

}
