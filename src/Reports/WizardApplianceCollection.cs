using System.Data;

namespace Reports
{
    /// <summary>
    /// The appliances of a banded master/detail table: the first table holds the appliances, the
    /// relation ApplianceMeasurments their measurements.
    /// </summary>
    public class WizardApplianceCollection : DataSet
    {
    }
}
