namespace QuaviNia.XTime.Enum;

/// <summary>
/// 应用类型
/// </summary>
public enum SystemType
{
    Web
}
