/*
 * Converts the tree nodes chosen for upload into a BaseStructureProject, and maps upload/download
 * error codes and progress events to display text. PrepareProjectToUploadStructure takes each
 * chosen TransitionTreeObject and passes either the node or its children to
 * CreateStructureObjects. That method recurses depth-first, copying ids and name into new
 * StructureObjects and linking each one to its parent object. The TranslatorExtensions methods are
 * plain lookups over enum values, with a generic message or an empty string as the fallback.
 */
using System.Collections.Generic;
using System.Text;
using Manager.Database.StructureHelper;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using ResourceDealer.Properties;

namespace Manager.Main.ApplicationStructureTranslator
{
    /// <summary>
    /// Builds the project the structure translator uploads from the structure objects chosen in the tree.
    /// </summary>
    public static class StructureTranslatorHelper
    {
        /// <summary>
        /// Every tree object becomes a structure object of the same object type, name and original id,
        /// numbered from 1 among its siblings; with excludingRoot the given objects themselves are not sent,
        /// only what hangs under them.
        /// </summary>
        public static BaseStructureProject PrepareProjectToUploadStructure(List<TransitionTreeObject> list, bool excludingRoot)
        {
            // Objects from every selected root go into this one project, through one AddObjects
            // call per root.
            var project = new BaseStructureProject();
            foreach (TransitionTreeObject transitionTree in list)
            {
                // With excludingRoot, each root's children become the level-0 objects and the root
                // is dropped. Without it, the root is wrapped in a one-item list so that it
                // becomes the level-0 object. Numbering restarts for each root because each root
                // gets its own call: two roots sent without excludingRoot both get index 1.
                if (excludingRoot)
                {
                    project.AddObjects(CreateStructureObjects(transitionTree.Children, null));
                }
                else
                {
                    project.AddObjects(CreateStructureObjects(new List<TransitionTreeObject> { transitionTree }, null));
                }
            }

            return project;
        }

        /// <summary>
        /// Depth-first builder that returns the objects for one sibling list. Each node gets an
        /// index counting from 1 in enumeration order and a level one deeper than the parent (0
        /// when parent is null). It also gets a back-reference to parent and a ChildList filled by
        /// recursing into its own Children. Example: root A with children B and C gives A level 0
        /// index 1, B level 1 index 1, C level 1 index 2. An empty list returns an empty list,
        /// which ends the recursion.
        /// </summary>
        private static List<StructureObject> CreateStructureObjects(IEnumerable<TransitionTreeObject> list, StructureObject parent)
        {
            var structureObjects = new List<StructureObject>();
            int index = 1;
            foreach (TransitionTreeObject value in list)
            {
                var structureObject = new StructureObject(value.ObjectData.Id);
                structureObject.SetBaseObjectId(value.ObjectData.ObjectID);
                structureObject.Name = value.ObjectData.Name;
                structureObject.GuIds.OriginalGuId = value.ObjectData.OriginalId;
                // index++ hands out 1, 2, 3 and so on to siblings in the order the list yields
                // them.
                structureObject.SetIndexOfLevel(index++);
                // The level comes from the parent object already built, so each depth is the
                // parent's plus one.
                structureObject.SetLevel(parent == null ? 0 : parent.Level + 1);
                structureObject.Parrent = parent;
                // The recursive call receives this object as parent, so the children have Level
                // and Parrent set before they are attached here.
                structureObject.ChildList.AddRange(CreateStructureObjects(value.Children, structureObject));
                structureObjects.Add(structureObject);
            }

            return structureObjects;
        }
    }

    public static class TranslatorExtensions
    {
        /// <summary>
        /// The message shown for an upload or download error.
        /// </summary>
        public static string ToFormatedString(this GeneralDownloadUploadErrors errors)
        {
            // Several codes share one message: no answer, not ready and a closed serial port all
            // read as unable to connect. CRC and communication errors share one text, and three
            // unsupported-operation codes share another. NoError yields an empty string, and any
            // value not listed falls to the generic error message.
            switch (errors)
            {
                case GeneralDownloadUploadErrors.NoError:
                    return string.Empty;
                case GeneralDownloadUploadErrors.InstrumentNotSupported:
                    return Messages.NotSupportedInstrument;
                case GeneralDownloadUploadErrors.InstrumentNoAnswer:
                case GeneralDownloadUploadErrors.InstrumentNotReady:
                case GeneralDownloadUploadErrors.SerialPortIsNotOpen:
                    return Messages.NotAbleToConnect;
                case GeneralDownloadUploadErrors.FirmwareNotCompatible:
                    return Messages.OldFirmware;
                case GeneralDownloadUploadErrors.DownloadingCrcError:
                case GeneralDownloadUploadErrors.CommunicationError:
                    return Messages.ErrorDuringCommunicationOccured;
                case GeneralDownloadUploadErrors.MethodNotSupported:
                case GeneralDownloadUploadErrors.UploadLevelsNotSupported:
                case GeneralDownloadUploadErrors.UploadStructureNotSupported:
                    return Messages.NotAllowedOperationForInstrument;
                default:
                    return Messages.ErrorOccured;
            }
        }

        /// <summary>
        /// The name of the stage a progress count belongs to.
        /// </summary>
        public static string ToFormatedString(this CallBackDownloadEvents events)
        {
            // Measurement and timestamp downloads both report as reading measurements. Any event
            // not listed returns an empty string.
            switch (events)
            {
                case CallBackDownloadEvents.MeasurementsDownload:
                case CallBackDownloadEvents.TimestampDownload:
                    return Resources.ReadingMeasurements;
                case CallBackDownloadEvents.EraseMemory:
                    return Messages.ClearMemory;
                case CallBackDownloadEvents.UploadSchema:
                case CallBackDownloadEvents.EXCLUSIVE_SendLongJobAtTheInstrument:
                    return Resources.UploadData;
                case CallBackDownloadEvents.EXCLUSIVE_ReceiveLongJobAtTheInstrumentPreDownload:
                    return Resources.DownloadData;
                case CallBackDownloadEvents.ProgressStepExecutedOnlyProgress:
                    return Resources.Progress;
                default:
                    return string.Empty;
            }
        }
    }
}

namespace Manager.Database.StructureHelper
{
    /// <summary>
    /// A node of the project tree with the nodes under it, as chosen for upload.
    /// </summary>
    public class TransitionTreeObject
    {
        public Manager.Database.Interfaces.ITreeViewData ObjectData { get; set; }
        public List<TransitionTreeObject> Children { get; set; }

        /// <summary>
        /// Children starts as an empty list, so a leaf node can go straight into the recursive
        /// builder and simply adds no children.
        /// </summary>
        public TransitionTreeObject()
        {
            Children = new List<TransitionTreeObject>();
        }
    }
}
