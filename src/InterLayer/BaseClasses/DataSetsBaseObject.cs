/*
 * Generic base for the program's data objects, adding a parent link, a child list, a named group
 * and formulas on top of RawDataSetsBaseObject, which keeps the identity, captions, flags and
 * dirty state. The XML constructor and ToXmlBase form a read/write pair that uses the same element
 * names, and the DataRow constructor reads the matching columns. Each loading constructor runs the
 * base constructor first and then GeneralInit, so Childs and InRegions exist before optional
 * fields are applied. The self-referencing constraint on T lets Parrent, Childs and GenericGroup
 * hold the concrete derived type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml.Linq;

using InterLayer.LanguageSupport;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.BaseClasses.Formulas;
using SmartHelpers;

using InterLayer.Helpers;

using InterLayer.BaseClasses.Regions;
using static InterLayer.InterLayer;

namespace InterLayer.BaseClasses
{
    /// <summary>
    /// Extension of the project base class with all other nessesarry objects. It has a Parrent, Child, List notation, and
    /// a common name convention with the BaseObjec class. It has Captions and Discription also to explain the roles of an object
    /// of any type. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable()]
    public abstract class DataSetsBaseObject<T> : RawDataSetsBaseObject, IGeneralObject, IObjectSavable where T: DataSetsBaseObject<T>
    {

        #region Basic Structure

        public T Parrent { get; set; }
        public List<T> Childs { get; set; } 

        private GenericNamedGroup<T> _genericNamedGroup;

        /// <summary>
        /// Setting a group also copies its GroupGuId into groupGuIdCode, and setting null clears
        /// that code, so the stored code follows the assigned group; the loading constructors fill
        /// only groupGuIdCode and leave the group object unset.
        /// </summary>
        public GenericNamedGroup<T> GenericGroup
        {
            get { return _genericNamedGroup; }
            set
            {
                _genericNamedGroup = value;
                groupGuIdCode = value == null ?  null : value.GroupGuId;
            }
        }

        public BaseObjectFormulas Formulas { get; set; } = new BaseObjectFormulas();

        #endregion

        #region Startup paramenters

        protected DataSetsBaseObject()
        {
        }

        protected DataSetsBaseObject(int id, string name)  : base(id, name)
        {
            GeneralInit();
        }

        /// <summary>
        /// Preffered construktor for the child object with a Defined parrent
        /// </summary>
        protected DataSetsBaseObject(int id, string name, T parrent) : base(id,name)
        {
            this.Parrent = parrent;
            GeneralInit();
        }

        /// <summary>
        /// Every field here is optional: a missing or empty element keeps the value from
        /// GeneralInit or the property default. Visible, AllowCustomValues and
        /// AllowCustomDropDownValues must hold text that Boolean.Parse accepts, such as True or
        /// False in any case, or a FormatException is thrown.
        /// </summary>
        protected DataSetsBaseObject(XElement xElement) : base(xElement)
        { 
            GeneralInit();
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Caption")))
                this.Caption = xElement.Element("Caption").Value;
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Description")))
                this.Description = XmlTextEncoder.XmlDecode(xElement.Element("Description").Value);
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Visible")))
                this.Showable = Boolean.Parse(xElement.Element("Visible").Value);
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("AllowCustomValues")))
                this.AllowCustomValues = Boolean.Parse(xElement.Element("AllowCustomValues").Value);
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("AllowCustomDropDownValues")))
                this.AllowCustomDropDownValues = Boolean.Parse(xElement.Element("AllowCustomDropDownValues").Value);
            
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("GroupGuId")))
                this.groupGuIdCode = xElement.Element("GroupGuId").Value;
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("ObsoleteFromVersion")))
                this.ObsoleteFromVersion = xElement.Element("ObsoleteFromVersion").Value;
            // A legacy numeric regionMask is mapped to region objects and appended, which needs
            // the list GeneralInit created; if an InRegions element is also present, the next step
            // replaces the whole list, so the newer format wins.
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("regionMask")))
            {
                var oldStyleMask = Int64.Parse(xElement.Element("regionMask").Value);
                var polymorfizedRegions = IntLayer.DbRegions.GetByOldMask(oldStyleMask);
                this.InRegions.AddRange(polymorfizedRegions);
            }
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("InRegions")))
                this.InRegions = IntLayer.DbRegions.GetRegionsFromXml(xElement.Element("InRegions"));
        }

        /// <summary>
        /// Writes, onto an element the caller created, the fields the XML constructor reads back.
        /// Id is not written here, and RawDataSetsBaseObject's XML constructor throws without an
        /// Id, so reading the result needs an Id added elsewhere. Caption and Description go
        /// through the language-aware getters, so with a non-base language locked they may write
        /// translated text. A possitionIndex below zero omits pIndex. Always returns true.
        /// </summary>
        protected bool ToXmlBase(XElement xElement, int possitionIndex, int groupPossitionIndex)
        {
            xElement.Add(new XElement("Name", Name));
            xElement.Add(new XElement("Caption", Caption));
            xElement.Add(new XElement("Description", global::InterLayer.Helpers.XmlTextEncoder.XmlEncode(Description)));
            if (possitionIndex > -1)
                xElement.Add(new XAttribute("pIndex", possitionIndex));
            // Flags are written only when true; on reading, a missing element leaves the flag
            // false, so the round trip keeps the value.
            if (Showable)
                xElement.Add(new XElement("Visible", Showable));
            if (AllowCustomValues)
                xElement.Add(new XElement("AllowCustomValues", AllowCustomValues));
            if (AllowCustomDropDownValues)
                xElement.Add(new XElement("AllowCustomDropDownValues", AllowCustomDropDownValues));

            if (InRegions.Any())
            {
                xElement.Add(InRegions.ToRegionXml("InRegions"));
            }

            if (!string.IsNullOrEmpty(ObsoleteFromVersion))
                xElement.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));

            // The group is stored only as its GroupGuId, with the group's position in a pIndex
            // attribute on that node; the XML constructor reads the GUID text back into
            // groupGuIdCode.
            if (GenericGroup != null)
            {
                var ggrupNode = new XElement("GroupGuId", GenericGroup.GroupGuId);
                ggrupNode.Add(new XAttribute("pIndex", groupPossitionIndex));
                xElement.Add(ggrupNode);
            }

            return true;
        }

        /// <summary>
        /// Reads the same fields as the XML constructor from optional columns. Boolean columns go
        /// through Convert.ToBoolean on their text, so an empty or DBNull cell, whose text is
        /// empty, throws a FormatException. An empty ObsoleteFromVersion cell is skipped and the
        /// property stays null.
        /// </summary>
        protected DataSetsBaseObject(DataRow row) : base(row)
        {
            GeneralInit();
            if (row.Table.Columns.Contains("Caption"))
                Caption = row["Caption"].ToString();
            if (row.Table.Columns.Contains("Description"))
                Description = row["Description"].ToString();
            if (row.Table.Columns.Contains("Visible"))
                Showable = Convert.ToBoolean(row["Visible"].ToString());
            if (row.Table.Columns.Contains("AllowCustomValues"))
                AllowCustomValues = Convert.ToBoolean(row["AllowCustomValues"].ToString());
            if (row.Table.Columns.Contains("AllowCustomDropDownValues"))
                AllowCustomDropDownValues = Convert.ToBoolean(row["AllowCustomDropDownValues"].ToString());
            
            if (row.Table.Columns.Contains("groupGuId"))
                this.groupGuIdCode = row["groupGuId"].ToString();
            
            if (row.Table.Columns.Contains("ObsoleteFromVersion") && !string.IsNullOrEmpty(row["ObsoleteFromVersion"].ToString()))
                ObsoleteFromVersion = row["ObsoleteFromVersion"].ToString();

            if (row.Table.Columns.Contains("InRegionMask"))
                InRegions = IntLayer.DbRegions.GetRegionsFromStringLine(row["InRegionMask"].ToString());
        }

        /// <summary>
        /// Called by every loading constructor before optional fields are read; without it the
        /// region-mask AddRange would run on a null list. The parameterless constructor skips it,
        /// leaving Childs and InRegions null.
        /// </summary>
        private void GeneralInit()
        {
            Childs = new List<T>();
            InRegions = new DataBaseRegions();
        }

        #endregion

        #region Functionality for Internal management


        /// <summary>
        /// Objects match when both Id and Name are equal; null or anything that is not a
        /// DataSetsBaseObject&lt;T&gt; of the same T gives false. IsEqual below compares Id only.
        /// </summary>
        public bool Compare(object obj)
        {
            DataSetsBaseObject<T> other = obj as DataSetsBaseObject<T>;
            if (other == null)
                return false;
            if (other.Id == this.Id && other.Name == this.Name)
                return true;
            return false;
        }

        #endregion

        /// <summary>
        /// Loading, IsDirty, SetDirty and ResetId pass straight through to the
        /// RawDataSetsBaseObject implementations.
        /// </summary>
        public void Loading(bool loading = true)
        {
            base.Loading(loading);
        }

        public bool IsDirty()
        {
            return base.IsDirty();
        }

        public void SetDirty(bool dirty)
        {
            base.SetDirty(dirty);
        }

        #region Base class methods setup

        public bool IsEqual(DataSetsBaseObject<T> objIn)
        {
            if (objIn.Id != this.Id)
                return false;
            return true;
        }

        internal void ResetId(int id)
        {
            base.ResetId(id);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base version reports no errors as an empty collection, which PrintOutSavableErrors
        /// turns into an empty builder.
        /// </summary>
        public virtual SavableErrors IsSavable()
        {
            return new SavableErrors();
        }

        /// <summary>
        /// The tree node of the object for the editor, with the given nodes as its children; kinds with their own
        /// view override it.
        /// </summary>
        public virtual CTreeNode ToTreeViewNodes(CTreeNode parrentNode = null, List<CTreeNode> NodesToAttach = null, DataBaseRegions regions = null, bool coloring = false, System.Drawing.Color? overridedColor = null, string nodePrependix = null, System.Drawing.Font baseFont = null, bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
        {
            // Text is prefix, Name and Id, e.g. no prefix, Name Size and Id 4 give "Size  [Id = 4]
            // "; the key is TreeViewName, fixed for this instance, and Tag holds the object.
            var node = new CTreeNode(string.Format("{0}{1}  [Id = {2}] ", nodePrependix, Name, Id)) { Name = TreeViewName, Tag = this };
            if (baseFont != null)
                node.NodeFont = baseFont;
            if (overridedColor != null)
                node.ForeColor = overridedColor.Value;
            if (NodesToAttach != null)
                node.Nodes.AddRange(NodesToAttach.ToArray());
            return node;
        }

        #endregion

        /// <summary>
        /// Produces one line per error in the form Id:[ParrentId] Type: SavError, Note: Note; a
        /// null or empty collection gives an empty builder rather than null.
        /// </summary>
        public StringBuilder PrintOutSavableErrors(SavableErrors errors)
        {
            if (errors == null || errors.Count < 1)
                return new StringBuilder();
            var sb = new StringBuilder();
            foreach(var i in errors)
                sb.AppendLine($"Id:[{i.ParrentId}] Type: {i.SavError}, Note:{i.Note}");
            return sb;
        }
    }
}
