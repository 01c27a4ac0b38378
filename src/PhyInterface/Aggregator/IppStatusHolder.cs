using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;

namespace PhyInterface.Aggregator
{
    /// <summary>
    /// Holder for internal status of each operation on IPP
    /// </summary>
    public class IppStatusHolder
    {
        /// <summary>
        /// Base status for IppPackageComposer
        /// </summary>
        public IppPackageComposerStatus PackageComposerStatus { get; private set; }

        /// <summary>
        /// Holder for statuses of all operation
        /// </summary>
        public List<OperationStatus> OperationStatuses { get; private set; }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="status">Base status for IppPackageComposer</param>
        public IppStatusHolder(IppPackageComposerStatus status)
        {
            OperationStatuses = new List<OperationStatus>();
            PackageComposerStatus = status;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="status">Base status for IppPackageComposer</param>
        /// <param name="operation">Operation on IPP</param>
        /// <param name="intStatuses">List of IppInternal statuses</param>
        public IppStatusHolder(IppPackageComposerStatus status, string operation,
            IEnumerable<AggregatorIppConnector.InstrumentInternalStatus> intStatuses = null)
        {
            this.PackageComposerStatus = status;
            this.OperationStatuses = new List<OperationStatus>()
                                         {
                                             new OperationStatus(operation, intStatuses)
                                         };
        }

        /// <summary>
        /// Updates status for IppPackageComposer
        /// </summary>
        /// <param name="status">New status</param>
        public void SetStatus(IppPackageComposerStatus status)
        {
            this.PackageComposerStatus = status;
        }

        /// <summary>
        /// Adds data from another holder
        /// </summary>
        /// <param name="holder">Holder to update from</param>
        public void AddDataFromHolder(IppStatusHolder holder)
        {
            this.PackageComposerStatus = holder.PackageComposerStatus;

            if (holder.OperationStatuses != null)
            {
                this.OperationStatuses.AddRange(holder.OperationStatuses);
            }
        }

        /// <summary>
        /// Status of a single operation
        /// </summary>
        public class OperationStatus
        {
            /// <summary>
            /// Operation on instrument
            /// </summary>
            public string Operation { get; private set; }

            /// <summary>
            /// List of IppInternal statuses
            /// </summary>
            public List<AggregatorIppConnector.InstrumentInternalStatus> InternalErrorStatuses { get; private set; }

            /// <summary>
            /// ctor
            /// </summary>
            /// <param name="operation">Operation on instrument</param>
            /// <param name="intStatuses">List of IppInternal statuses</param>
            public OperationStatus(string operation, IEnumerable<AggregatorIppConnector.InstrumentInternalStatus> intStatuses)
            {
                this.Operation = operation;
                this.InternalErrorStatuses = new List<AggregatorIppConnector.InstrumentInternalStatus>();

                if (intStatuses != null)
                {
                    this.InternalErrorStatuses.AddRange(intStatuses);
                }
            }
        }
    }
}
