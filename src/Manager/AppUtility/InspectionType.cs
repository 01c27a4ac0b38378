namespace Manager.AppUtility
{
    /// <summary>
    /// Inspection类型, 因为增加了一个用户自定义报表的按钮，导致程序中反复出现SUBTYPE判断逻辑，
    /// 为减少此类逻辑, 特定义一个新的枚举来处理这种逻辑
    /// </summary>
    public enum InspectionType
    {
        Default,
        Custom
    }
}
