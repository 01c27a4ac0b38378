namespace Manager.AppUtility
{
    /// <summary>
    /// Ids of the value data types of database parameters that the editors treat specially.
    /// </summary>
    public enum WellKnownDataType
    {
        DateTimeFormat = 1,
        DateTimeAndFormat = 2,
        NetTimeAndFormat = 3,
        ListOrString = 4,
        ListFromFile = 5,
        VarDouble = 6,
        ValueAndUnit = 7,
        Binary = 8,
        SelectionFromFile = 9,
        Address = 10,
        CList = 11,
        CultureList = 12
    }
}
