// Stand-in for the channel repository of the Site module, which is not served here: channels kept in
// memory by a singleton registered by ABP's conventions. GetAsync gives null for an unknown id.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.Site.Site;

public interface IChannelsRepository
{
    Task<Channels?> GetAsync(Guid id);

    Task<Channels> InsertAsync(Channels channel);
}

public class InMemoryChannelsRepository : IChannelsRepository, ISingletonDependency
{
    private readonly ConcurrentDictionary<Guid, Channels> _channels = new();

    public Task<Channels?> GetAsync(Guid id)
    {
        return Task.FromResult(_channels.TryGetValue(id, out var channel) ? channel : null);
    }

    public Task<Channels> InsertAsync(Channels channel)
    {
        _channels[channel.Id] = channel;
        return Task.FromResult(channel);
    }
}
