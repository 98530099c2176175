// Stand-in for Volo.Abp.Domain.Entities.Entity<TKey> of Volo.Abp.Ddd.Domain, which is not served here:
// the Id and the protected constructors that the module's entities use.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; protected set; } = default!;

    protected Entity()
    {
    }

    protected Entity(TKey id)
    {
        Id = id;
    }
}
