/*
 * Defines a generic parameter that holds a list of value nodes and a list of default nodes, along
 * with instrument and PC visibility and editability flags, unit, data type, regions and formulas.
 * It moves this data between XML, SQLite data rows and memory. New objects get defaults from Init.
 * Loaded objects are filled by ParseBaseFromXml, or by ParseBaseFromDataRow followed by
 * OnInitFinished for separate formula and value rows. StoreToXml writes the element names
 * ParseBaseFromXml reads, and value nodes go out through CreateWizardAttributesXmlBase and come
 * back through the static loaders. LastAttributeSavingId follows the highest value Id so
 * GetNewAttributeSavingId can hand out higher ids, while IsSavable checks values against the data
 * type and the translation methods carry per-language captions for the parameter and its values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.BaseClasses.Formulas;
using InterLayer.BaseClasses.Regions;
using InterLayer.Certificates;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using InterLayer.Common.UnitsAndPrefixes;
using InterLayer.Helpers;
using static InterLayer.InterLayer;
using InterLayer.LanguageSupport;
using InterLayer.Wizard;
using InterLayer.Wizard.WizardParameters;
using SmartHelpers;

namespace InterLayer.BaseClasses
{
    /// <summary>
    /// TMySelf is the concrete derived type, which Equals checks against. TNode is the value node
    /// type, which the SQLite loader creates with new(). TListT is the list type for Values and
    /// DefaultValues, created with new() on every constructor path.
    /// </summary>
    [Serializable]
    public class BaseBuildingBlock<TMySelf, TNode, TListT> : DataSetsBaseObject<TMySelf>, ILastAttributeEnumeration
        where TMySelf : BaseBuildingBlock<TMySelf, TNode, TListT>
        where TNode : SimpleNode, new()
        where TListT : IArangeable<TNode>, IEnumerable<TNode>, IGetOperations<TNode>, IManipulateChilds<TNode>, IList<TNode>, new()
    {
        #region Property

        public bool IsGlobal { get; set; }

        /// <summary>
        /// Read and written only when IsGlobal is true, because ParseBaseFromXml looks for it
        /// inside the IsGlobal branch and StoreToXml writes it only for global parameters.
        /// </summary>
        public bool IsLockedForChange { get; set; }

        private string _decimalValuesMask;

        public string DecimalValuesMask
        {
            get { return _decimalValuesMask; }
            set
            {
                // Invalid input is dropped silently: an empty value, or one that fails the decimal
                // mask pattern, returns early and keeps the previous mask, so this setter cannot
                // clear a mask once one is set.
                if (String.IsNullOrEmpty(value)) return;
                if (!SmartHelpers.RegexMatch.TextMatchesDecimalValueMask(value)) return;
                _decimalValuesMask = value;
            }
        }

        public UnitAndPrefixes UnitAndPrefixes { get; set; }

        public TListT Values { get; set; }

        public TListT DefaultValues { get; set; }

        public BaseBuildingBlockSelectionMode SelectionMode { get; set; }

        private GlobalParameterDataType _valueDataType;

        public GlobalParameterDataType ValueDataType
        {
            get { return _valueDataType; }
            set { _valueDataType = value; }
        }

        /// <summary>
        /// StoreToXml sets this to the highest value Id and ParseBaseFromXml reads it back.
        /// GetNewAttributeSavingId uses it as a floor, so new ids stay above any id saved before,
        /// even after values are removed.
        /// </summary>
        public int LastAttributeSavingId { get; private set; }


        /// <summary>
        /// Nullable Id of another parameter this one points to; null means no pointer is set.
        /// </summary>
        protected int? _parameterPointer;

        protected void p_SetParameterPointerId(BaseBuildingBlock<TMySelf, TNode, TListT> parameter)
        {
            // A null parameter clears the pointer.
            if (parameter == null)
            {
                _parameterPointer = null;
                return;
            }
            // A parameter with this object's own Id is ignored and the previous pointer stays, so
            // this overload cannot make a parameter point to itself.
            if (parameter.Id == Id)
                return;
            _parameterPointer = parameter.Id;
        }

        protected void p_SetParameterPointerId(int? parameterId)
        {
            // Unlike the overload taking a parameter, this one stores the Id with no
            // self-reference check.
            _parameterPointer = parameterId;
        }
        #endregion

        /// <summary>
        /// Init sets the four Local flags to true and leaves the four InSettings flags false. The
        /// XML and DataRow constructors do not call Init, so there these flags start false and
        /// change only when read.
        /// </summary>
        public bool InstrumentVisibleInSettings { get; set; }
        public bool InstrumentEditableInSettings { get; set; }
        public bool InstrumentVisibleLocal { get; set; }
        public bool InstrumentEditableLocal { get; set; }

        public bool PcVisibleInSettings { get; set; }
        public bool PcEditableInSettings { get; set; }
        public bool PcVisibleLocal { get; set; }
        public bool PcEditableLocal { get; set; }

        #region Constructors

        /// <summary>
        /// For The Dummy/non database object. For all new Objecs.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public BaseBuildingBlock(int id, string name)
            : base(id, name)
        {
            // Init supplies every default for a new object; no parsing happens on this path.
            Init();
        }


        /// <summary>
        /// For loading from database/xml file - empty (should be) class is created and parsed
        /// </summary>        
        protected BaseBuildingBlock(XElement xElement)
            : base(xElement)
        {
            // The load constructors set up empty lists and defaults themselves instead of calling
            // Init. ValueDataType starts as data type 0, so ParseBaseFromXml has a type to work
            // with even when ParameterValueType is missing.
            Values = new TListT();
            DefaultValues = new TListT();
            SelectionMode = BaseBuildingBlockSelectionMode.Single;
            UnitAndPrefixes = null;
            ValueDataType = IntLayer.ParameterDataTypes.GetById(0);
            ParseBaseFromXml(xElement);
        }
       

        protected BaseBuildingBlock(DataRow row, Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder = null)
            : base(row)
        {
            Values = new TListT();
            DefaultValues = new TListT();
            SelectionMode = BaseBuildingBlockSelectionMode.Single;
            UnitAndPrefixes = null;
            ValueDataType = IntLayer.ParameterDataTypes.GetById(0);
            // Fields missing from the row keep the defaults set just above.
            ParseBaseFromDataRow(row);

            // The caller supplies formula rows and value rows separately; without them the
            // parameter is left with no Values and no Formulas after construction.
            if (extraDataHolder != null)
                OnInitFinished(extraDataHolder);
        }
        



        /// <summary>
        /// For new Sub-Parameters.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="parrent"></param>        
        public BaseBuildingBlock(int id, string name, TMySelf parrent)
            : base(id, name, parrent)
        {
            // Same defaults as the top-level id/name constructor; the parent is handed to the base
            // class.
            Init();
        }


        #endregion

        /// <summary>
        /// called from the id/name constructors
        /// </summary>
        private void Init()
        {
            InstrumentEditableLocal = true;
            PcEditableLocal = true;
            InstrumentVisibleLocal = true;
            PcVisibleLocal = true;
            Values = new TListT();
            InRegions = new DataBaseRegions();
            DefaultValues = new TListT();
            Showable = true;
            AllowCustomValues = false;
            SelectionMode = BaseBuildingBlockSelectionMode.Single;
            UnitAndPrefixes = null;
            ValueDataType = IntLayer.ParameterDataTypes.GetById(0);
            // Starting at 0 makes GetNewAttributeSavingId return 1 for a parameter that has no
            // values yet.
            LastAttributeSavingId = 0;
        }


        #region LoadFromDataBase


        private void OnInitFinished(Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder = null)
        {
            if (extraDataHolder == null)
                return;
            // Each key is handled on its own; keys other than Formulas and Values are skipped.
            foreach (var key in extraDataHolder.Keys)
            {
                if (key == OnInitFinishedParameterEnum.Formulas)
                {
                    foreach (DataRow dt in extraDataHolder[key])
                    {
                        // Each formula row names a formula by FormulaId. Ids that the global
                        // formula list does not resolve are skipped without error.
                        var pId = Convert.ToInt32(dt["FormulaId"]);
                        var formula = InterLayer.IntLayer.Formulas.GetById(pId);
                        if (formula != null)
                            Formulas.Add(formula);
                    }
                }
                else if (key == OnInitFinishedParameterEnum.Values)
                {
                    var defs = new List<TNode>();
                    // The loader returns every row as a node and also collects rows flagged
                    // IsValueDefault in defs. A default node is therefore the same instance in
                    // both Values and DefaultValues.
                    foreach (var value in LoadNormalnAttributeFromSqLite(this, extraDataHolder[key], defs))
                    {
                        Values.Add(value);
                    }
                    foreach (var defaultValue in defs)
                    {
                        DefaultValues.Add(defaultValue);
                    }
                }
            }
        }
        #endregion LoadFromDataBase


        public override string ToString()
        {
            // For example, Name Voltage with Id 12 gives Parameter:[Voltage-12].
            return string.Format("Parameter:[{0}-{1}]", Name, Id);
        }

        #region public methods


        public bool ModifyChild(TNode node, string name, string caption, string description, object child)
        {
            // Looks the node up by Id and changes the element stored in Values, not the argument.
            // It returns false when no value has that Id; SingleOrDefault throws if two values
            // share the Id.
            var element = Values.SingleOrDefault(x => x.Id == node.Id);
            if (element == null)
                return false;
            element.Name = name;
            element.Caption = caption;
            element.Description = description;
            return true;
        }



        #endregion

        #region overrides

        public override bool Equals(object obj)
        {
            // Only objects of the concrete type TMySelf can compare equal; the actual comparison
            // is IsEqual from the base class.
            if (!(obj is TMySelf))
                return false;
            return IsEqual(obj as DataSetsBaseObject<TMySelf>);
        }
        #endregion

        #region Xml

        #region Load from Xml

        private void ParseBaseFromXml(XElement xElement)
        {
            // Every element is optional, and a missing or empty one leaves the value set before
            // parsing. Either a UnitAndPrefixes or a Unit element triggers unit creation, and
            // UnitAndPrefixes.Create receives the whole parameter element rather than the child.
            if (!xElement.Element("UnitAndPrefixes").IsObjNullOrEmpty() || !xElement.Element("Unit").IsObjNullOrEmpty())
                UnitAndPrefixes = UnitAndPrefixes.Create(xElement);

            if (!xElement.Element("IsGlobal").IsObjNullOrEmpty())
            {
                IsGlobal = Convert.ToBoolean(xElement.Element("IsGlobal").Value);
                if (!xElement.Element("IsLockedForChange").IsObjNullOrEmpty())
                {
                    IsLockedForChange = Convert.ToBoolean(xElement.Element("IsLockedForChange").Value);
                }
            }

            if (!xElement.Element("InstrumentEditableLocal").IsObjNullOrEmpty())
                InstrumentEditableLocal = Convert.ToBoolean(xElement.Element("InstrumentEditableLocal").Value);

            if (!xElement.Element("InstrumentEditableInSettings").IsObjNullOrEmpty())
                InstrumentEditableInSettings = Convert.ToBoolean(xElement.Element("InstrumentEditableInSettings").Value);

            if (!xElement.Element("InstrumentVisibleLocal").IsObjNullOrEmpty())
                InstrumentVisibleLocal = Convert.ToBoolean(xElement.Element("InstrumentVisibleLocal").Value);

            if (!xElement.Element("InstrumentVisibleInSettings").IsObjNullOrEmpty())
                InstrumentVisibleInSettings = Convert.ToBoolean(xElement.Element("InstrumentVisibleInSettings").Value);

            // The Pc…Local flags use the element names PcEditableInMeasurements and
            // PcVisibleInMeasurements, the same names StoreToXml writes.
            if (!xElement.Element("PcEditableInMeasurements").IsObjNullOrEmpty())
                PcEditableLocal = Convert.ToBoolean(xElement.Element("PcEditableInMeasurements").Value);

            if (!xElement.Element("PcEditableInSettings").IsObjNullOrEmpty())
                PcEditableInSettings = Convert.ToBoolean(xElement.Element("PcEditableInSettings").Value);

            if (!xElement.Element("PcVisibleInMeasurements").IsObjNullOrEmpty())
                PcVisibleLocal = Convert.ToBoolean(xElement.Element("PcVisibleInMeasurements").Value);

            if (!xElement.Element("PcVisibleInSettings").IsObjNullOrEmpty())
                PcVisibleInSettings = Convert.ToBoolean(xElement.Element("PcVisibleInSettings").Value);

            if (!xElement.Element("SelectionMode").IsObjNullOrEmpty())
                SelectionMode = (BaseBuildingBlockSelectionMode)Enum.Parse(typeof(BaseBuildingBlockSelectionMode), xElement.Element("SelectionMode").Value);

            if (!xElement.Element("ParameterValueType").IsObjNullOrEmpty())
            {
                ValueDataType = IntLayer.ParameterDataTypes.GetById(Convert.ToInt32(xElement.Element("ParameterValueType").Value));
                // When the loaded data type has no key string, any KeyString set before this point
                // is cleared, so a KeyString survives only for types that use one.
                if (!ValueDataType.BoolProperties.HasKeyString)
                    KeyString = null;
            }            

            // Regions may come as an old numeric mask converted by GetByOldMask, or as an
            // InRegions element. When both are present, InRegions replaces the set built from the
            // mask because it is assigned afterwards.
            if (!xElement.Element("regionMask").IsObjNullOrEmpty())
            {
                var mask = Int64.Parse(xElement.Element("regionMask").Value);
                InRegions.AddRange(IntLayer.DbRegions.GetByOldMask(mask));
            }

            if (!xElement.Element("InRegions").IsObjNullOrEmpty())
            {
                InRegions = IntLayer.DbRegions.GetRegionsFromXml(xElement.Element("InRegions"));
            }

            if (!xElement.Element("DecimalValuesMask").IsObjNullOrEmpty())
            {
                // Goes through the DecimalValuesMask setter, so an invalid mask in the file is
                // ignored without error.
                DecimalValuesMask = xElement.Element("DecimalValuesMask").Value;
            }

            if (!xElement.Element("lastAttributeSavingId").IsObjNullOrEmpty())
            {
                LastAttributeSavingId = Convert.ToInt32(xElement.Element("lastAttributeSavingId").Value);
            }            

            if (!xElement.Element("FormulaIds").IsObjNullOrEmpty())
            {
                // FormulaIds is a pipe-separated list such as 3|5|9, as written by StoreToXml.
                // Each part must parse as an integer, and ids the formula list cannot resolve are
                // skipped.
                var ids = xElement.Element("FormulaIds").Value.Split(new[] { '|' });
                foreach (var id in ids)
                {
                    var formulaId = Convert.ToInt32(id);
                    DataDisplayFormula formula;
                    if ((formula = InterLayer.IntLayer.Formulas.GetById(formulaId)) != null)
                        Formulas.Add(formula);
                }
            }

            // Runs only after every field above has been filled.
            Loading(true);
        }
        #endregion



        #region Store To Xml
        internal void StoreToXml(TMySelf bElement, XElement xElement, int listIndex = -1, int groupIndex = -1)
        {
            // Appends to an element supplied by the caller instead of creating one. listIndex is
            // written as pIndex only when it is 0 or more.
            xElement.Add(new XAttribute("Id", Id));
            if (listIndex > -1)
                xElement.Add(new XAttribute("pIndex", listIndex));
            // Trims the name, turns spaces into underscores and removes trailing underscores, so "
            // Abc _" becomes "Abc__" and then Abc.
            var name = Name.Trim().Replace(' ', '_').TrimEnd(' ', '_');
            xElement.Add(new XElement("Name", name));
            if (ValueDataType.BoolProperties.HasKeyString)
            {
                // For data types that use key strings, an empty or whitespace KeyString is filled
                // with the sanitized name before writing, so saving changes the object itself.
                if (String.IsNullOrEmpty(KeyString) || String.IsNullOrWhiteSpace(KeyString))
                    KeyString = name;
            }

            if (!String.IsNullOrEmpty(KeyString))
                xElement.Add(new XElement("KeyString", KeyString));
            xElement.Add(new XElement("Caption", Caption.TrimEnd(' ', '_')));
            xElement.Add(new XElement("Description", XmlTextEncoder.XmlEncode(Description.TrimEnd(' ', '_'))));
            xElement.Add(new XElement("Visible", Showable));
            xElement.Add(new XElement("AllowCustomValues", AllowCustomValues));
            xElement.Add(new XElement("AllowCustomDropDownValues", AllowCustomDropDownValues));
            xElement.Add(new XElement("SelectionMode", SelectionMode));

            if (ObsoleteFromVersion != null && !String.IsNullOrEmpty(ObsoleteFromVersion))
                xElement.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));

            if (UnitAndPrefixes != null)
                xElement.Add(UnitAndPrefixes.ToXml());

            // IsLockedForChange is nested here so it is written only for global parameters,
            // matching the read side.
            if (IsGlobal)
            {                
                xElement.Add(new XElement("IsGlobal", IsGlobal));
                if (IsLockedForChange)
                {
                    xElement.Add(new XElement("IsLockedForChange", IsLockedForChange));
                }
            }

            // The data type is written as its numeric Id and read back through
            // ParameterDataTypes.GetById.
            xElement.Add(new XElement("ParameterValueType", ValueDataType.Id));
            if (Formulas != null && Formulas.Any())
            {
                var fIds = String.Join("|", Formulas.Select(x => x.Id.ToString()).ToArray());
                xElement.Add(new XElement("FormulaIds", fIds));
            }

            // Each flag is written only when true. A false flag is omitted, and on reload the
            // property keeps the value it had before parsing.
            if (InstrumentEditableLocal)
                xElement.Add(new XElement("InstrumentEditableLocal", InstrumentEditableLocal));
            if (InstrumentEditableInSettings)
                xElement.Add(new XElement("InstrumentEditableInSettings", InstrumentEditableInSettings));

            if (InstrumentVisibleLocal)
                xElement.Add(new XElement("InstrumentVisibleLocal", InstrumentVisibleLocal));
            if (InstrumentVisibleInSettings)
                xElement.Add(new XElement("InstrumentVisibleInSettings", InstrumentVisibleInSettings));

            if (PcEditableLocal)
                xElement.Add(new XElement("PcEditableInMeasurements", PcEditableLocal));
            if (PcEditableInSettings)
                xElement.Add(new XElement("PcEditableInSettings", PcEditableInSettings));

            if (PcVisibleLocal)
                xElement.Add(new XElement("PcVisibleInMeasurements", PcVisibleLocal));
            if (PcVisibleInSettings)
                xElement.Add(new XElement("PcVisibleInSettings", PcVisibleInSettings));

            if (GenericGroup != null)
            {
                // The group is stored by GroupGuId, with groupIndex as its pIndex attribute even
                // when that is the default -1.
                var xGrpe = new XElement("GroupGuId", GenericGroup.GroupGuId);
                xGrpe.Add(new XAttribute("pIndex", groupIndex));
                xElement.Add(xGrpe);
            }                

            if (InRegions.Any())            
                xElement.Add(InRegions.ToRegionXml("InRegions"));            

            if (DefaultValues != null)
            {
                // Default values are stored only as Ids in defaultValue elements, and null entries
                // are skipped.
                foreach (var df in DefaultValues.Where(x => x != null))
                    xElement.Add(new XElement("defaultValue", df.Id));
            }

            if (!String.IsNullOrEmpty(DecimalValuesMask))
                xElement.Add(new XElement("DecimalValuesMask", DecimalValuesMask));

            if (Parrent != null)
                xElement.Add(new XElement("parameterParrent", Parrent.Id));

            // Each save resets LastAttributeSavingId to the highest value Id, so Ids 1, 4 and 7
            // give 7 even if a larger number was read earlier. With no values, the stored number
            // is kept and rewritten when it is above 0.
            if (Values.Any())
            {
                //automatic verson 
                int newID = Values.Max(x => x.Id);
                LastAttributeSavingId = newID;
                xElement.Add(new XElement("lastAttributeSavingId", LastAttributeSavingId));
            }
            else if (!Values.Any() && LastAttributeSavingId > 0)
            {
                //recive from files 
                xElement.Add(new XElement("lastAttributeSavingId", LastAttributeSavingId));
            }
        }

        protected XElement WriteWizardAttributesToXml(SimpleNode value, int possIndex)
        {
            // Writes the value's Name unchanged, unlike WriteNormalAttributesToXml, which may
            // normalize numeric names.
            var xElement = CreateWizardAttributesXmlBase(value, possIndex, value.Name, value.Caption, value.InRegions);

            if (value.DataParameterChild != null)
            {
                // A child reference is saved as its type number and Id, which
                // LoadNormalnAttributeFromXml reads back through SetChildIdAndType.
                xElement.Add(new XElement("parameterReferenceType", (int)value.DataParameterChildType));
                xElement.Add(new XElement("parameterReferenceId", value.DataParameterChildsId.Value));
            }

            return xElement;
        }

        protected XElement WriteNormalAttributesToXml(SimpleNode simpleNode, int possitionId)
        {

            var val = simpleNode.Name;
            // Names that ExcludedAtributes treats as exception parameters are written as they are.
            // Other names are normalized only when the data type converts to a value with unit.
            if (!ExcludedAtributes.StartsWithExceptionParameter(val))
            {
                if (ValueDataType.BoolProperties.IsConvertableToValueWithUnit)
                    val = SmartWriter.ConvertDoubleAndTrim(val); //normalize double values to inv. US 
            }

            var xElement = CreateWizardAttributesXmlBase(simpleNode, possitionId, val, simpleNode.Caption, simpleNode.InRegions);

            if (simpleNode.DataParameterChild != null)
            {
                xElement.Add(new XElement("parameterReferenceType", (int)simpleNode.DataParameterChildType));
                xElement.Add(new XElement("parameterReferenceId", simpleNode.DataParameterChildsId.Value));
            }

            return xElement;
        }

        protected XElement CreateWizardAttributesXmlBase<T>(T simpleNode, int possitionIndex, string val, string cap, DataBaseRegions inRegion)
             where T : SimpleNode
        {
            // Builds the Attribute element shared by both writers. val is what goes into Value and
            // may differ from the node's Name.
            var xAttribute = new XElement("Attribute");

            xAttribute.Add(new XAttribute("Id", simpleNode.Id));
            if (possitionIndex > -1)
                xAttribute.Add(new XAttribute("pIndex", possitionIndex));

            xAttribute.Add(new XElement("Value", val));
            // Caption is left out when it is empty or identical to the value. The loader falls
            // back to Value when Caption is missing, so the caption reads back the same.
            if (!String.IsNullOrEmpty(cap) && String.CompareOrdinal(cap, val) != 0)
                xAttribute.Add(new XElement("Caption", cap));

            if (ValueDataType.BoolProperties.HasKeyString)
            {
                if (String.IsNullOrEmpty(simpleNode.KeyString) || String.IsNullOrWhiteSpace(simpleNode.KeyString))
                {
                    // A missing key string is derived from the value and made unique among Values
                    // by adding underscores. If another value already has KeyString 10V, the node
                    // gets 10V_, then 10V__ if that is also taken. The result is stored on the
                    // node, so later saves reuse it.
                    string keyStrng = val;
                    while (Values.Any(x => String.CompareOrdinal(x.KeyString, keyStrng) == 0))
                    {
                        keyStrng += "_";
                    }
                    simpleNode.KeyString = keyStrng;
                }
            }
            if (!String.IsNullOrEmpty(simpleNode.KeyString))
                xAttribute.Add(new XElement("KeyString", simpleNode.KeyString));
            if (!String.IsNullOrEmpty(simpleNode.MultilineStringData))
                xAttribute.Add(new XElement("MultilineStringData", XmlTextEncoder.XmlEncode(simpleNode.MultilineStringData)));

            if (inRegion.Count > 0)
                xAttribute.Add(inRegion.ToRegionXml("InRegions"));


            return xAttribute;
        }
        #endregion

        #region Load/Store properties

        /// <summary>
        /// load xml
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="elementName"></param>
        /// <returns></returns>
        protected static List<Tuple<int, SimpleNode>> LoadNormalnAttributeFromXml<Tparent>(Tparent genericParent, XElement xElement, string elementName = "Attribute")
              where Tparent : BaseBuildingBlock<TMySelf, TNode, TListT>
        {
            // Reads each matching child into a plain SimpleNode paired with its pIndex, which is
            // -1 when absent, so the caller can place the node. The nodes are not added to the
            // parent's Values here.
            var retColl = new List<Tuple<int, SimpleNode>>();
            var fakeId = 0;
            foreach (var xNode in xElement.Elements(elementName))
            {
                // Elements without an Id attribute take a running counter that advances on every
                // element: with three elements where only the second lacks Id, that one gets 1.
                var lastIndex = fakeId++;
                if (!xNode.Attribute("Id").IsObjNullOrEmpty())
                    lastIndex = Convert.ToInt32(xNode.Attribute("Id").Value);

                var pIndex = -1;
                if (!xNode.Attribute("pIndex").IsObjNullOrEmpty())
                    pIndex = Convert.ToInt32(xNode.Attribute("pIndex").Value);

                // Value is required, because an Attribute without a Value element throws here.
                var nn = new SimpleNode(lastIndex, xNode.Element("Value").Value);

                // A missing Caption falls back to Value, matching the writer, which leaves out a
                // caption equal to the value.
                if (xNode.Element("Caption") != null)
                    nn.Caption = xNode.Element("Caption").Value;
                else
                    nn.Caption = xNode.Element("Value").Value;

                // KeyString is read only for data types that use key strings and is ignored
                // otherwise, even when present.
                if (genericParent.ValueDataType.BoolProperties.HasKeyString && !xNode.Element("KeyString").IsObjNullOrEmpty())
                {
                    nn.KeyString = xNode.Element("KeyString").Value;
                }

                if (!xNode.Element("MultilineStringData").IsObjNullOrEmpty())
                    nn.MultilineStringData = XmlTextEncoder.XmlDecode(xNode.Element("MultilineStringData").Value);

                nn.GenericParent = genericParent;
                // Description is set to the raw Value text, not to the caption.
                nn.Description = xNode.Element("Value").Value;
                nn.Parrent = null;
                nn.Loading(true);
                if (xNode.Element("parameterReferenceId") != null)
                {
                    // A reference needs both parameterReferenceId and parameterReferenceType; the
                    // type text is parsed by EnumUtils.ParseStringInt.
                    var childTyp = EnumUtils.ParseStringInt<ParameterChildType>(xNode.Element("parameterReferenceType").Value);
                    nn.SetChildIdAndType(Convert.ToInt32(xNode.Element("parameterReferenceId").Value), childTyp);
                }

                // Same region handling as for the parameter: InRegions, assigned second, overrides
                // an old regionMask.
                if (!xNode.Element("regionMask").IsObjNullOrEmpty())
                {
                    var mask = Int64.Parse(xNode.Element("regionMask").Value);
                    nn.InRegions.AddRange(IntLayer.DbRegions.GetByOldMask(mask));
                }

                if (!xNode.Element("InRegions").IsObjNullOrEmpty())
                {
                    nn.InRegions = IntLayer.DbRegions.GetRegionsFromXml(xNode.Element("InRegions"));
                }

                retColl.Add(new Tuple<int, SimpleNode>(pIndex, nn));
            }
            return retColl;
        }



        #endregion

        #endregion

        #region SqLite 

        protected static List<TNode> LoadNormalnAttributeFromSqLite(object genericParent, IEnumerable<DataRow> rows, List<TNode> defaults)
        {
            // Builds one TNode per row. Id, Name and Caption columns are required, while
            // KeyString, the reference columns, InRegionMask and IsValueDefault are optional and
            // checked with Columns.Contains.
            var list = new List<TNode>();

            foreach (var row in rows)
            {
                var nn = new TNode();

                nn.Name = row["Name"].ToString();
                nn.Caption = row["Caption"].ToString();

                // TNode is created with its parameterless constructor, so the row's Id is applied
                // afterwards through ResetId.
                nn.ResetId(Convert.ToInt32(row["Id"].ToString()));

                if (row.Table.Columns.Contains("KeyString") && !String.IsNullOrEmpty(row["KeyString"].ToString()))
                {
                    nn.KeyString = row["KeyString"].ToString();
                }
                nn.GenericParent = genericParent;
                nn.Description = nn.Name;
                nn.Parrent = null;
                nn.Loading(true);
                if (row.Table.Columns.Contains("parameterReferenceId") && !String.IsNullOrEmpty(row["parameterReferenceId"].ToString()))
                {
                    // ParameterReferenceType is read only when parameterReferenceId holds text,
                    // and it must then contain a numeric enum value.
                    var childTyp = (ParameterChildType)Convert.ToInt32(row["ParameterReferenceType"]);
                    nn.SetChildIdAndType(Convert.ToInt32(row["parameterReferenceId"].ToString()), childTyp);
                }

                if (row.Table.Columns.Contains("InRegionMask") && !String.IsNullOrEmpty(row["InRegionMask"].ToString()))
                {
                    nn.InRegions = IntLayer.DbRegions.GetRegionsFromStringLine(row["InRegionMask"].ToString());
                }

                list.Add(nn);

                // Rows flagged as default go into defaults in addition to the returned list. The
                // column text must be a form Convert.ToBoolean accepts, such as True or False.
                if (row.Table.Columns.Contains("IsValueDefault") && Convert.ToBoolean(row["IsValueDefault"].ToString()))
                {
                    defaults.Add(nn);
                }
            }
            return list;
        }

        protected static List<WizardSimpleNode> LoadWizardAttributeFromSqLite(WizardParameter parameter, Certificate cert, object genericParent, IEnumerable<DataRow> rows, List<WizardSimpleNode> defaults)
        {
            // Works like the normal SQLite loader but creates WizardSimpleNode objects tied to the
            // certificate Id. It needs a MultiLineString column, which is read without a Columns
            // check.
            var list = new List<WizardSimpleNode>();

            foreach (var row in rows)
            {
                var nn = new WizardSimpleNode(Convert.ToInt32(row["Id"].ToString()), row["Name"].ToString(), cert.Id);
                nn.Caption = row["Caption"].ToString();
                nn.GenericParent = genericParent;
                nn.Description = row["Name"].ToString();
                nn.Parrent = null;
                if (!String.IsNullOrEmpty(row["MultiLineString"].ToString()))
                {
                    nn.MultilineStringData = row["MultiLineString"].ToString();
                }

                if (row.Table.Columns.Contains("KeyString") && !String.IsNullOrEmpty(row["KeyString"].ToString()))
                {
                    nn.KeyString = row["KeyString"].ToString();
                }
                nn.Loading(true);
                if (row.Table.Columns.Contains("parameterReferenceId") && !String.IsNullOrEmpty(row["parameterReferenceId"].ToString()))
                {
                    var childTyp = (ParameterChildType)Convert.ToInt32(row["ParameterReferenceType"]);
                    // A reference to a database attribute is resolved into a full reference object
                    // linking the wizard parameter, its database parameter, and the attribute's Id
                    // and Name. The attribute Id must exist in DataBaseParameterPointer.Values,
                    // because its Name is read directly.
                    if (childTyp == ParameterChildType.DataBaseAttributes)
                    {
                        int attId = Convert.ToInt32(row["parameterReferenceId"].ToString());
                        var attRef = new SimpleWizardAttributeReference();
                        attRef.WizParameterRef = parameter;
                        attRef.DbParameterRef = parameter.DataBaseParameterPointer;
                        attRef.AttributeReferenceDataBase = new SimpleWizardAttributeReferenceIdName
                            (attId, parameter.DataBaseParameterPointer.Values.GetById(attId).Name);
                        // The wizard side of the reference pairs the wizard parameter's Id with
                        // this node's Name.
                        attRef.AttributeReferenceWizard = new SimpleWizardAttributeReferenceIdName
                            (parameter.Id, nn.Name);
                        nn.SetChildIdAndType(attId, childTyp, attRef);
                    }
                    else
                        nn.SetChildIdAndType(Convert.ToInt32(row["parameterReferenceId"].ToString()), childTyp);
                }

                if (row.Table.Columns.Contains("InRegionMask") && !String.IsNullOrEmpty(row["InRegionMask"].ToString()))
                {
                    nn.InRegions = IntLayer.DbRegions.GetRegionsFromStringLine(row["InRegionMask"].ToString());
                }

                list.Add(nn);

                if (row.Table.Columns.Contains("IsValueDefault") && Convert.ToBoolean(row["IsValueDefault"].ToString()))
                {
                    defaults.Add(nn);
                }
            }
            return list;
        }
        #endregion

        #region Helper
        private void ParseBaseFromDataRow(DataRow row)
        {
            // Column names differ from the XML element names, for example InstVisibleInSettings
            // for InstrumentVisibleInSettings. Each column is optional, and a missing one keeps
            // the constructor default.
            if (row.Table.Columns.Contains("IsGlobal"))
                IsGlobal = Convert.ToBoolean(row["IsGlobal"].ToString());

            if (row.Table.Columns.Contains("InstVisibleInSettings"))
                InstrumentVisibleInSettings = Convert.ToBoolean(row["InstVisibleInSettings"].ToString());

            if (row.Table.Columns.Contains("InstEditableInSettings"))
                InstrumentEditableInSettings = Convert.ToBoolean(row["InstEditableInSettings"].ToString());

            if (row.Table.Columns.Contains("InstVisibleLocal"))
                InstrumentVisibleLocal = Convert.ToBoolean(row["InstVisibleLocal"].ToString());

            if (row.Table.Columns.Contains("InstEditableLocal"))
                InstrumentEditableLocal = Convert.ToBoolean(row["InstEditableLocal"].ToString());

            if (row.Table.Columns.Contains("KeyString") && !String.IsNullOrEmpty(row["KeyString"].ToString()))
                KeyString = row["KeyString"].ToString();

            if (row.Table.Columns.Contains("PcVisibleInSettings"))
                PcVisibleInSettings = Convert.ToBoolean(row["PcVisibleInSettings"].ToString());

            if (row.Table.Columns.Contains("PcEditableInSettings"))
                PcEditableInSettings = Convert.ToBoolean(row["PcEditableInSettings"].ToString());

            if (row.Table.Columns.Contains("PcVisibleLocal"))
                PcVisibleLocal = Convert.ToBoolean(row["PcVisibleLocal"].ToString());

            if (row.Table.Columns.Contains("PcEditableLocal"))
                PcEditableLocal = Convert.ToBoolean(row["PcEditableLocal"].ToString());

            // A unit is built only when both DefaultUnit and DefaultPrefix columns exist; either
            // one alone is ignored.
            if (row.Table.Columns.Contains("DefaultUnit") && row.Table.Columns.Contains("DefaultPrefix"))
            {
                var dUnit = Convert.ToInt32(row["DefaultUnit"].ToString());
                var dPrefix = Convert.ToInt32(row["DefaultPrefix"].ToString());
                UnitAndPrefixes = UnitAndPrefixes.CreateFromSql(dUnit, dPrefix);
            }

            if (row.Table.Columns.Contains("DataType"))
            {
                // The numeric DataType column replaces the data type 0 set by the constructor.
                var dType = Convert.ToInt32(row["DataType"].ToString());
                ValueDataType = IntLayer.ParameterDataTypes.GetById(dType);
            }
        }

        #endregion Helper

        #region ILastAttributeEnumeration members

        public int GetNewAttributeSavingId()
        {
            // Returns one more than the larger of the highest value Id and LastAttributeSavingId.
            // Ids 1, 4 and 7 with LastAttributeSavingId 10 give 11; the same Ids with 0 give 8; no
            // values and 0 give 1.
            int newId = 0;
            if (Values.Any())
            {
                //Id of item in database start at 1. 
                //The 0 used in NewAttributes. SO they are combability
                var lastId = Values.Max(x => x.Id);
                newId = lastId + 1;
            }

            //recieved from xml + if parameter is empty
            if (newId <= LastAttributeSavingId)
                return LastAttributeSavingId + 1;

            return newId;

        }


        public override SavableErrors IsSavable()
        {
            // Collects every problem instead of stopping at the first, so one call can report
            // several errors; an empty result means none were found.
            var retList = new SavableErrors();
            // Data types not flagged as general are reported as a wrong type.
            if (!ValueDataType.BoolProperties.IsGeneralDataType)
            {
                retList.Add(new SavableError(GetType().Name, "BaseBuildingBlock", Id, -1, SavableErrorEnum.WrongType, String.Format("ValueDataType {0} not marked as General!", ValueDataType.Name)));
            }

            // Data types are matched by reference against the instances ParameterDataTypes returns
            // for these Ids.
            if (ValueDataType == IntLayer.ParameterDataTypes.GetById(6))//VarDouble
            {
                foreach (var item in Values)
                {
                    double dblvalue;
                    // Names that ExcludedAtributes treats as exception parameters skip the numeric
                    // check. Each other value that does not parse as a double adds its own error.
                    if (!ExcludedAtributes.StartsWithExceptionParameter(item.Name.Trim()))
                    {
                        if (!SmartConverter.TryParseToDouble(item.Name, out dblvalue))
                        {
                            retList.Add(new SavableError(GetType().Name, "BaseBuildingBlock", Id, -1, SavableErrorEnum.WrongType, String.Format("Argument {0} not double!", item.Name)));
                        }
                    }
                }
            }
            else if (ValueDataType == IntLayer.ParameterDataTypes.GetById(7))//VarValWithUnit
            {
                foreach (var item in Values)
                {
                    double value;
                    UnitsAndPrefixesHashHelpers.UnitAndPrefix unitAndPref;
                    if (!ExcludedAtributes.StartsWithExceptionParameter(item.Name.Trim()))
                    {
                        // OFF in any letter case is accepted without parsing; other names must
                        // convert to a number with unit.
                        if (!(item.Name.ToUpper() == "OFF"))
                        {
                            if (!UnitsAndPrefixesHashHelpers.TryConvertToDataWithUnit(item.Name, out value, out unitAndPref))
                            {
                                retList.Add(new SavableError(GetType().Name, "BaseBuildingBlock", Id, -1, SavableErrorEnum.WrongType, String.Format("Argument {0} not value-with-unit!", item.Name)));
                            }
                        }
                    }
                }
            }

            // The parameter's Name must contain only characters that the ANSI check accepts.
            if (!SmartHelpers.RegexMatch.TextContainsOnlyAnsiCcharachters(Name))
            {
                retList.Add(new SavableError("BaseBuildingBlock", "BaseBuildingBlock", Id, -1, SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));
            }

            return retList;
        }


        internal XElement TranslateElements(Language language, string elementName)
        {
            // Builds the translation element for one language from the caption and description
            // GetCaption and GetDescription return, plus each value's translated Attribute element
            // when the data type is translatable.
            bool translatedListValues = false;
            string cpt = GetCaption(language, true);
            string desc = GetDescription(language, true);
            var attributes = new XElement("Attributes");

            if (Values.Any() && ValueDataType.BoolProperties.IsLanguageTranslatable)
            {
                foreach (var val in Values)
                {
                    // Values whose TranslateElement returns null are left out, and one non-null
                    // value is enough to include the Attributes block.
                    var valElem = val.TranslateElement(language, "Attribute");
                    if (valElem != null)
                    {
                        translatedListValues = true;
                        attributes.Add(valElem);
                    }
                }
            }

            // Returns null when there is no caption, no description and no value translation, so
            // callers can skip the parameter entirely.
            if (String.IsNullOrEmpty(cpt)
                  && String.IsNullOrEmpty(desc) && !translatedListValues)
                return null;

            var basicEle = new XElement(elementName);
            basicEle.Add(new XAttribute("Id", Id));
            if (!String.IsNullOrEmpty(cpt))
                basicEle.Add(new XElement("Caption", cpt));
            if (!String.IsNullOrEmpty(desc))
                basicEle.Add(new XElement("Description", desc));
            if (translatedListValues)
                basicEle.Add(attributes);

            return basicEle;
        }

        internal override void LoadTranslatedElement(Language language, XElement xElementIn)
        {
            // The base class loads the parameter's own translated fields first; this override then
            // handles the values.
            base.LoadTranslatedElement(language, xElementIn);

            if (!xElementIn.Element("Attributes").IsObjNullOrEmpty())
            {
                foreach (var xelement in xElementIn.Element("Attributes").Elements("Attribute"))
                {
                    // Every Attribute needs an Id attribute, or this line throws. Ids no longer
                    // present in Values are skipped through the null-conditional call.
                    var id = Convert.ToInt32(xelement.Attribute("Id").Value);
                    var val = Values.GetById(id);
                    val?.LoadTranslatedElement(language, xelement);
                }
            }
        }

        #endregion
    }
}
