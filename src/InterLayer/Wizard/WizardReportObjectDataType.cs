/*
 * A report data type identified only by its integer Id. Equals, GetHashCode and the == and !=
 * operators all compare Id alone, so two instances with the same Id and different Value texts
 * count as equal. Value holds the text that name lookups search.
 */
namespace InterLayer.Wizard
{
    /// <summary>
    /// Report object - type
    /// </summary>
    [System.Serializable]
    public class WizardReportObjectDataType
    {
        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            get;
            private set;
        }
        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get;
            private set;
        }
        /// <summary>
        /// GUI
        /// </summary>
        public string GUI
        {
            get;
            private set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="val"></param>
        public WizardReportObjectDataType(int id, string val)
        {
            Id = id;
            Value = val;
        }
        /// <summary>
        /// Override items
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            WizardReportObjectDataType p = obj as WizardReportObjectDataType;
            if ((object)p == null)
            {
                return false;
            }
            // Only Id takes part in the comparison. For example, (4,"A") equals (4,"B").
            return p.Id == Id;
        }
        public bool Equals(WizardReportObjectDataType p)
        {
            if ((object)p == null)
            {
                return false;
            }
            return p.Id == Id;
        }
        public override int GetHashCode()
        {
            // Returning the Id keeps hashing consistent with the Id-only equality.
            return Id;
        }

        public static bool operator ==(WizardReportObjectDataType a, WizardReportObjectDataType b)
        {
            // Two nulls, or the same instance twice, are equal, and exactly one null is unequal.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return a.Id == b.Id;
        }

        public static bool operator !=(WizardReportObjectDataType a, WizardReportObjectDataType b)
        {
            return !(a == b);
        }
    }
}
