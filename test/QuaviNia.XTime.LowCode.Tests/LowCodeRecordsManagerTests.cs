/*
 * Tests LowCodeRecordsManager, with each test on a new SQLite file. SubmitAsync creates a record
 * as Disable with sort 2 in its own scope, and GetRecordAsync rereads it in a new scope, so the
 * assertions see stored values rather than tracked entities. The cases are site and channel copied
 * from the form, whitespace content rejected with ArgumentException, an unknown form or record
 * rejected with BusinessException, and a status change persisted.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.LowCode.LowCode;
using QuaviNia.XTime.LowCode.LowCode.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.XTime.LowCode.Tests;

public class LowCodeRecordsManagerTests
{
    private static Task<LowCodeRecords> SubmitAsync(IAbpApplication application, Guid lowCodeId, Guid userId, Guid? inviterId, string content)
    {
        return application.InScopeAsync(services => services.GetRequiredService<LowCodeRecordsManager>()
            .CreateAsync(lowCodeId, userId, inviterId, content, Status.Disable, 2));
    }

    private static Task<LowCodeRecords?> GetRecordAsync(IAbpApplication application, Guid id)
    {
        return application.InScopeAsync(services => services.GetRequiredService<ILowCodeRecordsRepository>().GetAsync(id));
    }

    [Fact]
    public async Task CreateAsync_takes_site_and_channel_from_the_form()
    {
        using var application = await TestApplication.StartAsync();
        var channel = await application.AddChannelAsync(Guid.NewGuid());
        var form = await application.CreateFormAsync(channel.Id, "signup");
        var (userId, inviterId) = (Guid.NewGuid(), Guid.NewGuid());

        // The record is given only the form id, so the site and channel checked below must come
        // from the form.
        var created = await SubmitAsync(application, form.Id, userId, inviterId, "{\"name\":\"Ann\"}");

        var stored = await GetRecordAsync(application, created.Id);
        Assert.NotNull(stored);
        Assert.Equal((form.Id, channel.SiteId, channel.Id), (stored.LowCodeId, stored.SiteId, stored.ChannelId));
        Assert.Equal((userId, inviterId, "{\"name\":\"Ann\"}", Status.Disable), (stored.UserId, stored.InviterId, stored.Content, stored.Status));

        // Content of a single space counts as blank and is rejected.
        await Assert.ThrowsAsync<ArgumentException>(() => SubmitAsync(application, form.Id, userId, null, " "));
        // A random Guid matches no form, which gives a BusinessException rather than an
        // ArgumentException.
        await Assert.ThrowsAsync<BusinessException>(() => SubmitAsync(application, Guid.NewGuid(), userId, null, "x"));
    }

    [Fact]
    public async Task UpdateAsync_stores_the_status_and_rejects_an_unknown_record()
    {
        using var application = await TestApplication.StartAsync();
        var channel = await application.AddChannelAsync(Guid.NewGuid());
        var form = await application.CreateFormAsync(channel.Id, "signup");
        var created = await SubmitAsync(application, form.Id, Guid.NewGuid(), null, "content");

        await application.InScopeAsync(services =>
            services.GetRequiredService<LowCodeRecordsManager>().UpdateAsync(created.Id, Status.Enable));

        // The reread happens in a new scope, so Enable shows that the update reached the database.
        Assert.Equal(Status.Enable, (await GetRecordAsync(application, created.Id))!.Status);
        await Assert.ThrowsAsync<BusinessException>(() => application.InScopeAsync(services =>
            services.GetRequiredService<LowCodeRecordsManager>().UpdateAsync(Guid.NewGuid(), Status.Enable)));
    }
}
