// Stand-in for the shared domain module of the Site module, which is not served here: an empty module.
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site;

public class SiteDomainSharedModule : AbpModule
{
}
