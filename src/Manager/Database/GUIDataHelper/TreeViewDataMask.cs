/*
 * Builds and edits the XML elements behind tree-view nodes for structure objects and measurements,
 * and turns a node into its parameter collection. The static factories make new elements from node
 * data. AddElementToXML puts such an element under a named group child, inserting it or replacing
 * the one with the same Id attribute. SetNamingParameterValue keeps one Parameter entry's Value
 * attribute equal to the node's Name. The instance wrapper holds a node and looks up its base
 * object by ObjectID before handing over to ParameterHelper.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using InterLayer.Common;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public class TreeViewDataMask
    {
        private ITreeViewData _tvData;

        public TreeViewDataMask(ITreeViewData data)
        {
            _tvData = data;
        }

        public ITreeViewData TvData
        {
            get { return _tvData; }
            set { _tvData = value; }
        }

        public PropertyParameterCollection GetParameterCollection()
        {
            // The base object is looked up again on each call, using the current ObjectID of the
            // wrapped node.
            SelectedObject selObj = new SelectedObject { TvData = _tvData, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(_tvData.ObjectID) };

            return ParameterHelper.getParameterCollection(selObj);
        }

        public static void AddElementToXML(ITreeViewData tvdata,
            string elementGroup, int id, XElement parameterXml)
        {
            int searchId = id;
            // The group child is created empty when absent, so the lookup below always has a
            // parent to search.
            if (tvdata.Element.Element(elementGroup) == null)
                tvdata.Element.SetElementValue(elementGroup, "");
            XElement lookup = null;
            // Matching compares the decimal text of id with the Id attribute text, so id 7 matches
            // Id="7" but not Id="07"; children without an Id attribute never match.
            lookup = tvdata.Element.Element(elementGroup)
                .Elements().FirstOrDefault<XElement>(c => searchId.ToString().Equals((string)c.Attribute(MStructure.Id.ToString())));
            // Only the first match is replaced, and ReplaceWith keeps it at the same position
            // among its siblings.
            if (lookup == null)
                tvdata.Element.Element(elementGroup).Add(parameterXml);
            else
                lookup.ReplaceWith(parameterXml);
        }

        public static XElement CreateXMLStructureObject(TVDStructureObject tvdata)
        {
            XElement retVal = new XElement(MStructure.StructureObject.ToString());
            retVal.SetAttributeValue(MStructure.Id.ToString(), tvdata.Id);
            retVal.SetElementValue(MStructure.Name.ToString(), tvdata.Name);
            retVal.SetElementValue(MStructure.ParentID.ToString(), tvdata.ParentID);
            retVal.SetElementValue(MStructure.ObjectID.ToString(), (int)tvdata.ObjectID);
            // Both child containers start empty so later code can add to them directly.
            retVal.SetElementValue(MStructure.Measurements.ToString(), "");
            retVal.SetElementValue(MStructure.Parameters.ToString(), "");
            var baseObject = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById((int)tvdata.ObjectID);
            // The naming parameter is seeded with the node's Name, the same Value that
            // SetNamingParameterValue later writes.
            if (baseObject != null && baseObject.ObjectNamingParameter != null)
            {
                int paramId = baseObject.ObjectNamingParameter.Id;
                XElement structureParam = new XElement(MStructure.Parameter.ToString());
                structureParam.SetAttributeValue(MStructure.Id.ToString(), paramId);
                structureParam.SetAttributeValue(MStructure.Value.ToString(), tvdata.Name);
                retVal.Element(MStructure.Parameters.ToString()).Add(structureParam);
            }
            return retVal;
        }

        public static XElement CreateXMLMeasurement(TVDMeasurement tvdata)
        {
            XElement retVal = new XElement(MStructure.Measurement.ToString());
            retVal.SetAttributeValue(MStructure.Id.ToString(), tvdata.Id);
            retVal.SetElementValue(MStructure.BaseID.ToString(), tvdata.BaseId);
            retVal.SetElementValue(MStructure.MeasurementID.ToString(), (int)tvdata.ObjectID);
            // Status is read through .Value, so it must be set before this is called.
            retVal.SetElementValue(MStructure.Status.ToString(), (int)tvdata.Status.Value);
            retVal.SetElementValue(MStructure.MeasurementParameters.ToString(), "");

            // The InstrumentGuid element is left out entirely when no instrument is attached.
            if (tvdata.Instrument != null)
            {
                retVal.SetElementValue(MStructure.InstrumentGuid.ToString(), tvdata.Instrument.GuId);
            }
            return retVal;
        }

        public static void SetNamingParameterValue(TVDStructureObject data, int parameterId)
        {
            // Nothing is written when the node has no backing element.
            if (data.Element != null)
            {
                if (data.Element.Element(MStructure.Parameters.ToString()) == null)
                    data.Element.SetElementValue(MStructure.Parameters.ToString(), "");
                // The lookup uses the same textual Id comparison as AddElementToXML, but looks
                // only at Parameter children.
                XElement namingParam = data.Element.Element(MStructure.Parameters.ToString()).Elements(MStructure.Parameter.ToString())
                    .Where<XElement>(c => parameterId.ToString().Equals((string)c.Attribute(MStructure.Id.ToString()))).FirstOrDefault<XElement>();
                if (namingParam == null)
                {
                    namingParam = new XElement(MStructure.Parameter.ToString(), "");
                    namingParam.SetAttributeValue(MStructure.Id.ToString(), parameterId);
                    data.Element.Element(MStructure.Parameters.ToString()).Add(namingParam);
                }
                // The Value attribute is refreshed on every call, whether the entry was just
                // created or already existed.
                namingParam.SetAttributeValue(MStructure.Value.ToString(), data.Name);
            }
        }

        /// <summary>
        /// Creates an element for the main parent element
        /// </summary>
        /// <param name="caption">Name specified for Root element</param>
        /// <returns>ITreeViewData instance</returns>
        public static ITreeViewData CreateRootElement(string caption)
        {
            // The new node gets a fresh GUID string, and "-1" is passed as its second argument.
            TVDStructureObject retVal = new TVDStructureObject(Guid.NewGuid().ToString(), "-1");
            retVal.Name = (caption);
            retVal.IsProject = (true);
            return retVal;
        }
    }
}
