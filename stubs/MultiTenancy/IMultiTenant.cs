// Stand-in for Volo.Abp.MultiTenancy.IMultiTenant, which Volo.Abp.Core does not hold: a marker, since
// nothing here reads the tenant.
namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
}
