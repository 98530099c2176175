// Stand-in for Volo.Abp.MultiTenancy.IMultiTenant, which Volo.Abp.Core does not hold.
using System;

namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
    Guid? TenantId { get; }
}
