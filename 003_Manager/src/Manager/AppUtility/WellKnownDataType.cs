namespace Manager.AppUtility
{
    /// <summary>
    /// Ids of the value data types of database parameters that the editors treat specially.
    /// </summary>
    public enum WellKnownDataType
    {
        ListOrString = 1,
        ListFromFile = 2,
        CultureList = 3,
        DateTimeFormat = 4,
        DateTimeAndFormat = 5,
        NetTimeAndFormat = 6,
        ValueAndUnit = 7,
        Binary = 8,
        Address = 9,
        SelectionFromFile = 10,
        CList = 11
    }
}
