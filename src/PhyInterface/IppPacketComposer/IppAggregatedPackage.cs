using System.Collections.Generic;
using System.Linq;
using System.Text;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;

namespace PhyInterface.IppPacketComposer
{
    /// <summary>
    /// The ipp aggregated package.
    /// </summary>
    public class IppAggregatedPackage : IIppAggregatedPck
    {
        /// <summary>
        /// The _raw packages.
        /// </summary>
        private readonly List<Ipp.IIppPackage> _rawPackages;

        /// <summary>
        /// The _err packages.
        /// </summary>
        private readonly List<Ipp.IIppPackage> _errPackages;

        /// <summary>
        /// Initializes a new instance of the <see cref="IppAggregatedPackage"/> class.
        /// </summary>
        public IppAggregatedPackage()
        {
            _rawPackages = new List<Ipp.IIppPackage>();
            _errPackages = new List<Ipp.IIppPackage>();
        }

        /// <summary>
        /// The get ipp packages.
        /// </summary>
        /// <returns>The <see cref="IList"/>.</returns>
        public IList<Ipp.IIppPackage> GetIppPackages()
        {
            return _rawPackages;
        }

        /// <summary>
        /// The get raw package at possition.
        /// </summary>
        /// <param name="possition">
        /// The possition.
        /// </param>
        /// <returns>
        /// The <see cref="IList"/>.
        /// </returns>
        public Ipp.IIppPackage GetRawPackageAtPossition(int possition)
        {
            return _rawPackages[possition];
        }

        /// <summary>
        /// The get ipp error packages.
        /// </summary>
        /// <returns>The <see cref="IList"/>.</returns>
        public IList<Ipp.IIppPackage> GetIppErrorPackages()
        {
            return _errPackages;
        }

        /// <summary>
        /// The get all data.
        /// </summary>
        /// <returns>
        /// The <see cref="IList"/>.
        /// </returns>
        public IList<byte> GetAllData()
        {
            var retList = new List<byte>();
            _rawPackages.ForEach(x => retList.AddRange(x.GetContent()));
            return retList;
        }

        /// <summary>
        /// The get all data as string.
        /// </summary>
        /// <param name="encoding">
        /// The encoding.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GetAllDataAsString(Encoding encoding)
        {
            var sb = new StringBuilder();
            foreach (var pckg in _rawPackages)
            {
                var package = pckg.GetContent();
                if (package != null)
                {
                    sb.Append(encoding.GetString(package.ToArray()));
                }
            }
            return sb.ToString();
        }

        
        /// <summary>
        /// The get all package data.
        /// </summary>
        /// <param name="encoding">
        /// The encoding.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable"/>.
        /// </returns>
        public IEnumerable<string> GetAllPackagesDatas(Encoding encoding)
        {
            var list = new List<string>();
            foreach (var pckg in _rawPackages)
            {
                var package = pckg.GetContent();
                if (package != null)
                {
                    list.Add(encoding.GetString(package.ToArray()));
                }
            }
            return list;
        }

        /// <summary>
        /// The get error codes.
        /// </summary>
        /// <param name="encoding">
        /// The encoding.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable"/>.
        /// </returns>
        public IEnumerable<string> GetErrorCodes(Encoding encoding)
        {
            var list = new List<string>();
            foreach (var pckg in _errPackages)
            {
                var package = pckg.GetContent();
                if (package != null)
                {
                    list.Add(encoding.GetString(package.ToArray()));
                }
            }
            return list;
        }
    }
}
