// Stand-in for Volo.Abp.Domain.Entities.Auditing.AuditedAggregateRoot<TKey> of Volo.Abp.Ddd.Domain,
// which is not served here: only the constructors that LowCodes calls.
namespace Volo.Abp.Domain.Entities.Auditing;

public abstract class AuditedAggregateRoot<TKey> : Entity<TKey>
{
    protected AuditedAggregateRoot()
    {
    }

    protected AuditedAggregateRoot(TKey id) : base(id)
    {
    }
}
