/*
 * Registers LowCodeDbContext on SQLite, using the connection string named by
 * LowCodeDbProperties.ConnectionStringName in the configuration. The example and the tests supply
 * it through an in-memory collection, and the DependsOn attribute makes the domain module load
 * first.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.LowCode.EntityFrameworkCore;

[DependsOn(typeof(LowCodeDomainModule))]
public class LowCodeEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration()
            .GetConnectionString(LowCodeDbProperties.ConnectionStringName);
        context.Services.AddDbContext<LowCodeDbContext>(options => options.UseSqlite(connectionString));
    }
}
