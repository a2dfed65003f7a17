/*
 * Base for spider application services: its constructor points localization at SpiderResource and
 * object mapping at this module's context, so every derived service gets both settings.
 */
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Spider.Localization;

namespace QuaviNia.XTime.Spider;

/* Inherit your application services from this class.
 */
public abstract class SpiderAppService : ApplicationService
{
    protected SpiderAppService()
    {
        LocalizationResource = typeof(SpiderResource);
        ObjectMapperContext = typeof(SpiderApplicationModule);
    }
}
