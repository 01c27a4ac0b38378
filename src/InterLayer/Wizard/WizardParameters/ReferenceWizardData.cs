/*
 * Represents one reference from a wizard parameter and an optional wizard attribute to a database
 * parameter and an optional database attribute. It is compared by value rather than by instance.
 * Two references are equal when both parameter Ids match and both nullable attribute ids match.
 * The hash code combines the same fields, and the == and != operators go through the same
 * comparison, so lists and hash sets treat equal references as duplicates.
 */
using InterLayer.DBParameters.DataSets.DataBaseParameters;

namespace InterLayer.Wizard.WizardParameters
{
    public class ReferenceWizardData
    {
        /// <summary>
        /// Reference to wizard parameter
        /// </summary>
        public WizardParameter WizardParameter { get; private set; }
        /// <summary>
        /// Reference to database parameter
        /// </summary>
        public DataBaseParameter DataBaseParameter { get; private set; }
        /// <summary>
        /// Reference to wizard attribute
        /// </summary>
        public int? WizardAttributeId { get; private set; }
        /// <summary>
        /// Reference to database attribute
        /// </summary>
        public int? DataBaseAttributeId { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wizParam"></param>
        /// <param name="dbParam"></param>
        /// <param name="wizAttId"></param>
        /// <param name="dbAttId"></param>
        public ReferenceWizardData(WizardParameter wizParam, DataBaseParameter dbParam, int? wizAttId = null, int? dbAttId = null)
        {
            DataBaseParameter = dbParam;
            WizardParameter = wizParam;
            WizardAttributeId = wizAttId;
            DataBaseAttributeId = dbAttId;
        }

        /// <summary>
        /// Compares the references
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }
            // If parameter cannot be cast to ReferenceWizardData return false.
            ReferenceWizardData p = obj as ReferenceWizardData;
            // Because p is typed as ReferenceWizardData, the call that follows resolves to the
            // typed Equals overload and not back to this method.
            if ((object)p == null)
            {
                return false;
            }
            // Return true if the fields match:
            return Equals(p);
        }

        /// <summary>
        /// This overload reads Id on both sides' parameters, so the WizardParameter and
        /// DataBaseParameter of both objects must be set.
        /// </summary>
        public bool Equals(ReferenceWizardData p)
        {
            // If parameter is null return false:
            if ((object)p == null)
            {
                return false;
            }
            // Return true if the fields match:
            if (p.DataBaseParameter.Id != DataBaseParameter.Id)
            {
                return false;
            }
            if (p.WizardParameter.Id != WizardParameter.Id)
            {
                return false;
            }
            // The attribute ids are nullable. Two nulls count as equal, while null against 5
            // counts as different.
            if (p.DataBaseAttributeId != DataBaseAttributeId)
            {
                return false;
            }
            if (p.WizardAttributeId != WizardAttributeId)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // The hash XORs every field that is present. For example, wizard 3, database 5,
            // database attribute null and wizard attribute 6 give 3^5=6, and 6^6=0. Equal
            // references always share a hash because equality compares the same fields.
            int hashout = 0;
            if (WizardParameter != null)
            {
                hashout ^= WizardParameter.Id;
            }
            if (DataBaseParameter != null)
            {
                hashout ^= DataBaseParameter.Id;
            }
            // An absent attribute id adds nothing, the same as XORing 0, so null and 0 hash alike
            // even though Equals tells them apart.
            if (DataBaseAttributeId != null)
            {
                hashout ^= (int)DataBaseAttributeId;
            }
            if (WizardAttributeId != null)
            {
                hashout ^= (int)WizardAttributeId;
            }
            return hashout;
        }

        // Return true if the fields match:
        public static bool operator ==(ReferenceWizardData a, ReferenceWizardData b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                // Two null references, or the same instance twice, count as equal without reading
                // any fields.
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                // Exactly one side is null here, which would otherwise make the field comparison
                // fail.
                return false;
            }
            return a.Equals(b);
        }

        // Return true if the fields match:
        public static bool operator !=(ReferenceWizardData a, ReferenceWizardData b)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(a == b);
        }
    }
}
