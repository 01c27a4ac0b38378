namespace Manager.AppUtility
{

    public enum StructureObjectDataType
    {
        StructureObject, // 电气回路ID
        Function, // 测量类型
        Autotest, // autoseqID 
        None
    }
}
