using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.LowCode;
using QuaviNia.XTime.LowCode.LowCode;
using QuaviNia.XTime.LowCode.LowCode.Manager;
using QuaviNia.XTime.LowCode.Example;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;

namespace QuaviNia.XTime.LowCode.Tests;

/// <summary>
/// Starts the application as the example does, each on a new SQLite file, and adds a channel or a
/// form to it.
/// </summary>
internal static class TestApplication
{
    public static Task<IAbpApplicationWithInternalServiceProvider> StartAsync()
    {
        var file = Path.Combine(Path.GetTempPath(), $"lowcode-test-{Guid.NewGuid()}.db");
        return Program.StartAsync($"Data Source={file}");
    }

    /// <summary>
    /// Runs <paramref name="action"/> in a new scope, so that what it reads comes from the database.
    /// </summary>
    public static async Task<T> InScopeAsync<T>(this IAbpApplication application, Func<IServiceProvider, Task<T>> action)
    {
        using var scope = application.ServiceProvider.CreateScope();
        return await action(scope.ServiceProvider);
    }

    public static async Task<Channels> AddChannelAsync(this IAbpApplication application, Guid siteId)
    {
        return await application.ServiceProvider.GetRequiredService<IChannelsRepository>()
            .InsertAsync(new Channels(Guid.NewGuid(), siteId));
    }

    public static Task<LowCodes> CreateFormAsync(this IAbpApplication application, Guid channelId, string code, string name = "Sign up")
    {
        return application.InScopeAsync(services => services.GetRequiredService<LowCodesManager>().CreateAsync(
            channelId, name, "thumb.png", "synopsis", code, "{}", Status.Enable, LowCodeType.Form, SystemType.Web, 3));
    }
}
