/*
 * Setting definition provider for this module; Define registers nothing, so it adds no settings.
 */
using Volo.Abp.Localization;
using Volo.Abp.Settings;

namespace QuaviNia.XTime.LowCode.Settings;

public class LowCodeSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {

    }
}
