namespace QuaviNia.XTime.Enum.LowCode;

/// <summary>
/// 低代码类型
/// </summary>
public enum LowCodeType
{
    Form
}
