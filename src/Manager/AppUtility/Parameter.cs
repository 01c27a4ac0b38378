namespace Manager.AppUtility
{
    public static class Parameter
    {
        /// <summary>
        /// Ids of the parameter data types (ParameterDataTypes) whose stored values carry a unit
        /// prefix: 7 is the numeric value with unit that result limits are read in.
        /// </summary>
        public enum Data
        {
            Integer = 6,
            Double = 7
        }
    }
}
