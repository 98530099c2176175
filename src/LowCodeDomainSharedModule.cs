/*
 * Empty ABP module that declares no dependencies and no services.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.LowCode;

public class LowCodeDomainSharedModule : AbpModule
{
}
