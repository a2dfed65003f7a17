/*
 * Registers SpiderDbContext on SQLite using the "Default" connection string, then at application
 * start builds the tables from the model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Spider.EntityFrameworkCore;

public class SpiderEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString("Default");
        context.Services.AddDbContext<SpiderDbContext>(options => options.UseSqlite(connectionString));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // A scope is needed because AddDbContext registers the context as scoped; EnsureCreated
        // applies no migrations and never alters tables that already exist.
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<SpiderDbContext>().Database.EnsureCreated();
    }
}
