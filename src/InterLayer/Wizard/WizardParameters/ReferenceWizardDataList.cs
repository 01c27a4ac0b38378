/*
 * A list of wizard references in which AddSmart skips a reference that is already present.
 * Contains compares entries through the overridden Equals, which checks field values, so a
 * duplicate is detected even when it is a different instance. Each check scans the whole list.
 */
using System.Collections.Generic;

namespace InterLayer.Wizard.WizardParameters
{
    public class ReferenceWizardDataList : List<ReferenceWizardData>
    {
        /// <summary>
        /// Add only in no reference is found
        /// </summary>
        /// <param name="dataIn"></param>
        public void AddSmart(ReferenceWizardData dataIn)
        {
            if (!this.Contains(dataIn))
            {
                this.Add(dataIn);
            }
        }
    }
}
