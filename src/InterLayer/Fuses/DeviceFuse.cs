/*
 * Defines fuse data in three parts. FuseType describes one fuse standard with a file name, a bit
 * mask, a value kind and a unit. FuseTypes is the list of standards and exposes their combined
 * mask. Fuses holds the fuses of one FuseType. Each list loads from XML or SQLite and serialises
 * back to XML with an MD5 checksum placed in its header, and its SaveList writes only when
 * IsSavable reports no errors. A Fuses list relies on its FuseType for the SQL filter Id, the
 * output file name and the tree root caption. ToFormated turns a FuseValueType into a display
 * label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;

using SmartHelpers;
using SqlLitePhyInterface;
using static InterLayer.InterLayer;

namespace InterLayer.Fuses
{
    /// <summary>
    /// Fuses of a single FuseType. That type is fixed at construction and can only be set inside
    /// the class.
    /// </summary>
    [Serializable]
    public class Fuses : DataSetsBaseList<Fuse, Fuses>
    {
        #region Constants

        public const string rootXmlElement = "Fuses";
        public const string c_rootFuseHolderList = "FuseObjects";

        #endregion

        #region SchemeProperties

        public FuseType FuseType { get; private set; }
        public String FamilyName { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Always throws, so a usable list must be created through the constructor that takes a
        /// FuseType.
        /// </summary>
        public Fuses()
        {
            throw new Exception("Only for /Generics empty constructor!/");
        }

        public Fuses(FuseType fuseType)
        {
            FuseType = fuseType;
        }
        #endregion
        public override void LoadFromXml(XElement element)
        {
            // Clearing first makes a reload replace the current fuses instead of adding to them.
            Clear();
            LoadHeaderAndGroupDataFromXml(element);
            foreach (var xFuse in element.Element(rootXmlElement).Elements("Fuse"))
            {
                // Count is passed as each fuse's position, so fuses are numbered 0, 1, 2 and so on
                // in XML order.
                Add(Fuse.FromXml(xFuse, Count));
            }
        }

        public override void LoadFromSqLite(string path)
        {
            bool encoded = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encoded);
            // Only rows whose FuseStandardId equals this list's FuseType.Id are read. The table
            // name is the same constant used as the XML element name.
            var dbResult = sqLite.GetDataTable(string.Format("SELECT * FROM {0} WHERE FuseStandardId={1}", rootXmlElement, FuseType.Id));

            // Positions start at 0 as in LoadFromXml. This method does not clear the list, so the
            // rows are appended to any fuses already held.
            var index = 0;
            foreach (DataRow row in dbResult.Rows)
            {
                var fuse = Fuse.FromDataRow(row, index++);
                Add(fuse);
            }
        }

        public override XElement ToXml()
        {
            var xRoot = CreateBaseXmlNode(ObjectHeaderDataValues, c_rootFuseHolderList);
            var xFuses = new XElement(rootXmlElement);
            xRoot.Add(xFuses);
            // Output is sorted by DisconnectionTime and then RatedCurrent, so file order does not
            // depend on list order. For example, two fuses with the same time are written in
            // ascending rated current.
            foreach (var fuse in this.OrderBy(x => x.DisconnectionTime).ThenBy(x => x.RatedCurrent))
                xFuses.Add(fuse.ToXML());
            //calculate the MD5 sum
            UpdateMd5ChechSumInXmlHeader(xRoot, Md5Calculations.CalculateHash(xRoot));
            return xRoot;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            // The root node is tagged with a placeholder Fuse with Id -1, named after the fuse
            // type.
            var rootElement = new Fuse(-1, FuseType.Name);
            var treeViewRoot = new CTreeNode(rootElement.Name);
            treeViewRoot.Tag = rootElement;

            foreach (var fuse in this)
            {
                treeViewRoot.Nodes.Add(fuse.ToTreeViewNodes(null, null, baseFont: baseFont));
            }
            return treeViewRoot;
        }

        #region Save
        public override SavableErrors SaveList()
        {
            var result = IsSavable();
            if (result.Count == 0)
            {
                XElement xRoot = ToXml();
                // The file goes into the configured fuses folder and is named after
                // FuseType.FileName. A FileName of "gG" gives gG.xml.
                string path = System.IO.Path.Combine(AppConfigInstance.XmlAppConfig.Fuses.XMLFusesFolderPath, FuseType.FileName + ".xml");
                xRoot.Save(path);
            }
            return result;
        }
        #endregion
    }

    [Serializable]
    public class FuseType : DataSetsBaseObject<FuseType>
    {
        #region Constants
        public const string c_element = "FuseType";
        #endregion

        #region Properties
        public long MaskValue { get; set; }
        public string FileName { get; set; }
        public FuseValueType FuseValueType { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// Calls IntLayer.Fuses(this) on every access.
        /// </summary>
        public Fuses Fuses { get { return IntLayer.Fuses(this); } }
        #endregion

        #region Constructor
        public FuseType(int id, string name)
            : base(id, name) { }

        public FuseType(int id, string name, FuseType parrent)
            : base(id, name, parrent) { }

        protected FuseType(XElement xElement)
            : base(xElement) { }

        private FuseType(DataRow row)
            : base(row) { }
        #endregion

        #region Translate
        public override string ToString() { return Name + ": " + Id; }
        #endregion  

        public XElement ToXML()
        {
            var xElement = new XElement(c_element, new XAttribute("Id", Id));
            xElement.Add(new XElement("Name", Name));
            xElement.Add(new XElement("fileName", FileName));
            xElement.Add(new XElement("maskValue", MaskValue));
            xElement.Add(new XElement("Caption", Caption));
            xElement.Add(new XElement("Description", Description));
            xElement.Add(new XElement("ValueType", FuseValueType));
            xElement.Add(new XElement("ValueUnit", Unit));
            if (InRegions.Any())
                xElement.Add(new XElement("regionMask", InRegions.MaskValue));
            
            return xElement;
        }

        /// <summary>
        /// Requires ValueType, ValueUnit and fileName elements and throws if any is missing or
        /// empty. The base constructor has already read the common fields from the same element.
        /// </summary>
        public static FuseType FromXML(XElement xElement)
        {
            var type = new FuseType(xElement);
            if (xElement.Element("ValueType").IsObjNullOrEmpty())
                throw new Exception("Fuse ValueType null");
            if (xElement.Element("ValueUnit").IsObjNullOrEmpty())
                throw new Exception("Fuse ValueUnit null");

            // Without a stored maskValue, the mask is derived from the Id. The shift binds looser
            // than the subtraction, so Id 3 gives 1 << 2 = 4.
            if (!xElement.Element("maskValue").IsObjNullOrEmpty())
                type.MaskValue = Convert.ToInt64(xElement.Element("maskValue").Value);
            else
                type.MaskValue = 1L << type.Id - 1;

            if (xElement.Element("fileName").IsObjNullOrEmpty())
                throw new Exception("Fuse fileName null");
            type.FileName = xElement.Element("fileName").Value;

            // Enum.Parse accepts a member name or a numeric string and throws on anything else.
            type.FuseValueType = (FuseValueType)Enum.Parse(typeof(FuseValueType), xElement.Element("ValueType").Value);
            type.Unit = xElement.Element("ValueUnit").Value;

            return type;
        }

        public static FuseType FromDataRow(DataRow sqlDataRow)
        {
            var fuseType = new FuseType(sqlDataRow);
            // In the database, ValueType is an integer. ValueUnit is a unit Id resolved through
            // IntLayer.Units to the unit's name.
            fuseType.FuseValueType = (FuseValueType)Convert.ToInt32(sqlDataRow["ValueType"].ToString());
            fuseType.Unit = IntLayer.Units.GetById(Convert.ToInt32(sqlDataRow["ValueUnit"].ToString())).Name;
            return fuseType;
        }

        /// <summary>
        /// Builds a two-line node: the main line shows the name, and a child line shows Id, name
        /// and mask. The child's Tag is null, so only the main node refers back to this FuseType.
        /// With coloring, both lines are drawn in DarkViolet.
        /// </summary>
        public CTreeNode ToTreeViewNodes(List<CTreeNode> NodesToAttach, bool coloring = false, string nodePrependix = null)
        {
            var mainNode = new CTreeNode(String.Format("FuseType: {0}", Name));
            mainNode.Name = TreeViewName;
            mainNode.Tag = this;
            var mainNodeLine2 = new CTreeNode(String.Format("{1} [Id = {0}, maskValue = {2}]", Id, Name, MaskValue));
            mainNodeLine2.Tag = null;
            mainNode.Nodes.Add(mainNodeLine2);

            if (coloring)
            {
                mainNode.ForeColor = Color.DarkViolet;
                mainNodeLine2.ForeColor = Color.DarkViolet;
            }
            return mainNode;
        }

        /// <summary>
        /// Reports an error when Name or FileName fails the ANSI-only text check. Each error
        /// carries this type's Id.
        /// </summary>
        public override SavableErrors IsSavable()
        {
            SavableErrors savableErrors = new SavableErrors();

            if (!Name.TextContainsOnlyAnsiCcharachters())
                savableErrors.Add(new SavableError("ParameterBase", "ParameterBase", Id, -1, SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));
            if (!FileName.TextContainsOnlyAnsiCcharachters())
                savableErrors.Add(new SavableError("ParameterBase", "ParameterBase", Id, -1, SavableErrorEnum.WrongValue, "Text (FileName) contains illegal chars!"));

            return savableErrors;
        }
    }

    public static class ToFormatedClass
    {
        /// <summary>
        /// Any value other than the two listed returns "NoData".
        /// </summary>
        public static string ToFormated(this FuseValueType typeIn)
        {
            string toRet = "NoData";
            switch (typeIn)
            {
                case FuseValueType.ShortCircuitCurrent:
                    toRet = "Short Circuit Current";
                    break;
                case FuseValueType.LoopImpedance:
                    toRet = "Loop Impedance";
                    break;
            }
            return toRet;
        }
    }


    [Serializable]
    public class FuseTypes : DataSetsBaseList<FuseType, FuseTypes>, IMaskInterface
    {
       /// <summary>
       /// Starts as an empty instance and is replaced on load only when the XML holds a
       /// VersionInfoAndControl element.
       /// </summary>
       private VersionInfoAndControl _verInfoAndControl = new VersionInfoAndControl();
        public VersionInfoAndControl VerInfoAndControl { get { return _verInfoAndControl; } set { _verInfoAndControl = value; } }
        #region Constants
        public const string c_root = "FuseTypes";
        #endregion

        #region Instance Load/Create/Save


        public override void LoadFromXml(XElement element)
        {
            LoadHeaderAndGroupDataFromXml(element);
            if (!element.Element("VersionInfoAndControl").IsObjNullOrEmpty())
                VerInfoAndControl = new VersionInfoAndControl(element.Element("VersionInfoAndControl"));
            // Each entry goes through FuseType.FromXML, so a single malformed fuse type aborts the
            // whole load with an exception.
            foreach (var xFuseType in element.Element(c_root).Elements("FuseType"))
                Add(FuseType.FromXML(xFuseType));
        }

        public override XElement ToXml()
        {
            var xRoot = CreateBaseXmlNode(ObjectHeaderDataValues, "FuseTypeObjects");
            // Version information is written before the fuse type list, and both come before the
            // checksum is computed.
            if (VerInfoAndControl != null) xRoot.Add(VerInfoAndControl.ToXml());

            var xFuseTypes = new XElement(c_root);
            foreach (FuseType fuseType in this)
                xFuseTypes.Add(fuseType.ToXML());
            xRoot.Add(xFuseTypes);
                                                                                
            //calculate the MD5 sum
            var md5Data = Md5Calculations.CalculateHash(xRoot);
            UpdateMd5ChechSumInXmlHeader(xRoot, md5Data);
            return xRoot;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            var rootElement = new FuseType(-1, "Fuse Types");
            var treeViewRoot = new CTreeNode(rootElement.Name);
            treeViewRoot.Tag = rootElement;

            foreach (FuseType fuseType in this)
            {
                treeViewRoot.Nodes.Add(fuseType.ToTreeViewNodes(null, true));
            }
            return treeViewRoot;
        }

        public override SavableErrors SaveList()
        {
            #region Check
            var result = IsSavable();
            #endregion

            if (result.Count == 0)
            {
                var xRoot = ToXml();
                xRoot.Save(AppConfigInstance.XmlAppConfig.Fuses.XMLBaseFusesFilePath);
            }
            return result;
        }

        #endregion

        #region Search
        public List<FuseType> GetFuseTypesByFuseStandard(string fuseStandard)
        {
            // Matches on Name with a case-insensitive ordinal comparison. The result is an empty
            // list when nothing matches.
            return this.Where(x => String.Compare(fuseStandard, x.Name, StringComparison.OrdinalIgnoreCase) == 0).ToList();
        }
        #endregion Search

        #region IMaskInterface
        public long MaskValue
        {
            // Recomputed on every read from the current list contents.
            get { return CalculateRegionMask(); }
        }

        /// <summary>
        /// Calculates and returns the binary mask of registered fuse types.
        /// </summary>
        public long CalculateRegionMask()
        {
            // The masks of all types are combined with bitwise OR. Masks 1, 2 and 4 give 7,
            // overlapping masks count once, and an empty list gives 0.
            long result = 0;
            foreach (FuseType type in this)
                result |= type.MaskValue;
            return result;
        }
        #endregion IMaskInterface

        /// <summary>
        /// Writes a header, an empty Fuses element and the checksum to the given path. It uses the
        /// same root and child names as Fuses.ToXml, so the new file describes a fuse list with no
        /// entries.
        /// </summary>
        public void GenerateEmptyFuseFile(string fileName)
        {
            var xRoot = CreateBaseXmlNode(ObjectHeaderDataValues, "FuseObjects");
            xRoot.Add(new XElement("Fuses"));
            UpdateMd5ChechSumInXmlHeader(xRoot, Md5Calculations.CalculateHash(xRoot));
            xRoot.Save(fileName);
        }

        public override void LoadFromSqLite(string path)
        {
            var encoded = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, encoded);
            // Reads every FuseStandards row without a filter. The list is not cleared first, so
            // the types are appended.
            var dbResult = sqLite.GetDataTable(string.Format("SELECT * FROM {0}", "FuseStandards"));

            foreach (DataRow row in dbResult.Rows)
            {
                var type = FuseType.FromDataRow(row);
                Add(type);
            }
        }
    }
}
