// Stand-in for Volo.Abp.Identity.AbpIdentityDomainSharedModule of Volo.Abp.Identity.Domain.Shared,
// which is not served here: an empty module.
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity;

public class AbpIdentityDomainSharedModule : AbpModule
{
}
