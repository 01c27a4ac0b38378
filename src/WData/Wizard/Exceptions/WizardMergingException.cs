using System;

namespace WData.Wizard.Exceptions
{
    /// <summary>
    /// A template and a report wizard that cannot be merged.
    /// </summary>
    [Serializable]
    public class WizardMergingException : global::WData.Exceptions.WizardDataException
    {
        public WizardMergingException()
            : base(global::Core.ErrorMessages.ErrorNotCompatibleTemplateAndReport)
        {
        }

        public WizardMergingException(string message, WizardData wizardData)
            : base(message, wizardData)
        {
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
