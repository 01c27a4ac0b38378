namespace Manager.AppUtility
{
    /// <summary>
    /// inspectionSettings表中This flag是否需要备份附件
    /// </summary>
    public enum IncludeAttachments : byte
    {
        False = 0,
        True = 2
    }
}
