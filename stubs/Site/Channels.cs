// Stand-in for the channel entity of the Site module, which is not served here: a channel of a site.
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site;

public class Channels : Entity<Guid>
{
    public Guid SiteId { get; }

    public Channels(Guid id, Guid siteId) : base(id)
    {
        SiteId = siteId;
    }
}
