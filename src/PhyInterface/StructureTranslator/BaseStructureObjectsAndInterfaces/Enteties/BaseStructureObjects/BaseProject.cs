/*
 * Holds a project as a tree of StructureObject nodes together with its instruments, names and
 * position errors, and can rebuild, walk, export and persist that tree. AddObject and AddObjects
 * keep each object both in StructureObjects and in a raw list.
 * EurotestStructureProject.CreateStructureElementTree later clears StructureObjects and rebuilds
 * it from the raw list, placing each object by the index path in its IndexLevelsAndTypes; when
 * asked, it first creates named nodes from StructureObjectNames. ExportToXml,
 * EnumerateAllObjectsInProject, CreateUploadTree and ProjectMaximumDepth then recurse through
 * ChildList from the roots. Binary persistence uses BinaryFormatter with a custom GetObjectData
 * and a matching protected constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using static InterLayer.InterLayer;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
using System.Xml.Linq;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.Helpers;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects
{
    [Serializable]
    public class BaseStructureProject : ISerializable
    {
        /// <summary>
        /// Every object added so far, in insertion order; the tree rebuild does not clear it, so
        /// the rebuild can be run again from the same input.
        /// </summary>
        private List<StructureObject> _rawStructureObjects { get; set; }
        public List<StructureObject> StructureObjects { get; private set; }

        public List<StructureObjectName> StructureObjectNames { get; set; }
        public List<StructureInstrument> StructureInstruments { get; private set; }

        public List<PossitionErrors> PositionErrorList { get; private set; }

        public BaseStructureProject()
        {
            StructureObjects = new List<StructureObject>();
            StructureInstruments = new List<StructureInstrument>();
            StructureObjectNames = new List<StructureObjectName>();
            PositionErrorList = new List<PossitionErrors>();
            _rawStructureObjects = new List<StructureObject>();
        }

        /// <summary>
        /// Deserialization constructor paired with GetObjectData; it reads instruments,
        /// StructureObjects and the raw list by the same keys, while StructureObjectNames and
        /// PositionErrorList are not stored and come back as empty lists.
        /// </summary>
        protected BaseStructureProject(SerializationInfo info, StreamingContext context)
        {
            var version = (string) info.GetValue("Version", typeof (string));

            this.StructureInstruments = (List<StructureInstrument>) info.GetValue("Instruments",
                typeof (List<StructureInstrument>));
            this.StructureObjects = (List<StructureObject>) info.GetValue("StructureObjects",
                typeof (List<StructureObject>));
            this._rawStructureObjects = (List<StructureObject>)info.GetValue("_rawStructureObjects",
                                                                             typeof(List<StructureObject>));
            this.StructureObjectNames = new List<StructureObjectName>();
            this.PositionErrorList = new List<PossitionErrors>();
        }

        /// <summary>
        /// Adds to both lists, so the object is a root of the current tree and also part of the raw
        /// input for a later rebuild.
        /// </summary>
        public void AddObject(StructureObject obj)
        {
            StructureObjects.Add(obj);
            _rawStructureObjects.Add(obj);
        }

        public void AddObjects(IEnumerable<StructureObject> objects)
        {
            // Materializes the sequence once, so a lazy source is enumerated a single time and
            // both lists receive the same instances.
            var objectList = objects.ToList();
            StructureObjects.AddRange(objectList);
            _rawStructureObjects.AddRange(objectList);
        }

        public void AddInstrument(StructureInstrument instrument)
        {
            StructureInstruments.Add(instrument);
        }

        public StructureInstrument GetLastInstrument()
        {
            // Returns null for an empty instrument list instead of letting Last throw.
            if (StructureInstruments.Count == 0) return null;
            return StructureInstruments.Last();
        }

        /// <summary>
        /// Produces a Database root with a Header holding a fixed version string and a Data element
        /// filled from the tree.
        /// </summary>
        public XElement ExportToXml()
        {
            var root = new XElement("Database");
            var header = new XElement("Header");

            header.Add(new XElement("Version", "10.1.10.22340"));
            root.Add(header);

            var data = new XElement("Data");
            root.Add(data);

            ItterateChilds(data, StructureObjects);
            return root;
        }

        /// <summary>
        /// Writes each object and then its descendants depth-first, but every ToXml result goes
        /// straight into the same element, so the XML is flat and the hierarchy shows only in
        /// document order. Example: root A with child B gives A then B as sibling elements under
        /// Data.
        /// </summary>
        private void ItterateChilds(XElement elements, IEnumerable<StructureObject> objects)
        {
            foreach (var structureObject in objects)
            {
                elements.Add(structureObject.ToXml());
                if (structureObject.ChildList.Any())
                {
                    ItterateChilds(elements, structureObject.ChildList);
                }
            }
        }

        /// <summary>
        /// Hands out the raw list itself, so a caller's changes also change what the next rebuild
        /// uses.
        /// </summary>
        public List<StructureObject> GetRawStructureObjects()
        {
            return _rawStructureObjects;
        }

        /// <summary>
        /// Pre-order depth-first flattening: each node is followed by all of its descendants before
        /// its next sibling.
        /// </summary>
        public List<StructureObject> EnumerateAllObjectsInProject()
        {
            var returnValue = new List<StructureObject>();

            foreach (var so in StructureObjects)
            {
                returnValue.Add(so);
                if (so.ChildList.Any())
                    AddObjectRecursion(returnValue, so);
            }
            return returnValue;
        }

        /// <summary>
        /// Gives every node a path of LevelIndexAndType entries from its root down to itself; roots
        /// get a single Level 0 entry, and the helper extends the path for each child. Example: a
        /// root with IndexOfLevel 3 and its child with IndexOfLevel 7 get [(0,3)] and
        /// [(0,3),(1,7)].
        /// </summary>
        public void CreateUploadTree()
        {
            for (int i = 0; i < StructureObjects.Count; i++)
            {
                // Cleared first, so repeated calls replace the path instead of appending to the
                // previous one.
                StructureObjects[i].UploadIndexLevelsAndTypes.Clear();
                StructureObjects[i].UploadIndexLevelsAndTypes.Add(new LevelIndexAndType()
                    {
                        Level = 0,
                        LevelIndex = StructureObjects[i].IndexOfLevel
                    });

                if (StructureObjects[i].ChildList.Any())
                {
                    ItterateForUploadTree(StructureObjects[i]);
                }

            }
        }

        private void ItterateForUploadTree(StructureObject structureObject)
        {
            for (int i = 0; i < structureObject.ChildList.Count;i++ )
            {
                structureObject.ChildList[i].UploadIndexLevelsAndTypes.Clear();
                // Copies the parent's path, which is already final because a parent is always
                // handled before its children.
                structureObject.ChildList[i].UploadIndexLevelsAndTypes.AddRange(structureObject.UploadIndexLevelsAndTypes);
                // The new entry's Level is the parent's path length, which equals this child's
                // depth counted from 0.
                structureObject.ChildList[i].UploadIndexLevelsAndTypes.Add(new LevelIndexAndType()
                    {
                        Level = structureObject.UploadIndexLevelsAndTypes.Count,
                        LevelIndex = structureObject.ChildList[i].IndexOfLevel
                    });

                if (structureObject.ChildList[i].ChildList.Any())
                {
                    ItterateForUploadTree(structureObject.ChildList[i]);
                }
            }
        }
        
        private void AddObjectRecursion(List<StructureObject> list, StructureObject structureObject)
        {
            foreach (var so in structureObject.ChildList)
            {
                list.Add(so);
                if (so.ChildList.Any())
                    AddObjectRecursion(list, so);
            }
        }

        /// <summary>
        /// Returns true when any path from a root has more than limitDepth nodes, counting a root
        /// as depth 1. Example: with limitDepth 2, a root, child and grandchild reach depth 3 and
        /// give true; limitDepth 0 gives true as soon as there is any root.
        /// </summary>
        public bool ProjectMaximumDepth(int limitDepth)
        {
            foreach (var so in StructureObjects)
            {
                if (MaximumDepthRecursion(so, 1, limitDepth))
                {
                    return true;
                }
            }
            return false;
        }

        private bool MaximumDepthRecursion(StructureObject structureObject, int currentDepth, int limitDepth)
        {
            // The check runs on entry, so the recursion stops at the first node past the limit
            // instead of walking the rest of the subtree.
            if (currentDepth > limitDepth)
                return true;

            foreach (var so in structureObject.ChildList)
            {
                if (MaximumDepthRecursion(so, currentDepth + 1, limitDepth))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// FileMode.Create overwrites an existing file; a SerializationException is written to the
        /// console and rethrown, and the stream is closed in every case.
        /// </summary>
        public void SerializeToBinary(string fileTarget = @"D:\Temp\SerProject.bin")
        {
            FileStream fs = new FileStream(fileTarget,
                                          FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();

            try
            {
                formatter.Serialize(fs, this);
            }
            catch (SerializationException e)
            {
                Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// FileMode.Open requires the file to exist; the stream is closed whether or not reading
        /// succeeds, and a stream holding another type fails the cast with InvalidCastException.
        /// </summary>
        public static BaseStructureProject DeSerializeFromBinary(string fileTarget = @"D:\Temp\SerProject.bin")
        {
            FileStream fs =
                new FileStream(fileTarget,
                               FileMode.Open);

            BinaryFormatter formatter = new BinaryFormatter();

            BaseStructureProject returnValue;
            try
            {
                fs.Position = 0;

                returnValue = (BaseStructureProject)formatter.Deserialize(fs);
            }
            finally
            {
                fs.Close();
            }

            return returnValue;
        }

        /// <summary>
        /// Stores instruments, the tree and the raw list under the keys the protected constructor
        /// reads back; a key changed on only one side breaks loading.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("Version", "1");
            
            info.AddValue("Instruments", this.StructureInstruments);

            info.AddValue("StructureObjects", this.StructureObjects, typeof(List<StructureObject>));
            info.AddValue("_rawStructureObjects", this._rawStructureObjects, typeof(List<StructureObject>));
        }

        public bool SaveToXml(FileInfo fileInfo)
        {
            using (MemoryStream memStreamBuffer = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(List<StructureInstrument>));

                serializer.Serialize(memStreamBuffer, StructureInstruments);

                memStreamBuffer.Position = 0;

                using (XmlReader xmlReaderBuffer = XmlReader.Create(memStreamBuffer))
                {
                    XElement elementBuffer = XElement.Load(xmlReaderBuffer);
                }
            }

            return true;
        }
    }

    [Serializable]
    public class PatStructureProject : BaseStructureProject
    {
 
    }

    [Serializable]
    public class EurotestStructureProject : BaseStructureProject
    {
        private int mInstrumentLevels = 4;

        public EurotestStructureProject()
        {
        }
        /// <summary>
        /// Forwards to the base deserialization constructor, which BinaryFormatter needs to rebuild
        /// this type.
        /// </summary>
        protected EurotestStructureProject(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Hides the base method with new, so it is picked only through an EurotestStructureProject
        /// reference; it does the same as the base method.
        /// </summary>
        public new void AddObject(StructureObject obj)
        {
            base.AddObject(obj);
        }

        public new void AddObjects(IEnumerable<StructureObject> objects)
        {
            // Reuses the sequence when it already is an array, so a lazy source is enumerated only
            // once here.
            var ienumerable = objects as StructureObject[] ?? objects.ToArray();

            base.AddObjects(ienumerable);
        }

        /// <summary>
        /// Public entry to the rebuild; when connectNames is true, StructureObjectNames seeds named
        /// nodes before the raw objects are placed.
        /// </summary>
        public void CreateStructureElementTree(List<BaseObjectIdTranslator> translators,bool connectNames = false)
        {
            CreateStructureElementTreeLocal(translators, connectNames);
        }

        private void CreateStructureElementTreeLocal(List<BaseObjectIdTranslator> translators, bool connectNames)
        {
            // Snapshot of the raw input, taken before StructureObjects is cleared.
            var list = new List<StructureObject>();
            list.AddRange(GetRawStructureObjects());

            StructureObjects.Clear();
            // Names are placed first and shallowest first, so the later object pass finds their
            // nodes and merges into them instead of creating new ones; names with an empty path
            // are skipped.
            if (connectNames && StructureObjectNames.Any())
            {
                foreach (var structureObjectName in StructureObjectNames.OrderBy(x => x.IndexLevelsAndTypes.Count))
                {
                    if (structureObjectName.IndexLevelsAndTypes.Any())
                    {
                        RecursevlyAddObjectNames(0, structureObjectName, null,translators);
                    }
                }
            }

            // Ordering by path length places shallower objects first, so a deeper object's
            // intermediate lookup finds the shallower object already inserted instead of creating
            // a placeholder that would then absorb that object's measurements; OrderBy is stable,
            // so objects of equal depth keep their raw order.
            foreach (var structureObject in list.OrderBy(x => x.IndexLevelsAndTypes.Count))
            {
                RecursevlyAddObject(0, structureObject, null,translators);
            }
        }

        /// <summary>
        /// Recursevlyies the add object.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="structureObjectToBeAddedToTheTree">The structure object to be added to the tree.</param>
        /// <param name="parrentStructureObject">The parrent structure object.</param>
        private void RecursevlyAddObject(int level, StructureObject structureObjectToBeAddedToTheTree, StructureObject parrentStructureObject, List<BaseObjectIdTranslator> translators)
        {
            // Walks the object's index path one level per call, finding or creating the node for
            // each level; at the last level the raw object itself becomes the node unless a
            // matching node is already in the tree.
            StructureObject myStructureObject = null;

            if (parrentStructureObject == null)
            {
                // At the root level the match is by Level and IndexOfLevel among the roots;
                // SingleOrDefault throws if two roots share both.
                myStructureObject = StructureObjects.SingleOrDefault(x => x.Level == level && x.IndexOfLevel == structureObjectToBeAddedToTheTree.IndexLevelsAndTypes[level].LevelIndex);
            }
            else
            {
                // Intermediate levels look for an existing child with the path's index; at the
                // last level the object being placed stands for itself, so no placeholder is made
                // there.
                if (level < structureObjectToBeAddedToTheTree.IndexLevelsAndTypes.Count-1)
                {
                    myStructureObject = parrentStructureObject.ChildList.SingleOrDefault(x => x.Level == level && x.IndexOfLevel == structureObjectToBeAddedToTheTree.IndexLevelsAndTypes[level].LevelIndex);
                }
                else {
                    myStructureObject = structureObjectToBeAddedToTheTree;
                }
            }

            if (myStructureObject == null)
            {
                // Placeholder node with a generated id, filled in by AssignObject from the path
                // entry at this level.
                myStructureObject = new StructureObject(RandomGenerator.Generate(16, false));

                AssignObject(myStructureObject, structureObjectToBeAddedToTheTree, level, translators);
                
                if (parrentStructureObject == null)
                {
                    StructureObjects.Add(myStructureObject);                                             
                }
                else {
                    myStructureObject.Parrent = parrentStructureObject;
                    parrentStructureObject.ChildList.Add(myStructureObject);
                }
            }


            // Example: a path of indices 2 then 5 finds or creates root 2 at level 0; at level 1
            // it attaches the object itself under root 2, or, if root 2 already has a child 5,
            // merges the object's MeasurementObjects into that child.
            if (level < structureObjectToBeAddedToTheTree.IndexLevelsAndTypes.Count-1)
            {
                RecursevlyAddObject(level+1, structureObjectToBeAddedToTheTree, myStructureObject,translators);
            }
            else {
                // Only a node without a BaseObject gets its position, GUID, level and base object
                // id assigned; this can rewrite those fields on the raw object itself.
                if (myStructureObject.BaseObject == null)
                {                    
                    AssignObject(myStructureObject, structureObjectToBeAddedToTheTree, level ,translators);
                }

                if (parrentStructureObject == null)
                {
                    // For a one-level path the object never enters the tree: its measurements go
                    // to the root with its index, which exists by now, so Single finds exactly
                    // that root.
                    StructureObjects.Single(x => x.Level == level && x.IndexOfLevel == structureObjectToBeAddedToTheTree.IndexLevelsAndTypes[level].LevelIndex).MeasurementObjects.AddRange(structureObjectToBeAddedToTheTree.MeasurementObjects);
                }
                else
                {
                    // Looked up again because at the last level myStructureObject is the raw
                    // object, not the tree node.
                    var parentElement =
                        parrentStructureObject.ChildList.SingleOrDefault(x => x.Level == level && x.IndexOfLevel == structureObjectToBeAddedToTheTree.IndexLevelsAndTypes[level].LevelIndex);

                    if (parentElement == null)
                    {
                        myStructureObject.Parrent = parrentStructureObject;
                        parrentStructureObject.ChildList.Add(myStructureObject);
                    }
                    else {
                        parentElement.MeasurementObjects.AddRange(myStructureObject.MeasurementObjects);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a node from the path entry at the given level; it needs at least one instrument,
        /// otherwise indexing StructureInstruments throws. A translator whose InstrumentObjectId
        /// equals this level's LevelType sets the base object id, and with no match the id is left
        /// unset.
        /// </summary>
        private void AssignObject(StructureObject newObject, StructureObject structureObject , int level , List<BaseObjectIdTranslator> translators)
        {
            newObject.Possition = structureObject.IndexLevelsAndTypes[level].LevelIndex;
            newObject.GuIds.OriginalGuId = StructureInstruments[0].GetSerAndStGuid();

                foreach (var levelIndexAndType in structureObject.IndexLevelsAndTypes.Where(x => x.Level <= level).OrderBy(x => x.Level))
                {
                    // OriginalGuId is the first instrument's value followed by every path index up
                    // to this level as three digits; example: indices 2 and 15 append 002015, and
                    // an index of 1000 or more adds more than three digits.
                    newObject.GuIds.OriginalGuId += levelIndexAndType.LevelIndex.ToString("D3");
                }
            

            newObject.SetIndexOfLevel(structureObject.IndexLevelsAndTypes[level].LevelIndex);
            newObject.SetLevel(level);


            if (translators.Any())
            {

                // SingleOrDefault throws if two translators share the same InstrumentObjectId.
                var translator = translators.SingleOrDefault(x => x.InstrumentObjectId == structureObject.IndexLevelsAndTypes[level].LevelType);
                if (translator != null)
                {
                    newObject.SetBaseObjectId(translator.TranslatedObjectId);
                }
            }
        }

        /// <summary>
        /// Same walk as RecursevlyAddObject over a name's path, but every level, the last included,
        /// gets a tree node, and a node that already exists keeps its id, GUID and base object.
        /// </summary>
        private void RecursevlyAddObjectNames(int level, StructureObjectName structureObjectName, StructureObject parrentStructureObject, List<BaseObjectIdTranslator> translators)
        {
            StructureObject myStructureObject = null;

            if (parrentStructureObject == null)
            {
                myStructureObject = StructureObjects.SingleOrDefault(x => x.Level == level && x.IndexOfLevel == structureObjectName.IndexLevelsAndTypes[level].LevelIndex);
            }
            else
            {
                myStructureObject = parrentStructureObject.ChildList.SingleOrDefault(x => x.Level == level && x.IndexOfLevel == structureObjectName.IndexLevelsAndTypes[level].LevelIndex);
            }

            if (myStructureObject == null)
            {
                myStructureObject = new StructureObject(RandomGenerator.Generate(16, false)) { Possition = structureObjectName.IndexLevelsAndTypes[level].LevelIndex };

                if (parrentStructureObject == null)
                {
                    // A root's GUID is the first instrument's value plus this index, and deeper
                    // nodes extend their parent's GUID, giving the same path-based GUID that
                    // AssignObject builds.
                    myStructureObject.GuIds.OriginalGuId = StructureInstruments[0].GetSerAndStGuid() + structureObjectName.IndexLevelsAndTypes[level].LevelIndex.ToString("D3");
                }
                else
                {
                    myStructureObject.GuIds.OriginalGuId = parrentStructureObject.GuIds.OriginalGuId + structureObjectName.IndexLevelsAndTypes[level].LevelIndex.ToString("D3");
                }



                myStructureObject.SetIndexOfLevel(structureObjectName.IndexLevelsAndTypes[level].LevelIndex);
                myStructureObject.SetLevel(level);

                if (translators.Any())
                {

                    // Intermediate levels translate by the path entry's LevelType and the last
                    // level by the name's own Type; a translator with InstrumentObjectId -1 is the
                    // fallback, and with neither the rebuild stops with an exception naming the
                    // Type.
                    var translator = translators.SingleOrDefault(x => level < structureObjectName.IndexLevelsAndTypes.Count - 1
                        ? x.InstrumentObjectId == structureObjectName.IndexLevelsAndTypes[level].LevelType
                        : x.InstrumentObjectId == structureObjectName.Type);
                    if (translator != null)
                    {
                        myStructureObject.SetBaseObjectId(translator.TranslatedObjectId);
                    }
                    else
                    {
                        var translatorNot = translators.SingleOrDefault(x => x.InstrumentObjectId == -1);
                        if (translatorNot != null)
                        {
                            myStructureObject.SetBaseObjectId(translatorNot.TranslatedObjectId);
                        }
                        else {
                            throw new Exception(string.Format("BaseObject With TypeId: {0} not found in translators", structureObjectName.Type));
                        }
                    }
                }


                if (parrentStructureObject == null)
                {
                    StructureObjects.Add(myStructureObject);
                }
                else
                {
                    myStructureObject.Parrent = parrentStructureObject;
                    parrentStructureObject.ChildList.Add(myStructureObject);
                }
            }


            if (level < structureObjectName.IndexLevelsAndTypes.Count - 1)
            {
                RecursevlyAddObjectNames(level + 1, structureObjectName, myStructureObject,translators);
            }
            else
            {
                // At the last level a non-empty OriginalId replaces the built GUID, even on a node
                // that already existed.
                if (!string.IsNullOrEmpty(structureObjectName.OriginalId))
                {
                    myStructureObject.GuIds.OriginalGuId = structureObjectName.OriginalId;
                }

                // When the base object has a naming parameter, the name becomes a value of the one
                // parameter wrapper with the same Id; Single throws if there is none or more than
                // one.
                if (myStructureObject.BaseObject != null && myStructureObject.BaseObject.ObjectNamingParameter != null)
                {
                    var param = myStructureObject.BaseObject.ObjectNamingParameter;
                    myStructureObject.ParameterStructureObjects.Single(x=>x.BaseObject.Id == param.Id).addValue(new DataValue(structureObjectName.Name,false));
                }
            }
        }       
    }

    /// <summary>
    /// Record of a translation error at a position, optionally carrying the exception and a
    /// message.
    /// </summary>
    [Serializable]
    public class PossitionErrors
    {
        public int Possition { set; get; }
        public TranslateErrors Errors { set; get; }
        public Exception InternalException { set; get; }
        public string ExceptionText { set; get; }

        public PossitionErrors()
        {
        }

        public PossitionErrors(int position, TranslateErrors error)
        {
            Possition = position;
            Errors = error;
        }

        public PossitionErrors(int position, TranslateErrors error, Exception ex, string text = "")
        {
            Possition = position;
            Errors = error;
            InternalException = ex;
            ExceptionText = text;
        }

        /// <summary>
        /// A two-argument call resolves to the two-parameter constructor, so this one runs only
        /// when text is passed; it sets InternalException to null.
        /// </summary>
        public PossitionErrors(int position, TranslateErrors error, string text = "")
        {
            Possition = position;
            Errors = error;
            InternalException = null;
            ExceptionText = text;
        }
    }
}
