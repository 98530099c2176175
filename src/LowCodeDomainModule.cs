/*
 * Declares the low-code domain module and the ABP modules it depends on: DDD domain, shared
 * low-code and site domain, and Identity.
 */
using Volo.Abp.Domain;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.LowCode;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(LowCodeDomainSharedModule),
    typeof(QuaviNia.XTime.Site.SiteDomainSharedModule),
    typeof(AbpIdentityDomainModule),
    typeof(AbpIdentityDomainSharedModule)
)]
public class LowCodeDomainModule : AbpModule
{
}
