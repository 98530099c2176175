// Stand-in for Volo.Abp.Domain.AbpDddDomainModule of Volo.Abp.Ddd.Domain, which is not served here:
// an empty module.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain;

public class AbpDddDomainModule : AbpModule
{
}
