namespace Manager.Database
{
    using Manager;
    using Manager.Database.StructureDefinition.Parameters;
    using Manager.Util;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using global::InterLayer.Common.CommonSimpleNodes;
    using global::InterLayer.DBParameters.DataSets.DataBaseBase;
    using global::InterLayer.DBParameters.DataSets.DataBaseParameters;
    using Manager.Database.StructureDefinition;
    using PhyInterface.BaseStructures;

    public static class ParameterHelper
    {
        public static PropertyParameterCollection getParameterCollection(SelectedObject parameterGroup)
        {
            PropertyParameterCollection result = new PropertyParameterCollection(null);
            PropertyParameter pp2 = null;
            List<int> _checked = new List<int>();
            try
            {
                if (parameterGroup.SelectedElement is DataBaseBaseObject)
                {
                    foreach (DataBaseBaseObjectParameter parameter in ((DataBaseBaseObject)parameterGroup.SelectedElement).getParametersForElement(Constants2.COMMON_NODE_TAG, parameterGroup.expandedNodeName))
                    {
                        pp2 = new PropertyParameter(parameter);
                        if (((DataBaseBaseObject)parameterGroup.SelectedElement).getParameterById(parameter.getParameterId()) != null)
                        {
                            pp2.Name = ((DataBaseBaseObject)parameterGroup.SelectedElement).getParameterById(parameter.getParameterId()).Name;
                        }
                        if (parameterGroup.getParameters<XElement>(MStructure.Parameters) != null)
                        {
                            setOverridenParameterValue(pp2, parameterGroup.getParameters<XElement>(MStructure.Parameters).Elements(MStructure.Parameter.ToString()).FirstOrDefault<XElement>(delegate(XElement i) {
                                string str = i.getAttributeValueAsString(MStructure.Id);
                                int num = parameter.getParameterId();
                                return str.Equals(num.ToString());
                            }));
                        }
                        _checked.Add(pp2.getId());
                        result.Add(pp2);
                    }
                    if (parameterGroup.getParameters<XElement>(MStructure.Parameters) != null)
                    {
                        foreach (XElement parameter in from p in parameterGroup.getParameters<XElement>(MStructure.Parameters).Elements(MStructure.Parameter.ToString())
                            where !(_checked.Contains(int.Parse(p.getAttributeValueAsString(MStructure.Id))) || !(((DataBaseBaseObject)parameterGroup.SelectedElement).getParameterById(int.Parse(p.getAttributeValueAsString(MStructure.Id))) is DataBaseParameter))
                            select p)
                        {
                            pp2 = new PropertyParameter(((DataBaseBaseObject)parameterGroup.SelectedElement).getParameterById(int.Parse(parameter.getAttributeValueAsString(MStructure.Id))));
                            setOverridenParameterValue(pp2, parameterGroup.getParameters<XElement>(MStructure.Parameters).Elements(MStructure.Parameter.ToString()).FirstOrDefault<XElement>(delegate(XElement i) {
                                string str = i.getAttributeValueAsString(MStructure.Id);
                                int num = int.Parse(pp2.Id.ToString());
                                return str.Equals(num.ToString());
                            }));
                            _checked.Add(pp2.getId());
                            pp2.Mutable = false;
                            result.Add(pp2);
                        }
                    }
                }
                foreach (PropertyParameter parameter in result.Where<PropertyParameter>(delegate(PropertyParameter p)
                {
                    if (((DataBaseBase) p.originalReference).ItemTypeId == 40)
                    {
                        return p.getNewValue() != null;
                    }
                    return true;
                }).ToList<PropertyParameter>())
                {
                    SelectionFromFileAttributesObject expression = new SelectionFromFileAttributesObject();
                    expression.parseSelectionFromFileObjectSimpleNode<SimpleNode>(((DataBaseBase) parameter.originalReference).SimpleProperties, result);
                    parameter.SelectionFromFile = expression;
                }
            }
            catch (Exception exc)
            {
                LogManager.GetCurrentClassLogger().Error(Utilities.BaseStructures.Label.Error1300, exc);
            }
            parameterGroup.setParameters<PropertyParameterCollection>(result);
            return result;
        }

        private static void setOverridenParameterValue(PropertyParameter parameter, XElement element)
        {
            parameter.setCurrentValue(element);
            parameter.setNewValue(getParameterValue(parameter.originalReference, element));
        }

        private static object getParameterValue(InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter parameter, XElement element)
        {
            int valueType = parameter.ValueType;
            if (valueType == 7)
            {
                if (element == null || element.Element(MStructure.GenericValue.ToString()) == null)
                {
                    return null;
                }
                Manager.Database.StructureDefinition.Parameters.GenericValueParameter genericValue = new Manager.Database.StructureDefinition.Parameters.GenericValueParameter(parameter);
                genericValue.GenericType = (GenericValueParameterType) Enum.Parse(typeof(GenericValueParameterType), (string) element.Element(MStructure.GenericValue.ToString()).Attribute(MStructure.GenericValueType.ToString()));
                foreach (XElement child in element.Element(MStructure.GenericValue.ToString()).Elements())
                {
                    genericValue.addValue(child.Value);
                }
                return genericValue;
            }
            return (string) element;
        }

        internal static void RefreshParameterValue(PropertyParameter parameter)
        {
            try
            {
                if (parameter.getNewValue() is Manager.Database.StructureDefinition.Parameters.GenericValueParameter && parameter.getSubelement<XElement>() != null)
                {
                    parameter.setSubelement<XElement>(new XElement(MStructure.Parameter.ToString()));
                    parameter.getSubelement<XElement>().setAttributeValueAsObject<int>(MStructure.Id, parameter.getNewValue<Manager.Database.StructureDefinition.Parameters.GenericValueParameter>(), false);
                }
                else if (parameter.getSubelement<XElement>() != null)
                {
                    parameter.getSubelement<XElement>().RemoveAll();
                    if (parameter.getNewValue() != null)
                    {
                        parameter.getSubelement<XElement>().setElementValue(MStructure.Value, parameter.getNewValue(), false);
                    }
                    else
                    {
                        parameter.getSubelement<XElement>().RemoveAll();
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetCurrentClassLogger().Error(exc.ToString());
            }
        }
    }
}
