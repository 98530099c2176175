/*
 * Repository contract for forms keyed by Guid, adding nothing to IRepository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.LowCode.LowCode;

public interface ILowCodesRepository : IRepository<LowCodes, Guid>
{
}
