/*
 * Manages a two-level set of regions: master regions, each owning a ChildRegions list whose
 * members carry bit mask values. Selections of regions are compared and filtered with bitwise AND
 * and OR over those masks. The collection loads from XML or an SQLite table, saves to XML, and
 * builds a tree of masters, children and the certificates placed in each child. A selection of
 * regions is stored as one combined child mask per master, either as XML elements or as a
 * "masterId-mask;" string. Each Add overload tracks the largest mask and Id seen, which drive the
 * next mask and Id handed out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.Certificates;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using TraceAndConsoleHelper;
using static InterLayer.InterLayer;

namespace InterLayer.BaseClasses.Regions
{
    [Serializable]
    public class DataBaseRegions : DataSetsBaseList<DataBaseRegion, DataBaseRegions>, IMaskInterface
    {
        #region Const items
        public const string c_root = "DataBaseRegions";
        public const string c_MasterElement = "DataBaseMasterRegion";
        public const string c_elements = "ChildRegions";
        public const string c_element = "DataBaseRegion";
        public const string IN_REGIONS = "InRegions";
        #endregion

        /// <summary>
        /// TAG is used as the source name in the SavableError entries that IsSavable produces.
        /// </summary>
        string TAG = typeof(DataBaseRegions).ToString();
        public DataBaseRegions() : base()
        {
        }

        #region Properties

        /// <summary>
        /// These are updated only by the Add overloads below. GetNextMaskForChildRegions doubles
        /// MaximumChildRegion, and GetNexIdForChildRegion adds one to MaximumChildId.
        /// </summary>
        public long MaximumChildRegion { get; internal set; }
        public int MaximumChildId { get; internal set; }
        #endregion

        public override SavableErrors SaveList()
        {
            SavableErrors errors = this.IsSavable();
            // The XML file is written only when IsSavable reports no errors. The errors are
            // returned in either case.
            if (errors.Count == 0) this.ToXml().Save(AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseRegionsFilePath);
            return errors;
        }

        /// <summary>
        /// All master regions of the loaded schema, each with its child regions.
        /// </summary>
        public static DataBaseRegions GetRegions()
        {
            return IntLayer.DbRegions;
        }

        public DataBaseRegion GetFromChildsById(int baseId, int childId)
        {
            DataBaseRegion parrent = this.GetById(baseId);
            // Returns null when the master is missing. It returns the child lookup's own result
            // when the child is missing.
            if (parrent != null) return parrent.ChildRegions.GetById(childId);
            return null;
        }

        internal DataBaseRegions GetByOldMask(long mask)
        {
            DataBaseRegions retRegions = new DataBaseRegions();
            foreach (var region in this)
            {
                foreach (var cregion in region.ChildRegions)
                {
                    // This method matches on OldMaskValue, not MaskValue. A matching child causes
                    // its master to be cloned into the result once, and the child clone is then
                    // added under that master clone, found again by Id.
                    if ((cregion.OldMaskValue & mask) > 0)
                    {
                        if (!retRegions.Contains(region)) retRegions.Add(region.Clone());
                        retRegions.Single(x => x.Id == region.Id).ChildRegions.Add(cregion.Clone());
                    }
                }
            }
            return retRegions;
        }

        public DataBaseRegions GetByMask(long mask)
        {
            DataBaseRegions retRegions = new DataBaseRegions();
            foreach (var reg in this)
            {
                // This compares each master's own MaskValue with the given mask and copies the
                // master's clone, not its children.
                if ((reg.MaskValue & mask) > 0 && !retRegions.Contains(reg)) retRegions.Add(reg.Clone());
            }
            return retRegions;
        }

        public override void LoadFromXml(XElement element)
        {
            this.LoadHeaderAndGroupDataFromXml(element);

            var headervalue = ObjectHeaderDataValues;
            foreach (XElement x in element.Element(c_root).Elements(c_MasterElement))
            {
                DataBaseRegion regionItem = DataBaseRegion.FromXml(x);
                regionItem.IsMasterRegion = true;
                // Every master element is expected to hold a ChildRegions element. If that element
                // is absent, Element returns null and the loop throws.
                foreach (XElement regXml in x.Element(c_elements).Elements(c_element))
                {
                    DataBaseRegion chRegionItem = DataBaseRegion.FromXml(regXml);
                    // The Parrent link is set on each child, and ContainsRegion relies on that
                    // link for non-master regions.
                    chRegionItem.Parrent = regionItem;
                    chRegionItem.IsMasterRegion = false;
                    regionItem.ChildRegions.Add(chRegionItem);
                }
                this.Add(regionItem);
            }

        }

        public override XElement ToXml()
        {
            XElement rootTmp = CreateBaseXmlNode(this.ObjectHeaderDataValues, "DataBaseRegionObjects");
            XElement mainElem = new XElement(c_root);
            foreach (DataBaseRegion elem in this)
            {
                mainElem.Add(elem.ToXml());
            }
            rootTmp.Add(mainElem);
            return rootTmp;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = default(Font))
        {
            // A synthetic root region with Id -1 heads the tree, and its NodeKey is "-1".
            DataBaseRegion rootTmp = new DataBaseRegion(-1, c_root);
            CTreeNode retNode = new CTreeNode(rootTmp.Name);
            retNode.Tag = rootTmp;
            retNode.NodeKey = "-1";
            foreach (DataBaseRegion elem in this)
            {
                CTreeNode retNodeElem = new CTreeNode(string.Format("{1} [Id = {0}, maskValue = {2}]", elem.Id, elem.Caption, elem.MaskValue));
                retNodeElem.Tag = elem;
                retNodeElem.NodeKey = elem.Id.ToString();
                retNode.Nodes.Add(retNodeElem);
                foreach (DataBaseRegion reg in elem.ChildRegions)
                {
                    CTreeNode retNodeReg = new CTreeNode(string.Format("{1} [Id = {0}, maskValue = {2}]", reg.Id, reg.Caption, reg.MaskValue));
                    retNodeReg.Tag = reg;
                    retNodeReg.NodeKey = reg.Id.ToString();
                    retNodeElem.Nodes.Add(retNodeReg);

                    // Under each child region, a node is added for every certificate whose
                    // InRegions contain that child. For a child, containment means its parent
                    // master is present and the masks overlap.
                    foreach (Certificate cert in IntLayer.Certificates.Where(x => x.InRegions.ContainsRegion(reg)))
                    {
                        var certNode = new CTreeNode(cert.ToString());
                        certNode.Tag = cert;
                        certNode.NodeKey = cert.Id.ToString();

                        retNodeReg.Nodes.Add(certNode);
                    }
                }
            }
            return retNode;
        }

        public override void LoadFromSqLite(string path)
        {
            bool IntegratedSecurityPreUse = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;

            SqlLitePhyInterface.SqlLitePhyInterface sqlph = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, IntegratedSecurityPreUse);

            // Master rows are those with a null ParentRegion. Each master then gets one more query
            // for the rows whose ParentRegion equals its Id.
            var mastTable = sqlph.GetDataTable($"SELECT * FROM {c_root} WHERE ParentRegion IS NULL");
            mastTable.Rows.Cast<DataRow>().Select(row => DataBaseRegion.FromSqLite(row)).ToList().ForEach(reg => this.Add(reg));
            ForEach(x => x.IsMasterRegion = true);
            foreach (var row in this)
            {
                var ChildTable = sqlph.GetDataTable($"SELECT * FROM {c_root} WHERE ParentRegion = {row.Id}");
                foreach (DataRow rowDB in ChildTable.Rows)
                {
                    DataBaseRegion item = DataBaseRegion.FromSqLite(rowDB);
                    item.Parrent = row;
                    row.ChildRegions.Add(item);
                }
            }
        }

        public long MaskValue
        {
            // The value is recomputed on every read by OR-ing the items' masks. For example,
            // children with masks 1 and 4 give 5.
            get { return this.CalculateRegionMask(); }
        }

        public long CalculateRegionMask()
        {
            long calc = 0;
            foreach (var item in this)
            {
                calc |= item.MaskValue;
            }
            return calc;
        }

        internal DataBaseRegions GetRegionsFromXml(XElement xElement)
        {
            DataBaseRegions retForThis = new DataBaseRegions();
            IEnumerable<XElement> masterMasks = xElement.Elements("childRegionMask");
            foreach (XElement master in masterMasks)
            {
                // Each childRegionMask element names a master through its masterRegionId attribute
                // and holds the OR of the selected children's masks, the form ToRegionXml writes.
                // Single throws if that master Id is not in this collection.
                int masterToCopy = Convert.ToInt32(master.Attribute("masterRegionId").Value);
                long maskValue = Convert.ToInt64(master.Value);

                DataBaseRegion regionFound = this.Single(x => x.Id == masterToCopy).Clone();
                foreach (var cReg in this.Single(x => x.Id == masterToCopy).ChildRegions.GetByMask(maskValue))
                {
                    regionFound.ChildRegions.Add(cReg);
                }
                retForThis.Add(regionFound);
            }
            return retForThis;
        }

        internal DataBaseRegions GetRegionsFromStringLine(string dataIn)
        {
            DataBaseRegions retForThis = new DataBaseRegions();
            // Entries are separated by ';' and shaped "masterId-mask". A leading '-' marks a
            // negative master Id, and empty entries such as a trailing ';' are skipped. For
            // example, "-3-5;2-1" selects master -3 with the children covered by mask 5 (masks 1
            // and 4), and master 2 with the child of mask 1.
            foreach (string masterVal in dataIn.Split(';'))
            {
                if (string.IsNullOrEmpty(masterVal)) continue;
                int movement = 1;
                string val = masterVal;
                if (val.StartsWith("-"))
                {
                    movement = -1;
                    val = val.TrimStart('-');
                }
                string[] subVal = val.Split('-');
                int masterToCopy = Convert.ToInt32(subVal[0]) * movement;
                long maskValue = Convert.ToInt64(subVal[1]);

                DataBaseRegion regionFound = this.Single(x => x.Id == masterToCopy).Clone();
                foreach (var cReg in this.Single(x => x.Id == masterToCopy).ChildRegions.GetByMask(maskValue))
                {
                    regionFound.ChildRegions.Add(cReg);
                }
                retForThis.Add(regionFound);
            }
            return retForThis;
        }

        internal XElement ToRegionXml(string naming)
        {
            XElement regions = new XElement(naming);
            foreach (DataBaseRegion rt in this)
            {
                // Writes one element per master holding the OR of its children's masks.
                XElement tr = new XElement("childRegionMask", rt.ChildRegions.CalculateRegionMask());
                tr.Add(new XAttribute("masterRegionId", rt.Id));
                regions.Add(tr);
            }
            return regions;
        }

        public bool IsSameRegions(DataBaseRegions regions)
        {
            if (regions == null) return false;
            // Two selections are equal when they have the same master Ids and the same combined
            // child mask per master. Order and child identity beyond the mask are ignored.
            if (this.Count != regions.Count) return false;
            foreach (var mastReg in this)
            {
                var foundReg = regions.SingleOrDefault(x => x.Id == mastReg.Id);
                if (foundReg == null) return false;
                if (mastReg.ChildRegions.MaskValue != foundReg.ChildRegions.MaskValue) return false;
            }
            return true;
        }

        public bool ContainsRegion(DataBaseRegion region)
        {
            // A master counts as contained when its Id is present. A child counts when its parent
            // master is present and that master's combined child mask overlaps the child's mask.
            if (region.IsMasterRegion)
            {
                return this.GetById(region.Id) != null;
            }
            else
            {
                DataBaseRegion mast = this.GetById(region.Parrent.Id);
                if (mast == null) return false;
                if ((mast.ChildRegions.MaskValue & region.MaskValue) == 0) return false; //Not contained in masterRegion mask
                return true;
            }
        }

        public bool ContainsRegions(DataBaseRegions regions)
        {
            if (regions == null) return false;
            // The first test uses the OR of the masters' own masks. Each master in regions then
            // needs its child mask to be a superset here. For example, a local mask of 7 covers 5,
            // but does not cover 8.
            if ((this.MaskValue & regions.MaskValue) != regions.MaskValue) return false;
            foreach (DataBaseRegion comparingRegion in regions)
            {
                if ((this.GetById(comparingRegion.Id).ChildRegions.MaskValue & comparingRegion.ChildRegions.MaskValue) != comparingRegion.ChildRegions.MaskValue) return false;
            }
            return true;
        }

        public bool ContainsAnyOfRegions(DataBaseRegions regions)
        {
            // Two empty selections count as overlapping. Otherwise the result is true as soon as
            // one master appears on both sides with overlapping child masks.
            if (this.MaskValue == 0 && regions.MaskValue == 0) return true; // If all empty
            if ((this.MaskValue | regions.MaskValue) <= 0) return false; // If no mask values in any of regions
            foreach (DataBaseRegion regA in regions)
            {
                DataBaseRegion foundReg = this.GetById(regA.Id);
                if (foundReg == null) continue;
                if ((regA.ChildRegions.CalculateRegionMask() & foundReg.ChildRegions.CalculateRegionMask()) > 0) return true; // if any more found..
            }
            return false;
        }

        public bool ContainsMasterRegion(int masterRegionId)
        {
            if (this.Any(x => x.Id == masterRegionId)) return true;
            return false;
        }

        public new void Add(DataBaseRegion region)
        {
            // Every Add overload updates the largest mask and Id before handing the region to the
            // base list.
            if (region.MaskValue > this.MaximumChildRegion) this.MaximumChildRegion = region.MaskValue;
            if (region.Id > this.MaximumChildId) this.MaximumChildId = region.Id;
            base.Add(region, -1);
        }

        public new void Add(DataBaseRegion region, string groupName)
        {
            if (region.MaskValue > this.MaximumChildRegion) this.MaximumChildRegion = region.MaskValue;
            if (region.Id > this.MaximumChildId) this.MaximumChildId = region.Id;
            base.Add(region, groupName, -1);
        }

        public new void Add(DataBaseRegion region, GenericNamedGroup<DataBaseRegion> genericNamedGroup)
        {
            if (region.MaskValue > this.MaximumChildRegion) this.MaximumChildRegion = region.MaskValue;
            if (region.Id > this.MaximumChildId) this.MaximumChildId = region.Id;
            base.Add(region, genericNamedGroup, -1);
        }

        public long GetNextMaskForChildRegions()
        {
            // Masks are handed out as powers of two: 1 when nothing has been added, otherwise
            // double the largest. For example, a largest mask of 8 gives 16.
            if (this.MaximumChildRegion == 0) return 1;
            else return this.MaximumChildRegion * 2;
        }

        public int GetNexIdForChildRegion()
        {
            // An empty collection yields 0. Otherwise the result is one more than the largest Id
            // added, so Id 4 gives 5.
            if (!this.Any()) return 0;
            return this.MaximumChildId + 1;
        }

        public DataBaseRegions Clone(bool clearChilds = true)
        {
            // Each region is cloned with clearChilds passed through, and the clones go into a new
            // collection.
            IEnumerable<DataBaseRegion> cloned = this.Select(a => a.Clone(clearChilds));

            var retClone = new DataBaseRegions();
            retClone.AddRange(cloned);
            return retClone;
        }

        public SavableErrors IsSavable()
        {
            SavableErrors retErrors = new SavableErrors();
            // Three kinds of error are collected: a header version newer than this code, a locked
            // non-base language (Id above -1), and each region's own errors.
            if (!this.ObjectHeaderDataValues.isComptabileVersion()) // If base version is greater that this InterLayer version
            {
                retErrors.Add(new SavableError(TAG, "Null", -2, -2, SavableErrorEnum.InterLayerVersionMissmatch, "InterLayer saved with newer version than yours!"));
            }
            if (IntLayer.LockedLanguage != null && IntLayer.LockedLanguage.Id > -1) // if in locked language
            {
                retErrors.Add(new SavableError(TAG, "Null", -2, -2, SavableErrorEnum.GeneralError, "Can only save when locked base language!"));
            }

            foreach (DataBaseRegion region in this)
            {
                retErrors.AddRange(region.IsSavable());
            }
            return retErrors;
        }

        public override bool SaveTranslatedLanguage(Language language)
        {
            // The translation file goes to
            // BaseStructuresFolder/LanguageSupport/<LanguagePackFolder>/<LanguageCodeForFiles>_WorkingRegions.xml.
            // The directory is created if it is missing.
            string path = System.IO.Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            var dirCheck = new System.IO.DirectoryInfo(path);
            if (!dirCheck.Exists) dirCheck.Create();

            XElement root = new XElement("RegionsTranslatedObjects");
            root.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
            root.Add(new XElement("TranslateVersion", 1));

            XElement genericTranlated = this.TranslateGroups(language);
            if (genericTranlated.Elements().Any()) root.Add(genericTranlated);

            XElement regionsTranslated = new XElement("RegionsTranslated");
            foreach (var region in this)
            {
                XElement regTranslated = region.TranslateElements(language, "RegionTranslated");
                if (regTranslated != null) regionsTranslated.Add(regTranslated);
            }
            // When there is nothing to translate, no file is written and the call still reports
            // success. When only group translations exist, an empty RegionsTranslated element is
            // still written, which LoadTranslatedLanguage expects to find.
            if (!regionsTranslated.Elements().Any() && !genericTranlated.Elements().Any()) return true; // Null translated files.
            root.Add(regionsTranslated);

            try
            {
                string fileSave = System.IO.Path.Combine(path, language.LanguageCodeForFiles + "_WorkingRegions.xml");
                root.Save(fileSave);
            }
            catch (Exception)
            {
                // Any failure while saving is reported as false rather than thrown.
                return false;
            }
            return true;
        }

        public override bool LoadTranslatedLanguage(Language language)
        {
            string path = System.IO.Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);

            var dirCheck = new System.IO.DirectoryInfo(path);
            // A missing directory or file returns false. Translated items whose Id is not found
            // are skipped.
            if (!dirCheck.Exists) return false;
            string fileLoad = System.IO.Path.Combine(path, language.LanguageCodeForFiles + "_WorkingRegions.xml");
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileLoad);
            if (!fileInfo.Exists) return false;

            XElement root = this.LoadGenericXml(fileInfo);
            this.LoadTranlatedGroups(language, root.Element("GenericGroups"));
            foreach (var item in root.Element("RegionsTranslated").Elements("RegionTranslated"))
            {
                int itemId = Convert.ToInt32(item.Attribute("Id").Value);
                DataBaseRegion baseFound = this.GetById(itemId);
                if (baseFound == null) continue; // continue if not found any base item..
                baseFound.TranslateBaseElement(language, item);
            }
            return true;
        }

        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            bool IntegratedSecurityPreUse = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            SqlLitePhyInterface.SqlLitePhyInterface sqlph = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, IntegratedSecurityPreUse, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);

            // Master rows have BaseId '-1'. Child rows carry their master's Id in BaseId and are
            // read as a 64-bit integer when matched. Child rows whose master is not found are
            // ignored.
            var dataTable = sqlph.GetDataTable($"SELECT * FROM {c_root} WHERE LangId = {language.Id} AND BaseId = '-1'");
            var dataTableChilds = sqlph.GetDataTable($"SELECT * FROM {c_root} WHERE LangId = {language.Id} AND BaseId <> '-1'");

            foreach (DataRow item in dataTable.Rows)
            {
                int itemId = Convert.ToInt32(item["Id"]);

                DataBaseRegion parrentRegion = this.GetById(itemId);
                var childRegions = dataTableChilds.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("BaseId") == itemId);
                if (parrentRegion == null) continue; // continue if not found any item..
                parrentRegion.SetTranslatedCaption(language, item["Caption"].ToString());
                parrentRegion.SetTranslatedDescription(language, item["Description"].ToString());

                foreach (var childRow in childRegions)
                {
                    int itemChildId = Convert.ToInt32(childRow["Id"]);
                    DataBaseRegion childReg = parrentRegion.ChildRegions.GetById(itemChildId);
                    if (childReg == null) continue;
                    childReg.SetTranslatedCaption(language, childRow["Caption"].ToString());
                    childReg.SetTranslatedDescription(language, childRow["Description"].ToString());
                }
            }
            return true;
        }
    }

    /// <summary>
    /// A plain list of SimplifiedRegion with no added behaviour.
    /// </summary>
    [Serializable]
    public class SimplifiedRegions : List<SimplifiedRegion>
    {
        public SimplifiedRegions() : base()
        {
        }
    }
}
