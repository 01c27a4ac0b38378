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
            SelectedObject selObj = new SelectedObject();
            selObj.ObjectXmlAttributes = Xml.GetAttibutesList(Xml.GetXmlAttributes(Xml.DictEntryTypeName.GetTypeNameDict(Xml.ExcludedAttributes.Get(), _tvData)));
            Data.SetValuesToObjectAttributes(selObj, _tvData);

            return Translator.ObjectXMLToPPCollection(selObj);
        }

        public static void AddElementToXML(ITreeViewData tvdata,
            string elementGroup, int id, XElement parameterXml)
        {
            int searchId = id;
            if (tvdata.Element.Element(elementGroup) == null)
                tvdata.Element.SetElementValue(elementGroup, "");
            XElement lookup = null;
            lookup = tvdata.Element.Element(elementGroup)
                .Elements().FirstOrDefault<XElement>(c => ((string)c.Element(MStructure.Id.ToString())).Equals(searchId.ToString()));
            if (lookup == null)
                tvdata.Element.Element(elementGroup).Add(parameterXml);
            else
                lookup.ReplaceWith(parameterXml);
        }

        public static XElement CreateXMLStructureObject(TVDStructureObject tvdata)
        {
            XElement retVal = new XElement(MStructure.StructureObject.ToString());
            retVal.SetElementValue(MStructure.Id.ToString(), tvdata.Id);
            retVal.SetElementValue(MStructure.Name.ToString(), tvdata.Name);
            retVal.SetElementValue(MStructure.ParentID.ToString(), tvdata.SuperiorID);
            retVal.SetElementValue(MStructure.ObjectID.ToString(), (int)tvdata.ObjectID);
            retVal.SetElementValue(MStructure.Measurements.ToString(), "");
            retVal.SetElementValue(MStructure.Parameters.ToString(), "");
            if (LayerFactory.GetElementGroupLayer().GetId((int)tvdata.ObjectID) != null)
            {
                int paramId = (int)LayerFactory.GetElementGroupLayer().GetId((int)tvdata.ObjectID);
                XElement structureParam = new XElement(MStructure.Parameter.ToString());
                structureParam.SetElementValue(MStructure.Id.ToString(), paramId);
                structureParam.SetElementValue(MStructure.Value.ToString(), tvdata.Name);
                retVal.Element(MStructure.Parameters.ToString()).Add(structureParam);
            }
            return retVal;
        }

        public static XElement CreateXMLMeasurement(TVDMeasurement tvdata)
        {
            XElement retVal = new XElement(MStructure.Measurement.ToString());
            retVal.SetElementValue(MStructure.Id.ToString(), tvdata.Id);
            retVal.SetElementValue(MStructure.BaseId.ToString(), tvdata.BaseId);
            retVal.SetElementValue(MStructure.MeasurementID.ToString(), (int)tvdata.ObjectID);
            retVal.SetElementValue(MStructure.Status.ToString(), (int)tvdata.Status);
            retVal.SetElementValue(MStructure.MeasurementParameters.ToString(), "");

            if (tvdata.TriggerInfo != null)
            {
                retVal.SetElementValue(MStructure.InstrumentGuid.ToString(), tvdata.TriggerInfo.InstrumentGuid);
            }
            return retVal;
        }

        public static void SetNamingParameterValue(TVDStructureObject data, int parameterId)
        {
            if (data.Parameters != null)
            {
                if (data.Parameters.Element(MStructure.Parameters.ToString()) == null)
                    data.Parameters.SetElementValue(MStructure.Parameters.ToString(), "");
                XElement namingParam = data.Parameters.Element(MStructure.Parameters.ToString()).Elements(MStructure.Parameter.ToString())
                    .Where<XElement>(c => c.Element(MStructure.Id.ToString()).Value.Equals(parameterId.ToString())).FirstOrDefault<XElement>();
                if (namingParam == null)
                {
                    namingParam = new XElement(MStructure.Parameter.ToString(), "");
                    namingParam.SetElementValue(MStructure.Id.ToString(), parameterId);
                    data.Parameters.Element(MStructure.Parameters.ToString()).Add(namingParam);
                }
                namingParam.SetElementValue(MStructure.Value.ToString(), data.Name);
            }
        }

        /// <summary>
        /// Creates an element for the main parent element
        /// </summary>
        /// <param name="caption">Name specified for Root element</param>
        /// <returns>ITreeViewData instance</returns>
        public static ITreeViewData CreateRootElement(string caption)
        {
            TVDStructureObject retVal = TreeViewDataFactory.CreateNewRoot(Guid.NewGuid(), ElementGroup.GetElementGroupId((int)ElementGroupEnum.Root));
            retVal.Name = (caption);
            retVal.ElementName = (ElementGroup.GetElementGroupCaption((int)ElementGroupEnum.Root));
            retVal.IsProject = (true);
            return retVal;
        }
    }
}
