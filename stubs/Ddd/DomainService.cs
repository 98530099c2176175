// Stand-in for Volo.Abp.Domain.Services.DomainService of Volo.Abp.Ddd.Domain, which is not served
// here: registered by ABP's conventions, with a GuidGenerator that gives a new Guid.
using System;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Services;

public abstract class DomainService : ITransientDependency
{
    protected GuidGenerator GuidGenerator { get; } = new();
}

public class GuidGenerator
{
    public Guid Create() => Guid.NewGuid();
}
