namespace Manager.Helpers
{
    public enum FunctionControlEditMode
    {
        /// <summary>
        /// Only the parameter are editable
        /// </summary>
        EditOnlyParameters,
        /// <summary>
        /// Parameters and limits are editable
        /// </summary>
        EditParametersAndLimits,
        /// <summary>
        /// All is editable
        /// </summary>
        EditAll,
        /// <summary>
        /// Function temlate is locked
        /// </summary>
        EditNone
    }
}
