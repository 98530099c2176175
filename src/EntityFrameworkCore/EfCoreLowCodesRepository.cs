/*
 * Binds ILowCodesRepository to the generic EF Core repository over LowCodeDbContext and adds no
 * queries of its own.
 */
using System;
using QuaviNia.XTime.LowCode.LowCode;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.LowCode.EntityFrameworkCore;

public class EfCoreLowCodesRepository : EfCoreRepository<LowCodeDbContext, LowCodes, Guid>, ILowCodesRepository
{
    public EfCoreLowCodesRepository(LowCodeDbContext dbContext) : base(dbContext)
    {
    }
}
