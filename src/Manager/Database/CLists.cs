/*
 * Keeps the application's lists in a static, lazily built cache that is backed by an XML file in
 * the application data folder. XDoc loads that file on first use, or creates it with an empty
 * Lists root if it does not exist. Parameters then builds one CListParameter per Parameter element
 * in the file. SaveList writes a bound value list into the element that matches the id and the
 * current culture, then saves the whole file. EraseList only refills the values of a cached
 * parameter and leaves the file untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Manager.Util;
using System.IO;
using System.Xml.Linq;
using System.ComponentModel;
using Manager.AppUtility;
using System.Collections;

namespace Manager.Database
{
    public static class CLists
    {
        const string _keyParameters = "Lists";
        private static BindingList<CListParameter> m_Parameters;
        private static string m_DataSourcePath = Path.Combine(Constants.ApplicationDataFolder, "ApplicationLists.xml");
        static XElement _Doc = null;

        public static BindingList<CListParameter> Parameters
        {
            get {
                if (m_Parameters == null)
                {
                    // AssignListParameters assigns m_Parameters before it reads Parameters, so the
                    // later calls to the getter find a non-null list and do not recurse. The flags
                    // lock the grid against adding or removing parameters but still allow their
                    // values to be edited.
                    AssignListParameters();
                    Parameters.AllowNew = false;
                    Parameters.AllowRemove = false;
                    Parameters.AllowEdit = true;
                }
                return m_Parameters; 
            }
            set { m_Parameters = value; }
        }
        public static XElement XDoc
        {
            // If loading fails, _Doc stays null and the next access tries again.
            get { if (_Doc == null) { _XDoc(); } return _Doc; }
        }
        static void AssignListParameters()
        {
            m_Parameters = new BindingList<CListParameter>();
            XElement doc = CLists.XDoc;
            // When the file could not be read, the cache stays as an empty list.
            if (doc == null) return;
            var lists = doc.Descendants(MStructure.Parameter.ToString());
            foreach (XElement el in lists)
            {
                Parameters.Add(new CListParameter(el));
            }
        }
        static void _XDoc()
        {
            try
            {
                FileInfo f = new FileInfo(m_DataSourcePath);
                if (!f.Exists)
                {
                    if (!f.Directory.Exists)
                    {
                        DirectoryInfo d = Directory.CreateDirectory(f.DirectoryName);
                    }
                    _Doc = new XElement(_keyParameters, "");
                    _Doc.Save(m_DataSourcePath);
                }
                else
                {
                    _Doc = XElement.Load(m_DataSourcePath);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so callers see a null XDoc instead of an
                // exception.
                Logger.Exception("10", ex);
            }
        }
        public static void SaveList(int parameterId, object datasource)
        {
            // A datasource of any other type is ignored without notice.
            if (datasource is BindingList<StringValue>)
            {
                try
                {
                    // Among all descendants with a matching Id, only one whose Culture equals the
                    // current culture name is taken. For example, if id 3 is stored with Culture
                    // en-US and the current culture is fr-FR, nothing matches, so a new element is
                    // added. If XDoc is null, this line throws and the catch below logs it.
                    XElement xparameter = CLists.XDoc.Descendants().Where((XElement c) => (string)c.Attribute(MStructure.Id.ToString()) == parameterId.ToString())
                        .FirstOrDefault((XElement c) => c.Attribute(MStructure.Culture.ToString()) != null
                            ? c.Attribute(MStructure.Culture.ToString()).Value == CultureInfo.CurrentCulture.ToString()
                            : false);
                    if (xparameter == null)
                    {
                        xparameter = new XElement(MStructure.Parameter.ToString(),
                            new XAttribute(MStructure.Id.ToString(), parameterId),
                            new XAttribute(MStructure.Culture.ToString(), CultureInfo.CurrentCulture.ToString()));
                        CLists.XDoc.Add(xparameter);
                    }
                    // RemoveNodes drops the old Value children but keeps the Id and Culture
                    // attributes.
                    xparameter.RemoveNodes();
                    BindingList<StringValue> values = datasource as BindingList<StringValue>;
                    foreach (StringValue value in values)
                    {
                        xparameter.Add(new XElement(MStructure.Value.ToString(), value.SValue));
                    }
                    CLists.XDoc.Save(m_DataSourcePath);
                }
                catch (Exception ex)
                {
                    Logger.Exception("51", ex);
                }
            }
        }
        /// <summary>
        /// Returns the first cached parameter with the id and empties its values as a side effect.
        /// Returns null when no parameter has that id.
        /// </summary>
        static CListParameter _parameter(int parameterId)
        {
            CListParameter parameter = null;
            parameter = Parameters.FirstOrDefault(p => p.ParameterId == parameterId);
            if (parameter != null)
            {
                parameter.Values.Clear();
            }
            return parameter;
        }

        /// <summary>
        /// Replaces the cached values in memory only. The XML file changes only when SaveList is
        /// called.
        /// </summary>
        public static void EraseList(int parameterId, IEnumerable<string> enumerable)
        {
            CListParameter parameter = _parameter(parameterId);
            if (parameter == null) return;
            foreach (string s in enumerable)
            {
                parameter.Values.Add(new StringValue(s));
            }
        }
    }
}
