/*
 * Pairs a translation error code with the exception caught for it and optional text. The full
 * constructor defaults the text to an empty string, while the parameterless one leaves every
 * property unset for later assignment.
 */
using System;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties
{
    public class TranslateErrorWithInternalException
    {
        #region Constructors
        public TranslateErrorWithInternalException()
        {
        }

        public TranslateErrorWithInternalException(Exception ex, TranslateErrors err, string text = "")
        {
            InternalException = ex;
            ExceptionText = text;
            Error = err;
        }
        #endregion

        #region Public Methods
        public Exception InternalException { get; set; }
        public string ExceptionText { get; set; }
        public TranslateErrors Error { get; set; }
        #endregion
    }
}
