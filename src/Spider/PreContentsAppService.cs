/*
 * Application service for pre-contents that only keeps an injected repository and defines no
 * operations of its own.
 */
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Domain.Repositories;
using System.Linq.Dynamic.Core;

namespace QuaviNia.XTime.Spider.Spider;


public class PreContentsAppService : SpiderAppService, IPreContentsAppService
{
    /// <summary>
    /// Set once by the constructor and never reassigned.
    /// </summary>
    private readonly IPreContentsRepository _repository;

    public PreContentsAppService(IPreContentsRepository repository)
    {
        _repository = repository;
    }




}
