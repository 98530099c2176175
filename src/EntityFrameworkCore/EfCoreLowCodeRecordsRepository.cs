/*
 * Binds ILowCodeRecordsRepository to the generic EF Core repository over LowCodeDbContext and adds
 * no queries of its own.
 */
using System;
using QuaviNia.XTime.LowCode.LowCode;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.LowCode.EntityFrameworkCore;

public class EfCoreLowCodeRecordsRepository : EfCoreRepository<LowCodeDbContext, LowCodeRecords, Guid>, ILowCodeRecordsRepository
{
    public EfCoreLowCodeRecordsRepository(LowCodeDbContext dbContext) : base(dbContext)
    {
    }
}
