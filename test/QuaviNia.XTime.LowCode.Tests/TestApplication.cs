using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.LowCode.Example;
using Volo.Abp;

namespace QuaviNia.XTime.LowCode.Tests;

/// <summary>
/// Starts the application as the example does, each on a new SQLite file.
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
}
