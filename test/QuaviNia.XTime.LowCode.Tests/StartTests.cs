using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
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
}
