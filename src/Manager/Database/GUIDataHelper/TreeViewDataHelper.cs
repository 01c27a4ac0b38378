using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public static class TreeViewDataHelper
    {
        /// <summary>
        /// Builds the serialized element of a tree view data object that has none yet. The element holds the id,
        /// parent id, object id and an empty "parameters" node. When the object has a naming id, a "parameter"
        /// element with that id and the work order as value is added to the "parameters" node. The element is stored
        /// in the data object and added to the node passed in the third parameter.
        /// </summary>
        /// <param name="data"> The tree view data root node </param>
        /// <param name="workOrder"> The new work order </param>
        /// <param name="workOrderId"> The workOrderId node </param>
        internal static void WriteTreeViewDataElement(object data, string workOrder, XElement workOrderId)
        {
            if (!(data is TreeViewData)) // check for null
                return;

            if (((TreeViewData) data).Element == null) // set new generic data name
            {
                var element = new XElement(MStructure.StructureObject.ToString());
                element.SetAttributeValue(MStructure.Id.ToString(), ((TreeViewData) data).Id);
                element.SetElementValue(MStructure.ParentID.ToString(), ((TreeViewData) data).ParentID);
                element.SetElementValue(MStructure.ObjectID.ToString(), ((TreeViewData) data).ObjectID);
                element.SetElementValue(MStructure.Parameters.ToString(), "");
                var baseObject = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(((TreeViewData) data).ObjectID);
                if (baseObject != null && baseObject.ObjectNamingParameter != null)
                {
                    int parameterId = baseObject.ObjectNamingParameter.Id;
                    var parameter = new XElement(MStructure.Parameter.ToString());
                    parameter.SetAttributeValue(MStructure.Id.ToString(), parameterId);
                    parameter.SetAttributeValue(MStructure.Value.ToString(), workOrder);
                    element.Element(MStructure.Parameters.ToString()).Add(parameter);
                }
                ((TreeViewData) data).Element = element;
                workOrderId.Add(((TreeViewData) data).Element);
            }
        }

        /// <summary>
        /// Set the naming parameter value in the data object, in case there is not a parameter element with the naming
        /// id in the "parameters" node, it will create it. If there is already a parameter node in the naming id it
        /// will just set the value.
        /// </summary>
        /// <param name="data"> Tree view data root node </param>
        /// <param name="parameterId"> Naming id </param>
        public static void SetNamingParameterValue(TreeViewData data, int parameterId)
        {
            if (data.Element != null)
            {
                if (data.Element.Element(MStructure.Parameters.ToString()) == null)
                {
                    data.Element.SetElementValue(MStructure.Parameters.ToString(), "");
                }
                // Set generic data name                    
                XElement p =
                    data.Element.Element(MStructure.Parameters.ToString())
                        .Elements(MStructure.Parameter.ToString())
                        .FirstOrDefault(e => (string)e.Attribute(MStructure.Id.ToString()) == parameterId.ToString());
                if (p == null)
                {
                    p = new XElement(MStructure.Parameter.ToString(), "");
                    p.SetAttributeValue(MStructure.Id.ToString(), parameterId);
                    data.Element.Element(MStructure.Parameters.ToString()).Add(p);
                }
                p.SetAttributeValue(MStructure.Value.ToString(), data.Name);
            }
        }

        public static IEnumerable<Tuple<int, string>> GetResultsFromMeasurementsXML(TVDMeasurement m)
        {
            try
            {
                return m.Element.Elements(MStructure.Result.ToString()).Select(e =>
                    Tuple.Create(Convert.ToInt32(e.Attribute(MStructure.Id.ToString()).Value),
                        e.Element(MStructure.Value.ToString()).Value));
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(Util.GeneralStrings.CrashErrorMessage_class, ex);
                return null;
            }
        }

        public static IEnumerable<Tuple<int, string>> GetLimitsFromMeasurementsXML(TVDMeasurement m)
        {
            try
            {
                return m.Element.Elements(MStructure.Limit.ToString()).Select(e =>
                    Tuple.Create(Convert.ToInt32(e.Attribute(MStructure.Id.ToString()).Value),
                        e.Value));
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(Util.GeneralStrings.CrashErrorMessage_class, ex);
                return null;
            }
        }

        public static IEnumerable<Tuple<int, string>> GetParametersFromMeasurementsXML(TVDMeasurement m)
        {
            try
            {
                var parameters =
                    m.Element.Elements(MStructure.MeasurementParameter.ToString())
                        .Select(
                            e =>
                                Tuple.Create(Convert.ToInt32(e.Attribute(MStructure.Id.ToString()).Value),
                                    e.Value));
                int count = parameters.Count();
                return parameters;
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(Util.GeneralStrings.CrashErrorMessage_class, ex);
                return null;
            }
        }
    }
}
