namespace QuaviNia.XTime.Enum;

/// <summary>
/// 状态
/// </summary>
public enum Status
{
    Disable,
    Enable
}
