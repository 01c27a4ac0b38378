/*
 * Turns a list of library transition trees into a BaseStructureProject for the structure upload,
 * and maps download callback events and download/upload errors to English resource texts.
 * PrepareProjectToUploadStructure wraps each top-level library in a LibType numbered in steps of
 * 10. It fills each one through the recursive CreateStructureObject, which numbers every nested
 * library depth first from a shared counter. Translate and the two ToFormatedString overloads are
 * plain switches over the enums. For callback events, Translate falls back to an unknown-event
 * text, while ToFormatedString falls back to an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using Manager.Database.StructureHelper;
using Manager.ResourceDealer;
namespace Manager . Main . ApplicationStructureTranslator
{
    //<summary>
    //This Class prepare the stuff needed for the calls to the structure translator of the SafetyLib
    //</summary>
    public static class StructureTranslatorHelper
    {
        /// <summary>
        /// Each list entry becomes one folder of the project, in list order. With excludingRoot, an
        /// entry whose library id is 0 is not wrapped: its child libraries go straight into the
        /// project, numbered upward from INIT_VALUE_INT, and the step counter is not advanced.
        /// </summary>
        public static BaseStructureProject PrepareProjectToUploadStructure(List<TransitionTreeObject> list, bool excludingRoot)
        {
            // Top-level ids: the first wrapped library gets 10, the next 20 and so on.
            int index = 10; //we start with 10
            BaseStructureProject project = new BaseStructureProject();
            foreach (TransitionTreeObject transitionTree in list)
            {
                if (excludingRoot)
                {
                    // Only an entry whose library id is 0 counts as the root; with excludingRoot
                    // false, it is wrapped like any other entry.
                    if (transitionTree.GetUserLibs().Id == 0) //the project lib 
                    {
                        //the root needs to be a folder otherwise the excluding is not working
                        project.AddStructureFolder(CreateStructureObject(transitionTree, GeneralHelperMethods.INIT_VALUE_INT));
                        continue; //we continue
                    }
                }
                LibType standaloneLibToInsertObjectsIn = new LibType(transitionTree.GetUserLibs().Path);
                standaloneLibToInsertObjectsIn.ContainsProject = transitionTree.GetUserLibs().ContaintsPrj; //here we set the containsProject var , so that it is clear that the structure automatic project will be replaced by this lib !
                standaloneLibToInsertObjectsIn.Id = index;
                // The counter is raised before the children are built, so they are numbered from
                // the next step: the library with Id 10 gets descendants 21, 22 and so on.
                index += 10; //we add 10
                // PlMemberId keeps the library's own id, separate from the numbering Id.
                standaloneLibToInsertObjectsIn.PlMemberId = transitionTree.GetUserLibs().Id;
                standaloneLibToInsertObjectsIn.Children.AddRange(CreateStructureObject(transitionTree, index));
                project.AddStructureFolder(standaloneLibToInsertObjectsIn);
            }
            return project;
        }

        /// <summary>
        /// Copies the start id so the ref overload can advance it without changing the caller's
        /// value.
        /// </summary>
        private static IEnumerable<StructureObject> CreateStructureObject(TransitionTreeObject root, int parentId)
        {
            int id = parentId;
            return CreateStructureObject(root, ref id);
        }

        /// <summary>
        /// Walks the tree depth first: each library takes the next id before its children. Starting
        /// from 20, a child A with its own child A1, then a child B, are numbered A=21, A1=22,
        /// B=23. The recursion ends where GetAllTransitionTreeObjects yields nothing.
        /// </summary>
        private static List<StructureObject> CreateStructureObject(TransitionTreeObject root, ref int id)
        {
            List<StructureObject> list = new List<StructureObject>();
            LibType parent = null;
            foreach (TransitionTreeObject value in root.GetAllTransitionTreeObjects())
            {
                // ContainsProject and PlMemberId are copied from each child's library, as for the
                // top level.
                parent = new LibType(value.GetUserLibs().Path);
                parent.ContainsProject = value.GetUserLibs().ContaintsPrj;
                parent.PlMemberId = value.GetUserLibs().Id;
                parent.Id = ++id;
                parent.Children.AddRange(CreateStructureObject(value, ref id));
                list.Add(parent);
            }
            return list;
        }

        /// <summary>
        /// Any event value without its own case maps to UnknownCallBackEventText.
        /// </summary>
        public static string Translate(this PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.CallBackDownloadEvents eventName)
        {
            switch (eventName)
            {
                case CallBackDownloadEvents.LibIsInUse:
                    return Manager.ResourceDealer.EnglishResource.LibIsInUseText;
                case CallBackDownloadEvents.LibNeedsReplacement:
                    return Manager.ResourceDealer.EnglishResource.LibNeedsReplacementText;
                case CallBackDownloadEvents.ProjectFileDownloaded:
                    return Manager.ResourceDealer.EnglishResource.ProjectFileDownloadedText;
                case CallBackDownloadEvents.ProjectIsInUse:
                    return Manager.ResourceDealer.EnglishResource.ProjectIsInUseText;
                case CallBackDownloadEvents.StructureDownloaded:
                    return Manager.ResourceDealer.EnglishResource.LibIsStrucutteDownloadedtext;
                case CallBackDownloadEvents.LibFileDownloaded:
                    return Manager.ResourceDealer.EnglishResource.LibFileDownloadedText;
                case CallBackDownloadEvents.LibFileExists:
                    return Manager.ResourceDealer.EnglishResource.LibFileExistsText;
                case CallBackDownloadEvents.ProjectExists:
                    return Manager.ResourceDealer.EnglishResource.ProjectExistsText;
                case CallBackDownloadEvents.DownloadFinished:
                    return Manager.ResourceDealer.EnglishResource.DownloadFinishedText;
                default:
                    return Manager.ResourceDealer.EnglishResource.UnknownCallBackEventText;
            }
        }
    }

    public static class TranslatorExtensions
    {
        /// <summary>
        /// Returns one resource text per error; NoError also gets a text, and any value without a
        /// case gets the generic error text.
        /// </summary>
        public static string ToFormatedString(this PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors errors)
        {
            string errorString = "";
            switch (errors)
            {
                case GeneralDownloadUploadErrors.NoError:
                    errorString = Manager.ResourceDealer.EnglishResource.NoErrorInformationText;
                    break;
                case GeneralDownloadUploadErrors.PlFileExistsAndDownloadFailed:
                    // This error joins two texts with a line break: the replace failure and the
                    // note that the process cannot continue.
                    errorString = string.Concat(Manager.ResourceDealer.EnglishResource.PlFileExistsAndReplaceFailed, Environment.NewLine,
                                                             Manager.ResourceDealer.EnglishResource.ErrorCanNotContinue);
                    break;
                case GeneralDownloadUploadErrors.LibraryDownloadFailedError:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorLibraryDownloadedFailed;
                    break;
                case GeneralDownloadUploadErrors.PlFileIsInUse:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorPlFileIsInUse;
                    break;
                case GeneralDownloadUploadErrors.ProjectIsInUse:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorProjectIsInUse;
                    break;
                case GeneralDownloadUploadErrors.LibIsInUse:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorLibIsInUse;
                    break;
                case GeneralDownloadUploadErrors.StructureDownloadError:
                    errorString = Manager.ResourceDealer.EnglishResource.StructureDownloadErrorText;
                    break;
                case GeneralDownloadUploadErrors.ReplaceFailedError:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorReplaceFailed;
                    break;
                case GeneralDownloadUploadErrors.ProjectDownloadFailedError:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorProjectDownloadFailed;
                    break;
                case GeneralDownloadUploadErrors.UploadFailedError:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorUploadFailed;
                    break;
                default:
                    errorString = Manager.ResourceDealer.EnglishResource.ErrorOccuredDefaultText;
                    break;
            }
            return errorString;
        }

        /// <summary>
        /// Gives the same texts as Translate for the listed events, but an event without a case
        /// yields an empty string rather than a fallback text.
        /// </summary>
        public static string ToFormatedString(this PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.CallBackDownloadEvents events)
        {
            new ResourceHelper(ResourceManager.Instance);

            string message = "";
            switch (events)
            {

                case CallBackDownloadEvents.LibFileDownloaded:
                    message = Manager.ResourceDealer.EnglishResource.LibFileDownloadedText;
                    break;
                case CallBackDownloadEvents.LibFileExists:
                    message = Manager.ResourceDealer.EnglishResource.LibFileExistsText;
                    break;
                case CallBackDownloadEvents.LibIsInUse:
                    message = Manager.ResourceDealer.EnglishResource.LibIsInUseText;
                    break;
                case CallBackDownloadEvents.LibNeedsReplacement:
                    message = Manager.ResourceDealer.EnglishResource.LibNeedsReplacementText;                       
                    break;
                case CallBackDownloadEvents.ProjectExists:
                    message = Manager.ResourceDealer.EnglishResource.ProjectExistsText;
                    break;
                case CallBackDownloadEvents.ProjectFileDownloaded:
                    message = Manager.ResourceDealer.EnglishResource.ProjectFileDownloadedText;
                    break;
                case CallBackDownloadEvents.ProjectIsInUse:
                    message = Manager.ResourceDealer.EnglishResource.ProjectIsInUseText;
                    break;
                case CallBackDownloadEvents.StructureDownloaded:
                    message = Manager.ResourceDealer.EnglishResource.LibIsStrucutteDownloadedtext;
                    break;
                case CallBackDownloadEvents.DownloadFinished:
                    message = Manager.ResourceDealer.EnglishResource.DownloadFinishedText;
                    break;
                default:
                    message = string.Empty;
                    break;
            }
            return message;
        }
    }

}
