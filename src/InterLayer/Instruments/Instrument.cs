/*
 * Models an instrument that holds a list of variants and a KopaData record, and writes it as XML,
 * as a tree node and as a separate variant file per instrument. Every constructor starts Variants
 * as an empty list and ensures KopaInfoData is set. The XElement constructor then calls FromXml,
 * which fills Variants by looking up ids in IntLayer.InstrumentVariants. ToXml stores only variant
 * ids, while SaveVariantList writes each variant's full XML, through ToXmlVariants, into its own
 * file.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using System;
using static InterLayer.InterLayer;
using SmartHelpers;
using System.Drawing;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using InterLayer.AppConfiguration;

namespace InterLayer.Instruments
{
    /// <summary>
    /// Instrument class 
    /// </summary>
    [Serializable]
    public class Instrument : DataSetsBaseObject<Instrument>
    {
        /// <summary>
        /// Source tag put into each SavableError created by IsSavable.
        /// </summary>
        public const string TAG = "Instrument : DataSetsBaseObject<Instrument>";
        #region variables
        #endregion //!variables

        #region Properties
        /// <summary>
        /// Instrument Variant list
        /// </summary>
        public List<InstrumentVariant> Variants { get; set; }
        /// <summary>
        /// Kopa code object.
        /// </summary>
        public KopaData KopaInfoData { get; private set; }
        #endregion //!Properties

        #region Methods

        #region Constructors
        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public Instrument(int id, string name)
            : base(id, name)
        {
            // KopaInfoData has a private setter, so this class sets it only in constructors and
            // FromXml; a missing record is replaced by an empty KopaData.
            if (KopaInfoData == null)
            {
                KopaInfoData = new KopaData();
            }

            Variants = new List<InstrumentVariant>();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="parrent"></param>
        public Instrument(int id, string name, Instrument parrent)
            : base(id, name, parrent)
        {
            if (KopaInfoData == null)
            {
                KopaInfoData = new KopaData();
            }

            Variants = new List<InstrumentVariant>();
        }
        /// <summary>
        /// Constructor or reading xml element file. 
        /// </summary>
        /// <param name="xElement"></param>
        public Instrument(XElement xElement)
            : base(xElement)
        {
            if (KopaInfoData == null)
            {
                KopaInfoData = new KopaData();
            }

            Variants = new List<InstrumentVariant>();
            // Must run after Variants is created, because FromXml adds to that list.
            FromXml(xElement);
        }
        /// <summary>
        /// Constructor for Sqlite data list
        /// </summary>
        /// <param name="row"></param>
        public Instrument(DataRow row)
            : base(row)
        {
            if (KopaInfoData == null)
            {
                KopaInfoData = new KopaData();
            }
            Variants = new List<InstrumentVariant>();
        }
        #endregion //!Constructors

        #region Xml Read/Write
        /// <summary>
        /// Xml Outpu method
        /// </summary>
        /// <param name="baseElement">Base element name kept on call basis</param>
        /// <param name="listIndex">Index in list of all Instruments (for matching references)</param>
        /// <param name="groupIndex">Index in group list (for matching references)</param>
        /// <returns></returns>
        public XElement ToXml(string baseElement, int listIndex, int groupIndex)
        {
            // pIndex is written only for a list index of 0 or more; passing -1 omits it.
            var retVal = new XElement(baseElement, new XAttribute("Id", this.Id));
            if (listIndex > -1)
            {
                retVal.Add(new XAttribute("pIndex", listIndex));
            }
            retVal.Add(new XElement("Name", this.Name));
            retVal.Add(new XElement("Caption", this.Caption));
            retVal.Add(new XElement("Description", this.Description));
            // A grouped instrument also writes its group GUID, with groupIndex as that element's
            // pIndex.
            if (GenericGroup != null)
            {
                var groupNode = new XElement("GroupGuId", GenericGroup.GroupGuId);
                groupNode.Add(new XAttribute("pIndex", groupIndex));
                retVal.Add(groupNode);
            }

            if (InRegions.Any())
            {
                retVal.Add(InRegions.ToRegionXml("InRegions"));
            }

            var variantsHolderObject = new InstrumentVariants();
            variantsHolderObject.CopyHeaderData(IntLayer.InstrumentVariants.ObjectHeaderDataValues);

            if (Variants.Any())
            {
                var variants = new XElement("Variants");
                retVal.Add(variants);
                foreach (var instrumentvariant in Variants)
                {
                    // Only each variant's Id is stored here; the full variant data goes to the
                    // file written by SaveVariantList.
                    var eVariant = new XElement("Variant", instrumentvariant.Id.ToString());
                    variants.Add(eVariant);
                    variantsHolderObject.Add(instrumentvariant, -1);
                }
            }


            // KopaData is always appended last, even when it is an empty record.
            retVal.Add(KopaInfoData.ToXml());
            return retVal;
        }
        /// <summary>
        /// Xml input element method
        /// </summary>
        /// <param name="xElement"></param>
        public void FromXml(XElement xElement)
        {

            // InRegions, Variants and KopaData are optional. A missing or empty element leaves the
            // value set by the constructor.
            if (!xElement.Element("InRegions").IsObjNullOrEmpty())
            {
                InRegions = IntLayer.DbRegions.GetRegionsFromXml(xElement.Element("InRegions"));
            }

            if (!xElement.Element("Variants").IsObjNullOrEmpty())
            {
                foreach (var variantNode in xElement.Element("Variants").Elements("Variant"))
                {
                    // Each Variant element's text is a variant id resolved through
                    // IntLayer.InstrumentVariants; non-numeric text makes Convert.ToInt32 throw.
                    var variantObject = IntLayer.InstrumentVariants.GetById(Convert.ToInt32(variantNode.Value));
                    this.Variants.Add(variantObject);
                }
            }

            if (!xElement.Element("KopaData").IsObjNullOrEmpty())
            {
                KopaInfoData = KopaData.FromXml(xElement.Element("KopaData"));
            }
        }
        #endregion //!Xml Read/Write

        /// <summary>
        /// Overrided IsSavable method
        /// </summary>
        /// <returns></returns>
        public override SavableErrors IsSavable()
        {
            var errorsFound = new SavableErrors();
            // Name and Caption are both required. Each missing one adds its own MissingOrNull
            // error, so the result holds 0, 1 or 2 errors.
            if (string.IsNullOrEmpty(Name))
            {
                errorsFound.Add(new SavableError(TAG, null, Id, -1, SavableErrorEnum.MissingOrNull, "Name is not allowed null or missing!"));
            }
            if (string.IsNullOrEmpty(Caption))
            {
                errorsFound.Add(new SavableError(TAG, null, Id, -1, SavableErrorEnum.MissingOrNull, "Caption is not allowed null or missing!"));
            }

            return errorsFound;
        }
        /// <summary>
        /// Overridded TreeView Nodes Creation method
        /// </summary>
        /// <param name="parrentNode"></param>
        /// <param name="NodesToAttach"></param>
        /// <param name="regions"></param>
        /// <param name="coloring"></param>
        /// <param name="overridedColor"></param>
        /// <param name="nodePrependix">Text to be added in beginning of node</param>
        /// <param name="baseFont">Font to be setuped in node</param>
        /// <param name="removeNonMatchedInRegion">should outer nodes be removed</param>
        /// <param name="removeInDevelopmentRegion">should development be removed</param>
        /// <returns></returns>
        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode,
                                                  List<CTreeNode> NodesToAttach,
                                                  DataBaseRegions regions = null,
                                                  bool coloring = false,
                                                  Color? overridedColor = null,
                                                  string nodePrependix = null,
                                                  Font baseFont = null,
                                                  bool removeNonMatchedInRegion = false,
                                                  bool removeInDevelopmentRegion = false)

        {
            // Node text is the name and the Tag is this instrument. Each variant becomes a child
            // node built with its own InRegions and with coloring on.
            var retNode = new CTreeNode(this.Name)
            {
                Text = Name,
                Name = TreeViewName,
                Tag = this
            };
            if (coloring)
            {
                // With coloring, the instrument node itself is drawn DarkOliveGreen.
                retNode.ForeColor = Color.DarkOliveGreen;
            }
            foreach (InstrumentVariant iVar in Variants)
            {
                retNode.Nodes.Add(iVar.ToTreeViewNodes(null, null, iVar.InRegions, true));
            }
            return retNode;


        }
        public SavableErrors SaveVariantList()
        {
            var errorList = AreVariantsSavable();

            // Nothing is written when AreVariantsSavable reports errors. The same list is returned
            // either way, so the caller can show it.
            if (errorList.Count == 0)
            {
                var outNodes = ToXmlVariants("SingleInstrumentVariantHolder");

                // One file per instrument, named from its Id, e.g. Id 42 gives Instrument_42.xml
                // in the configured variants folder. Saving replaces an existing file of that
                // name.
                var filename = "Instrument_" + this.Id + ".xml";
                var saveFullPathFileName = System.IO.Path.Combine(AppConfigInstance.XmlAppConfig.Instruments.XMLInstrumentVariantsFolderPath, filename);

                // The folder is created on first save if it is missing.
                if (!System.IO.Directory.Exists(AppConfigInstance.XmlAppConfig.Instruments.XMLInstrumentVariantsFolderPath))
                {
                    System.IO.Directory.CreateDirectory(AppConfigInstance.XmlAppConfig.Instruments.XMLInstrumentVariantsFolderPath);
                }
                outNodes.Save(saveFullPathFileName);

            }

            return errorList;
        }
        /// <summary>
        /// Xml Outpu method
        /// </summary>
        /// <param name="baseElement">Base element name kept on call basis</param>
        /// <returns></returns>
        public XElement ToXmlVariants(string baseElement)
        {
            // Unlike ToXml, Id and Name are attributes here, and every variant is written in full
            // through its own ToXml under a Variant element.
            var retVal = new XElement(baseElement,
                new XAttribute("Id", this.Id),
                new XAttribute("Name", this.Name));

            if (Variants.Any())
            {
                var variantsElement = new XElement("Variants");
                retVal.Add(variantsElement);

                foreach (var variant in Variants)
                {
                    variantsElement.Add(variant.ToXml("Variant"));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Variants save check
        /// </summary>
        /// <returns></returns>
        private SavableErrors AreVariantsSavable()
        {
            return new SavableErrors();
        }
        #endregion //!Methods

    }
}
