// Stand-in for Volo.Abp.Ddd.Application: the application service base that this project's services derive from.
using Volo.Abp.AutoMapper;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    protected Type LocalizationResource { get; set; }

    protected Type ObjectMapperContext { get; set; }

    protected AutoMapperObjectMapper ObjectMapper => AutoMapperObjectMapper.For(ObjectMapperContext);
}
