/*
 * Application service for source sites that only keeps an injected repository and defines no
 * operations of its own.
 */
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Domain.Repositories;
using System.Linq.Dynamic.Core;

namespace QuaviNia.XTime.Spider.Spider;


public class SourceSitesAppService : SpiderAppService, ISourceSitesAppService
{
    /// <summary>
    /// Set once by the constructor and never reassigned.
    /// </summary>
    private readonly ISourceSitesRepository _repository;

    public SourceSitesAppService(ISourceSitesRepository repository)
    {
        _repository = repository;
    }




}
