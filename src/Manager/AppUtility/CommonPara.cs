namespace Manager.AppUtility
{
    /// <summary>
    /// Texts the global parameter classes write to the log.
    /// </summary>
    public static class CommonPara
    {
        public const string FailedData = "Failed to read or set the value of a global parameter";
    }
}
