// Stand-in for the generic EF Core repository of Volo.Abp.EntityFrameworkCore, which is not served
// here: IRepository over a DbContext, registered by ABP's conventions, saving on insert and update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : DbContext
    where TEntity : class
{
    protected TDbContext DbContext { get; }

    protected EfCoreRepository(TDbContext dbContext)
    {
        DbContext = dbContext;
    }

    public async Task<TEntity?> GetAsync(TKey id)
    {
        return await DbContext.Set<TEntity>().FindAsync(id);
    }

    public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return DbContext.Set<TEntity>().Where(predicate).ToListAsync();
    }

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        DbContext.Add(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        DbContext.Update(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }
}
