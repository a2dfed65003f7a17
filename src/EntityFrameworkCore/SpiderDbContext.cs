/*
 * EF Core context for the three spider tables; with no model configuration, EF Core's conventions
 * make each Id property the key.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Spider.Spider;

namespace QuaviNia.XTime.Spider.EntityFrameworkCore;

public class SpiderDbContext : DbContext
{
    public SpiderDbContext(DbContextOptions<SpiderDbContext> options)
        : base(options)
    {
    }

    public DbSet<SourceSites> SourceSites { get; set; }

    public DbSet<PreContents> PreContents { get; set; }

    public DbSet<PreContentInfos> PreContentInfos { get; set; }
}
