/*
 * Gives each test its own ABP application over a new SQLite file in the temp folder, with
 * configuration replaced in memory so the EF Core module connects to that file. Get resolves
 * services from one scope held for the life of the test, and Dispose tears it all down and deletes
 * the file.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Spider.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Spider.Tests;

[DependsOn(typeof(SpiderApplicationModule), typeof(SpiderEntityFrameworkCoreModule))]
public class SpiderTestModule : AbpModule
{
}

public abstract class SpiderTestBase : IDisposable
{
    private readonly string _file = Path.Combine(Path.GetTempPath(), $"spider-{Guid.NewGuid()}.db");
    private readonly IAbpApplicationWithInternalServiceProvider _application;
    private readonly IServiceScope _scope;

    protected SpiderTestBase()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:Default"] = $"Data Source={_file}",
            ["Abp:Telemetry:IsEnabled"] = "false"
        }).Build();
        _application = AbpApplicationFactory.Create<SpiderTestModule>(options => options.Services.ReplaceConfiguration(configuration));
        _application.Initialize();
        _scope = _application.ServiceProvider.CreateScope();
    }

    protected T Get<T>()
    {
        return _scope.ServiceProvider.GetRequiredService<T>();
    }

    public void Dispose()
    {
        _scope.Dispose();
        _application.Dispose();
        // Pooled connections can keep the file open; clearing the pools first lets File.Delete
        // succeed.
        SqliteConnection.ClearAllPools();
        File.Delete(_file);
    }
}
