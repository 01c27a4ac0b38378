namespace InterLayer.Common.Errors
{
    public enum SavableErrorEnum
    {
        /// <summary>
        /// It is an IO Error - some of the lists are not existing, or theyr paths are not proper.
        /// </summary>
        IoError,
        /// <summary>
        /// It might be that some core data is here uninitialized.
        /// </summary>
        MissingOrNull,
        /// <summary>
        /// Red mark - someway the wron type is inside typebase, older version maybe, or rather wrong cast.
        /// </summary>
        WrongType,
        /// <summary>
        /// It indicates that some of the parameters is outside of the scope. For instance - long was expected, but the valus is 0, for some reason it might not fit
        /// UInt.MaxValue - so sorry for this.
        /// </summary>
        WrongValue,
        /// <summary>
        /// It might be the cube for which the area was previously calculated is now enlarged or primitive type changed, so it has to be recalculated.
        /// </summary>
        WrongCombo,
        /// <summary>
        /// It's very common for this template, it's not set or not compatible.
        /// </summary>
        InterLayerVersionMissmatch,
        /// <summary>
        /// I f you get this one, it is very uncommon and it has to be checked what's happened. This one is for the ERrors which cannot be explained in the scope
        /// of other errors.
        /// </summary>
        GeneralError,
        /// <summary>
        /// There are some duplicates inside of the lists. It's very bad. Totally illegal. Chump.
        /// </summary>
        Duplicates,
    }
}
