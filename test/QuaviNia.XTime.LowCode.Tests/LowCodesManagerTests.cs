/*
 * Tests LowCodesManager on forms made by TestApplication.CreateFormAsync, rereading each one in a
 * new scope. An empty or unknown channel id gives a BusinessException and a blank name an
 * ArgumentException, and nothing is stored on rejection. A code is trimmed and must be unique
 * within a site, though another site may reuse it. UpdateAsync changes the editable fields but
 * keeps code and types, and rejects an undefined status without saving. SetCode accepts the form's
 * own code.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.LowCode;
using QuaviNia.XTime.LowCode.LowCode;
using QuaviNia.XTime.LowCode.LowCode.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.XTime.LowCode.Tests;

public class LowCodesManagerTests
{
    private static Task<LowCodes?> GetFormAsync(IAbpApplication application, Guid id)
    {
        return application.InScopeAsync(services => services.GetRequiredService<ILowCodesRepository>().GetAsync(id));
    }

    [Fact]
    public async Task CreateAsync_takes_site_from_channel_and_stores_nothing_when_rejected()
    {
        using var application = await TestApplication.StartAsync();
        var channel = await application.AddChannelAsync(Guid.NewGuid());

        // CreateFormAsync passes the name "Sign up" and sort 3, the values asserted below.
        var created = await application.CreateFormAsync(channel.Id, "signup");

        var stored = await GetFormAsync(application, created.Id);
        Assert.NotNull(stored);
        Assert.Equal(channel.SiteId, stored.SiteId);
        Assert.Equal(channel.Id, stored.ChannelId);
        Assert.Equal(("Sign up", "signup", Status.Enable, 3), (stored.Name, stored.Code, stored.Status, stored.Sort));

        // Guid.Empty and a random id are rejected the same way, as BusinessException.
        await Assert.ThrowsAsync<BusinessException>(() => application.CreateFormAsync(Guid.Empty, "empty"));
        await Assert.ThrowsAsync<BusinessException>(() => application.CreateFormAsync(Guid.NewGuid(), "unknown"));
        // The third argument is the name, and a single space is rejected as blank.
        await Assert.ThrowsAsync<ArgumentException>(() => application.CreateFormAsync(channel.Id, "blank", " "));
        var all = await application.InScopeAsync(services =>
            services.GetRequiredService<ILowCodesRepository>().GetListAsync(x => true));
        // Only the first form exists afterwards, so none of the three rejected calls left a row.
        Assert.Equal(created.Id, Assert.Single(all).Id);
    }

    [Fact]
    public async Task CreateAsync_rejects_a_code_that_is_taken_in_the_site()
    {
        using var application = await TestApplication.StartAsync();
        var siteId = Guid.NewGuid();
        var first = await application.AddChannelAsync(siteId);
        var second = await application.AddChannelAsync(siteId);
        var otherSite = await application.AddChannelAsync(Guid.NewGuid());
        await application.CreateFormAsync(first.Id, "signup");
        // This code is given with a trailing space, is stored as "trail", and still clashes when
        // the same text is given again.
        var trail = await application.CreateFormAsync(first.Id, "trail ");

        // The second channel shares the site of the first, so reusing either code there fails even
        // on a different channel.
        await Assert.ThrowsAsync<ArgumentException>(() => application.CreateFormAsync(second.Id, "signup"));
        await Assert.ThrowsAsync<ArgumentException>(() => application.CreateFormAsync(second.Id, "trail "));
        // A channel in another site may reuse "signup".
        await application.CreateFormAsync(otherSite.Id, "signup");

        Assert.Equal("trail", (await GetFormAsync(application, trail.Id))!.Code);
        var inSite = await application.InScopeAsync(services =>
            services.GetRequiredService<ILowCodesRepository>().GetListAsync(x => x.SiteId == siteId));
        // Exactly two forms are in the site, so the rejected calls stored nothing.
        Assert.Equal(2, inSite.Count);
    }

    [Fact]
    public async Task UpdateAsync_stores_the_changes_and_keeps_code_and_types()
    {
        using var application = await TestApplication.StartAsync();
        var channel = await application.AddChannelAsync(Guid.NewGuid());
        var created = await application.CreateFormAsync(channel.Id, "signup");

        // The null! arguments clear thumb and config; UpdateAsync takes no code or type
        // parameters, so those cannot change.
        await application.InScopeAsync(services => services.GetRequiredService<LowCodesManager>()
            .UpdateAsync(created.Id, "Contact", null!, "new synopsis", null!, Status.Disable, 7));

        var stored = await GetFormAsync(application, created.Id);
        Assert.NotNull(stored);
        Assert.Equal(("Contact", null, "new synopsis", null, Status.Disable, 7),
            (stored.Name, stored.Thumb, stored.Synopsis, stored.Config, stored.Status, stored.Sort));
        Assert.Equal(("signup", LowCodeType.Form, SystemType.Web), (stored.Code, stored.Type, stored.SystemType));

        // (Status)99 is not a defined value. Name and sort also change in this call, and the
        // reread below shows that none of them was saved.
        await Assert.ThrowsAsync<ArgumentException>(() => application.InScopeAsync(services =>
            services.GetRequiredService<LowCodesManager>()
                .UpdateAsync(created.Id, "Other", "x.png", "x", "x", (Status)99, 9)));
        var kept = await GetFormAsync(application, created.Id);
        Assert.Equal(("Contact", Status.Disable, 7), (kept!.Name, kept.Status, kept.Sort));
    }

    [Fact]
    public async Task SetCode_on_a_stored_form_accepts_its_own_code_and_rejects_another_forms()
    {
        using var application = await TestApplication.StartAsync();
        var channel = await application.AddChannelAsync(Guid.NewGuid());
        var form = await application.CreateFormAsync(channel.Id, "alpha");
        await application.CreateFormAsync(channel.Id, "beta");

        await application.InScopeAsync(async services =>
        {
            var manager = services.GetRequiredService<LowCodesManager>();
            var repository = services.GetRequiredService<ILowCodesRepository>();
            var stored = await repository.GetAsync(form.Id);
            // Setting the form's current code passes, so the uniqueness check leaves out the form
            // itself.
            await manager.SetCode(stored!, "alpha");
            await Assert.ThrowsAsync<ArgumentException>(() => manager.SetCode(stored!, "beta"));
            // The repository's UpdateAsync then saves the tracked entity, and the reread shows
            // "gamma".
            await manager.SetCode(stored!, "gamma");
            return await repository.UpdateAsync(stored!);
        });

        Assert.Equal("gamma", (await GetFormAsync(application, form.Id))!.Code);
    }
}
