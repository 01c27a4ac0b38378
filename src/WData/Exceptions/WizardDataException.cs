/*
 * An exception that can carry wizard data, an error category and a structure object id as well as
 * the usual message and inner exception; each constructor fills only some of these, and the rest
 * keep their default values.
 */
using System;
using System.Linq.Expressions;

namespace WData.Exceptions
{
    [Serializable]
    public class WizardDataException : Exception
    {
        public WizardDataException() : base() 
        {

        }

        public WizardDataException(string message) : base(message)
        { }

        /// <summary>
        /// The message is built before the base constructor runs, so `("Row {0}", 5)` gives "Row
        /// 5".
        /// </summary>
        public WizardDataException(string format, params object[] args)
            : base(string.Format(format, args))
        { }

        public WizardDataException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// The inner exception comes before the format arguments because a params array must be the
        /// last parameter.
        /// </summary>
        public WizardDataException(string format, Exception innerException, params object[] args)
            : base(string.Format(format, args), innerException)
        { }

        /// <summary>
        /// Used when the exception is deserialized.
        /// </summary>
        protected WizardDataException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }

        public WizardDataException(string message, WizardData wd, Exception innerException) : this (message, innerException) 
        {
            _WizardData = wd;
        }
    
        public WizardDataException(string message, WizardData wizardData): base (message)
        {
            this._WizardData = wizardData;
        }
        
        /// <summary>
        /// No message is passed here, so the base Exception supplies its default message.
        /// </summary>
        public WizardDataException(WizardDataErrorType wizardDataErrorType, int structureObjectId, WizardData _wizardData)
        {
            this.wizardDataErrorType = wizardDataErrorType;
            this.structureObjectId = structureObjectId;
            this.WizardData = _wizardData;
        }

        /// <summary>
        /// Only the constructor at 45 sets this; the other constructors leave it at
        /// default(WizardDataErrorType).
        /// </summary>
        public WizardDataErrorType wizardDataErrorType { get; set; }
        private int structureObjectId;
        public int StructureObjectId
        {
            get { return structureObjectId; }
            set { structureObjectId = value; }
        }
        private WizardData _WizardData;
        public WizardData WizardData
        {
            get { return _WizardData; }
            set { _WizardData = value; }
        }
    }
}
