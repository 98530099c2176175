/*
 * Runs the module end to end from the command line. StartAsync builds an ABP application on
 * LowCodeEntityFrameworkCoreModule with a configuration that holds only the connection string,
 * initializes it and creates the tables. Main then works in one scope: it inserts a channel,
 * creates a form in that channel through LowCodesManager, creates a record for the form as Disable
 * and switches it to Enable through LowCodeRecordsManager. The exit code is 2 for a wrong argument
 * count, 1 for an ArgumentException or BusinessException from the managers, and 0 after both
 * entities are printed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.LowCode;
using QuaviNia.XTime.LowCode.EntityFrameworkCore;
using QuaviNia.XTime.LowCode.LowCode.Manager;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;

namespace QuaviNia.XTime.LowCode.Example;

/// <summary>
/// Does the ABP host's part: starts the module on a SQLite file, adds a channel, creates a form in it
/// and submits a record through the form.
/// </summary>
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // Any other count exits with 2 before the application starts or the database file is
        // touched.
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: <form name> <form code> <record content>");
            return 2;
        }

        // The relative path puts lowcode.db in the working directory, and EnsureCreatedAsync
        // leaves an existing database as it is, so forms from earlier runs stay in the file.
        using var application = await StartAsync("Data Source=lowcode.db");
        // Every step below shares this one scope, so the managers and repositories use the same
        // scoped DbContext.
        using var scope = application.ServiceProvider.CreateScope();
        var services = scope.ServiceProvider;
        // The channel gets a new site id on each run, so a form code used in an earlier run does
        // not clash within this site.
        var channel = await services.GetRequiredService<IChannelsRepository>()
            .InsertAsync(new Channels(Guid.NewGuid(), Guid.NewGuid()));
        var recordsManager = services.GetRequiredService<LowCodeRecordsManager>();
        try
        {
            // The null! arguments leave thumb, synopsis and config null, which LowCodeDbContext
            // maps as optional columns; sort is 0.
            var form = await services.GetRequiredService<LowCodesManager>().CreateAsync(
                channel.Id, args[0], null!, null!, args[1], null!, Status.Enable, LowCodeType.Form, SystemType.Web, 0);
            // The record gets a new user id and no inviter, and starts as Disable; the entity
            // returned by UpdateAsync is the one printed below.
            var record = await recordsManager.CreateAsync(form.Id, Guid.NewGuid(), null, args[2], Status.Disable, 0);
            record = await recordsManager.UpdateAsync(record.Id, Status.Enable);

            Console.WriteLine($"form {form.Id}: site {form.SiteId}, channel {form.ChannelId}, name {form.Name}, code {form.Code}, status {form.Status}");
            Console.WriteLine($"record {record.Id}: form {record.LowCodeId}, site {record.SiteId}, channel {record.ChannelId}, content {record.Content}, status {record.Status}");
            return 0;
        }
        catch (Exception e) when (e is ArgumentException or BusinessException)
        {
            // Only the two exception types that the managers throw for rejected input become exit
            // code 1; any other exception propagates.
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }

    /// <summary>
    /// Creates and initializes the application with <paramref name="connectionString"/> as the
    /// module's connection string, and creates its tables.
    /// </summary>
    public static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(string connectionString)
    {
        // The configuration is replaced rather than extended, so the module's ConfigureServices
        // reads its connection string from this collection only; telemetry is switched off.
        var application = await AbpApplicationFactory.CreateAsync<LowCodeEntityFrameworkCoreModule>(options =>
            options.Services.ReplaceConfiguration(new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?>
                {
                    ["ConnectionStrings:" + LowCodeDbProperties.ConnectionStringName] = connectionString,
                    ["Abp:Telemetry:IsEnabled"] = "false"
                })
                .Build()));
        // Services can be resolved only after InitializeAsync has run.
        await application.InitializeAsync();

        using var scope = application.ServiceProvider.CreateScope();
        // Tables are created from the DbContext model, under the names and schema taken from
        // LowCodeDbProperties.
        await scope.ServiceProvider.GetRequiredService<LowCodeDbContext>().Database.EnsureCreatedAsync();
        return application;
    }
}
