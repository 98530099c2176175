// Stand-in for Volo.Abp.Domain.Repositories.IRepository<TEntity, TKey> of Volo.Abp.Ddd.Domain, which
// is not served here: the calls that the managers make. GetAsync gives null for an unknown id.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey>
    where TEntity : class
{
    Task<TEntity?> GetAsync(TKey id);

    Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

    Task<TEntity> InsertAsync(TEntity entity);

    Task<TEntity> UpdateAsync(TEntity entity);
}
