// Stand-in for Volo.Abp.Identity.AbpIdentityDomainModule of Volo.Abp.Identity.Domain, which is not
// served here: an empty module.
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity;

public class AbpIdentityDomainModule : AbpModule
{
}
