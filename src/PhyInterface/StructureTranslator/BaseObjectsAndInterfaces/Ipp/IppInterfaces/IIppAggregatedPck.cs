using System.Collections.Generic;
using System.Text;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces
{
    /// <summary>
    /// The packages received for one command, split into data and error packages.
    /// </summary>
    public interface IIppAggregatedPck
    {
        IList<global::Ipp.IIppPackage> GetIppPackages();
        global::Ipp.IIppPackage GetRawPackageAtPossition(int possition);
        IList<global::Ipp.IIppPackage> GetIppErrorPackages();
        IList<byte> GetAllData();
        string GetAllDataAsString(Encoding encoding);
        IEnumerable<string> GetAllPackagesDatas(Encoding encoding);
        IEnumerable<string> GetErrorCodes(Encoding encoding);
    }
}
