/*
 * Maps the send and receive results of IppConnection onto IppPackageComposerStatus values, so
 * callers work with a single status type. Ok, Timeout and Connection_Closed map to Ok, Timeout and
 * ConnFail in both directions. Any value not listed throws.
 */
using System;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
using Ipp;

namespace PhyInterface.IppPacketComposer
{
    #region Help classes
    internal static class TranslatedStatuses
    {
        internal static IppPackageComposerStatus GetTranslatedIppStatus(IppConnection.SendResult sendResult)
        {
            switch (sendResult)
            {
                case IppConnection.SendResult.Ok: return IppPackageComposerStatus.Ok;
                case IppConnection.SendResult.Timeout: return IppPackageComposerStatus.Timeout;
                // A send the instrument did not acknowledge is reported as RetryBlock.
                case IppConnection.SendResult.Not_Ack: return IppPackageComposerStatus.RetryBlock;
                   case IppConnection.SendResult.Connection_Closed: return IppPackageComposerStatus.ConnFail;
                default:
                    throw new Exception("GetTranslatedIppStatus - IppConnection.SendResult not enumerated");
            }
        }

        /// <summary>
        /// Receive results have no not-acknowledged case, so only Ok, Timeout and Connection_Closed
        /// are mapped.
        /// </summary>
        internal static IppPackageComposerStatus GetTranslatedIppStatus(IppConnection.ReceiveResult recResult)
        {
            switch (recResult)
            {
                case IppConnection.ReceiveResult.Ok: return IppPackageComposerStatus.Ok;
                case IppConnection.ReceiveResult.Timeout: return IppPackageComposerStatus.Timeout;
                case IppConnection.ReceiveResult.Connection_Closed: return IppPackageComposerStatus.ConnFail;
                default:
                    throw new Exception("GetTranslatedIppStatus - IppConnection.ReceiveResult not enumerated");
            }
        }
    }

    #endregion
}
