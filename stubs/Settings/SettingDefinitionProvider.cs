// Stand-in for Volo.Abp.Settings.SettingDefinitionProvider and ISettingDefinitionContext of
// Volo.Abp.Settings, which is not served here: a provider registered by ABP's conventions.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings;

public abstract class SettingDefinitionProvider : ITransientDependency
{
    public abstract void Define(ISettingDefinitionContext context);
}

public interface ISettingDefinitionContext
{
}
