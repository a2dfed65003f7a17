/*
 * Keeps the injected pre-content-info repository in a read-only field for later use, and gets its
 * localization and mapping setup from the SpiderAppService base class.
 */
using AutoMapper.Internal.Mappers;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;

namespace QuaviNia.XTime.Spider.Spider;

public class PreContentInfosAppService : SpiderAppService, IPreContentInfosAppService
{

    private readonly IPreContentInfosRepository _repository;

    public PreContentInfosAppService(IPreContentInfosRepository repository)
    {
        _repository = repository;
    }
}
