/*
 * Converts an instrument download into a base structure project. It finds the instrument family
 * whose variations list the downloaded instrument name, loads that family's object-id translation
 * table, and maps each non-unit downloaded object to a new structure object carrying a base object
 * id. When an object type maps to several ids, the candidates are narrowed by region; if that does
 * not leave exactly one, an indexed error is recorded and the object is dropped. A second pass
 * links children to parents, and only objects without a parent become project roots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using InterLayer.BaseClasses;
using InterLayer.DBParameters.DataSets.DataBaseBase;

namespace PhyInterface.StructureTranslator.Instruments.MI3105
{
    public class ObsoleteEurotestAtXaProjectCreatorRepository : IObsoleteSoftwareProjectTranslator
    {
        private readonly IObjectIdTranslatorRepository _idTranslatorRepository;
        /// <summary>
        /// Passed to the id translator repository together with the family's translation XML name
        /// when the table is loaded.
        /// </summary>
        private readonly Assembly _assembly = Assembly.GetExecutingAssembly();

        public ObsoleteEurotestAtXaProjectCreatorRepository(IObjectIdTranslatorRepository idTranslatorRepository)
        {
            _idTranslatorRepository = idTranslatorRepository;
        }

        /// <summary>
        /// Translate Instrument downloaded Structure to "Base" structure
        /// </summary>
        /// <param name="downloadedData">instrument download data (XML->DeserializedEuroLinkMiClassInfo)</param>
        /// <param name="supportedInstruments">Overall supported instrument dictionary</param>
        /// <returns> translated instrument structure </returns>     
        public BaseStructureProject TranslateInstrumentStructure(EuroLinkRawData downloadedData, Dictionary<PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.InstrumentFamilies, InstrumentSupportInfo> supportedInstruments)
        {
            BaseStructureProject projectToAdd = new BaseStructureProject();
            projectToAdd.StructureInstruments.Add(downloadedData.StructureInstrument);

            // SingleOrDefault throws InvalidOperationException if more than one family lists the
            // same instrument name.
            KeyValuePair<PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.InstrumentFamilies, InstrumentSupportInfo> instrcumentFamily = supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(downloadedData.StructureInstrument.MiName));
            //get translator list
            List<BaseObjectIdTranslator> objectIdTranslateTable = _idTranslatorRepository.GetData(_assembly,instrcumentFamily.Value.InstrumentBaseObjectTranslationXml);
            //structure list
            List<StructureObject> translatedList = new List<StructureObject>();
            //filter out units
            List<EuroLinkObjects> objects2Translate = downloadedData.ObjectList.Where(x => x.ObjectType != (int)Mi3152Components.Unit).ToList();
            //Index
            int objectIndex = -1;
            foreach (EuroLinkObjects euroLinkObjects in objects2Translate)
            {
                // The index counts every object in the unit-filtered list, including objects
                // dropped later, so the third non-unit object is reported as index 2.
                objectIndex++;
                // Each object gets a fresh GUID id. TemporaryInternalId keeps the instrument's own
                // Id, which the second pass uses to resolve ParrentId links. Possition is the key
                // for sorting siblings.
                StructureObject targetObject = new StructureObject(Guid.NewGuid().ToString()) { TemporaryInternalId = euroLinkObjects.Id, Name = euroLinkObjects.Name, Possition = euroLinkObjects.ParrentInPossitionId };
                //get the possible translate object id list
                List<BaseObjectIdTranslator> translationList = objectIdTranslateTable.Where(x => x.InstrumentObjectId == euroLinkObjects.ObjectType).ToList();
                //check if has instrument mapping
                if (!translationList.Any())
                {
                    // An object type with no mapping aborts the whole translation, so no partial
                    // project is returned.
                    throw new Exception("Translating object missing <MI3101/MI3105>");
                }
                // A single mapping is used directly, without any region check.
                if (translationList.Count == 1)
                {
                    targetObject.SetBaseObjectId(translationList[0].TranslatedObjectId);
                }
                else
                {
                    //filter out master region
                    List<BaseObjectIdTranslator> regionFiltered = translationList.Where(x => x.RegionSettings.MasterRegion == downloadedData.StructureInstrument.InstrumentRegion.Id).Where(x => (x.RegionSettings.ChildRegionMask & downloadedData.StructureInstrument.InstrumentRegion.ChildRegions.MaskValue) == downloadedData.StructureInstrument.InstrumentRegion.ChildRegions.MaskValue).ToList();
                    //if instrument list with the right master region try to filter with region  mask
                    if (regionFiltered.Count != 1)
                    {

                        // Reached when the region filter keeps zero or several entries. An entry
                        // survives only if its master region equals the instrument region id and
                        // its child mask contains every bit of the instrument's child-region mask.
                        // For example, entry mask 0110 passes for instrument mask 0010, but entry
                        // mask 0100 fails for instrument mask 0110.
                        const string _note =
                            "Object with ObjectType:{0} and region mask:{1}:{2} translating Error!";
                        projectToAdd.PositionErrorList.Add(new PossitionErrors(objectIndex, TranslateErrors.ObjectTranslatingError,string.Format(_note, euroLinkObjects.ObjectType, ((RawDataSetsBaseObject)downloadedData.StructureInstrument.InstrumentRegion).Id, downloadedData.StructureInstrument.InstrumentRegion.ChildRegions.MaskValue)));
                        // Skipping the add keeps the object out of translatedList, so the second
                        // pass cannot find it.
                        continue;
                    }
                    else
                    {
                        targetObject.SetBaseObjectId(regionFiltered[0].TranslatedObjectId); 
                    }

                }
                translatedList.Add(targetObject);
            }
            foreach (EuroLinkObjects euroData in objects2Translate)
            {
                // Objects dropped in the first pass are absent here and are skipped.
                StructureObject childObject=translatedList.SingleOrDefault(x => x.TemporaryInternalId == euroData.Id);
                if (childObject == null)
                {
                    continue;
                }
                // A ParrentId below 1 means the object has no parent, so it remains a root.
                if (euroData.ParrentId >= 1)
                {
                    // BuildUp objects are always attached to the object whose instrument Id is 1,
                    // whatever their own ParrentId says.
                    StructureObject parrent = childObject.BaseObject.Id != (int) Dsr.BuildUp ? translatedList.SingleOrDefault(x => x.TemporaryInternalId == euroData.ParrentId) : translatedList.SingleOrDefault(x => x.TemporaryInternalId == 1);
                    if (parrent == null)
                    {
                        // If the parent was dropped or not found, the child keeps a null Parrent
                        // and is therefore returned as a root.
                        continue;
                    }
                    childObject.Parrent = parrent;
                    parrent.ChildList.Add(childObject);
                    //sort by possition atribute
                    parrent.ChildList.Sort(
                        new FunctionalComparer<StructureObject>(
                            (o, o1) => o.Possition.CompareTo(o1.Possition)
                                  ));

                }
            }
            // Only roots are added here; descendants are reachable through each root's ChildList.
            projectToAdd.StructureObjects.AddRange(translatedList.Where(x=>x.Parrent==null).ToList());
            return projectToAdd;


        }
        /// <summary>
        /// Wraps a comparison delegate as an IComparer so that List.Sort can take a lambda; Create
        /// is a static shortcut for the constructor.
        /// </summary>
        public class FunctionalComparer<T> : IComparer<T>
        {
            private Func<T, T, int> comparer;
            public FunctionalComparer(Func<T, T, int> comparer)
            {
                this.comparer = comparer;
            }

            public static IComparer<T> Create(Func<T, T, int> comparer)
            {
                return new FunctionalComparer<T>(comparer);
            }

            public int Compare(T x, T y)
            {
                return comparer(x, y);
            }
        }


    }
}
