/*
 * Checks that the started application can resolve the two managers, the two repositories and the
 * setting provider from a scope. It also checks that the SQLite file holds the tables named from
 * LowCodeDbProperties.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.LowCode.EntityFrameworkCore;
using QuaviNia.XTime.LowCode.LowCode;
using QuaviNia.XTime.LowCode.LowCode.Manager;
using QuaviNia.XTime.LowCode.Settings;
using Xunit;

namespace QuaviNia.XTime.LowCode.Tests;

public class StartTests
{
    [Fact]
    public async Task Application_resolves_the_managers_repositories_and_setting_provider()
    {
        using var application = await TestApplication.StartAsync();

        // Resolving is the whole test, since GetRequiredService throws for a missing registration;
        // the returned true only fits InScopeAsync's Task<T>.
        await application.InScopeAsync(services =>
        {
            services.GetRequiredService<LowCodesManager>();
            services.GetRequiredService<LowCodeRecordsManager>();
            services.GetRequiredService<ILowCodesRepository>();
            services.GetRequiredService<ILowCodeRecordsRepository>();
            services.GetRequiredService<LowCodeSettingDefinitionProvider>();
            return Task.FromResult(true);
        });
    }

    [Fact]
    public async Task Tables_are_named_from_LowCodeDbProperties()
    {
        using var application = await TestApplication.StartAsync();

        // sqlite_master lists every table in the SQLite file; each expected name is DbTablePrefix
        // followed by the entity table name mapped in LowCodeDbContext.
        var tables = await application.InScopeAsync(services => services.GetRequiredService<LowCodeDbContext>().Database
            .SqlQueryRaw<string>("SELECT name FROM sqlite_master WHERE type = 'table'").ToListAsync());

        Assert.Contains("LowCodeLowCodes", tables);
        Assert.Contains("LowCodeLowCodeRecords", tables);
    }
}
