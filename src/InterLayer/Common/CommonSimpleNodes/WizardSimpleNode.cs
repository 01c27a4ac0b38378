using System;
using InterLayer.Certificates;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Common.CommonSimpleNodes
{
    /// <summary>
    /// Simple node like all others but with reference to some certificate.
    /// With this approach we are able to simple transfer data to all other objects like
    /// datasource, dataflows etc, in which we uses certificates to validate data in real data sources.
    /// It's more like extended node
    /// </summary>
    [Serializable]
    public class WizardSimpleNode : SimpleNode
    {
        public const string TAG = "WizardSimpleNode";

        public int CertificateId { get; private set; }

        public Certificate Certificate { get { return IntLayer.Certificates.GetById(CertificateId); } }

        public override object DataParameterChild
        {
            get
            {
                // if child is null then we can try to return it back, beacause maybe we just loaded this
                // value after initialization from XML, thus in first run it was null because it was not loaded yet
                if (DataParameterChildType != ParameterChildType.Null)
                {
                    if (DataParameterChildsId.HasValue && _dataParameterChild == null)
                    {
                        LoadChild(CertificateId);
                    }
                }

                return _dataParameterChild;
            }

            set
            {
                if (value == null)
                {
                    _dataParameterChild = null;
                    DataParameterChildType = ParameterChildType.Null;
                }
                else
                {
                    AssignChild(value);
                }
                
                SetDirty(true);
            }
        }

        #region CTOR

        public WizardSimpleNode() { }

        public WizardSimpleNode(int id, string name, int certificateId)
            : base(id, name)
        {
            CertificateId = certificateId;
        }

        public WizardSimpleNode(int id, string name, int certificateId, SimpleNode parrent)
            : base(id, name, parrent)
        {
            CertificateId = certificateId;
        }
        #endregion
    }
}
