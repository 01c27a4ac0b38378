/*
 * Loads the table of report data types from an XML file named in the application configuration and
 * answers lookups by id or by name. Every loaded item is stored in both a dictionary keyed by Id
 * and a list, and the lookups query the list. LoadList must run before GetById or GetByName can
 * find anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using static InterLayer.InterLayer;

namespace InterLayer.Wizard
{
    /// <summary>
    /// Dictionary of database values
    /// </summary>
    [System.Serializable]
    public class WizardReportObjectEnhancedDataType
    {
        public Dictionary<int, WizardReportObjectDataType> WizardReportDataType
        {
            get { return _values; }
        }
        /// <summary>
        /// _values and _list are filled together by LoadFromXML and hold the same items in the same
        /// order.
        /// </summary>
        private Dictionary<int, WizardReportObjectDataType> _values = new Dictionary<int, WizardReportObjectDataType>();        
        private List<WizardReportObjectDataType> _list = new List<WizardReportObjectDataType>();
        /// <summary>
        /// constructor
        /// </summary>
        public WizardReportObjectEnhancedDataType()
        {
        }

        /// <summary>
        /// get value from name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public WizardReportObjectDataType GetByName(string name)
        {
            // The name match is ordinal and case-insensitive. It returns null when nothing matches
            // and throws InvalidOperationException when two items share a name that differs only
            // in case.
            return _list.Where(x => string.Compare(x.Value, name, System.StringComparison.OrdinalIgnoreCase) == 0).SingleOrDefault();
        }

        /// <summary>
        /// get value from id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public WizardReportObjectDataType GetById(int id)
        {
            // Dictionary.Add rejects duplicate ids during loading, so after a successful load this
            // finds at most one item, or null.
            return _list.Where(x => x.Id == id).SingleOrDefault();
        }

        public void LoadList()
        {
            // FileMode.Open throws when the configured file does not exist.
            using (FileStream strmIn = new FileStream(
                AppConfigInstance.XmlAppConfig.BaseStructures.XMLWizardReportObjectEnhancedDataTypesFilePath,
                FileMode.Open))
            {
                LoadFromStream(strmIn);
            }
        }
        private void LoadFromStream(Stream strmIn)
        {
            XElement xmlVariableValues = XElement.Load(strmIn);
            if (xmlVariableValues != null)
            {
                LoadFromXML(xmlVariableValues);
            }
            // On success the stream is closed after the XML has been parsed and copied into both
            // collections.
            strmIn.Close();
        }
        private void LoadFromXML(XElement element)
        {
            foreach (XElement xItem in element.Elements("WizardReportObjectEnhancedDataType"))
            {
                var wel = new WizardReportObjectDataType(
                    Convert.ToInt32(xItem.Attribute("Id").Value),
                     xItem.Value);
                // The dictionary is added to first, so a duplicate Id throws before the list
                // grows. This includes calling LoadList a second time. A missing Id attribute or a
                // non-numeric one throws while reading the item, and the item text is the
                // element's full text content.
                this._values.Add(wel.Id, wel);
                this._list.Add(wel);
            }
        }
    }
}
