namespace Reports.GOST.GOST_R_50571
{
    /// <summary>
    /// The protocols of the certificate, numbered as GOSTClass hands them to
    /// fillStructureObjectWithResults (2, 3, 4, 5, 7) and as the bay object id (2) reaches
    /// addResultsToStoredDataCollection.
    /// </summary>
    public enum Protocols
    {
        Protocol1 = 1,
        Protocol2 = 2,
        Protocol3 = 3,
        Protocol4 = 4,
        Protocol5 = 5,
        Protocol6 = 6,
        Protocol7 = 7
    }
}
