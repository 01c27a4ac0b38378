/*
 * Builds the editable parameter list for a selected object and writes edited values back.
 * Parameter definitions from the shown object definition are merged with values stored as P
 * elements under the node's Parameters element, and stored parameters the definition lacks are
 * then appended read-only. Each PropertyParameter keeps a reference to its stored element, so
 * RefreshParameterValue can later write into that same element.
 */
namespace Manager.Database
{
    using Manager;
    using Manager.Database.StructureDefinition.Parameters;
    using Manager.Database.GUIDataHelper;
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
        /// <summary>
        /// The parameters of the shown object definition with the values stored in the node's
        /// parameter elements (P, attributes Id and V); stored parameters that the definition
        /// does not hold any more are added read-only.
        /// </summary>
        public static PropertyParameterCollection getParameterCollection(SelectedObject parameterGroup)
        {
            PropertyParameterCollection result = new PropertyParameterCollection();
            // Ids already added, so a stored parameter that matches a definition parameter, or a
            // repeated stored id, is not added twice.
            List<int> _checked = new List<int>();
            try
            {
                DataBaseBaseObject definition = parameterGroup.ShownObjectDefinition as DataBaseBaseObject;
                // Null when the node has no element or no Parameters child; both loops then treat
                // every parameter as unstored.
                XElement storedParameters = (parameterGroup.TvData != null && parameterGroup.TvData.Element != null)
                    ? parameterGroup.TvData.Element.Element(MStructure.Parameters.ToString()) : null;
                if (definition != null && definition.Parameters != null)
                {
                    foreach (DataBaseBaseObjectParameter parameter in definition.Parameters)
                    {
                        PropertyParameter pp2 = new PropertyParameter { ParameterDefinition = parameter.Parameter };
                        // With no stored element, both XMLElement and Value become null, and
                        // RefreshParameterValue will later write nothing for this parameter.
                        setOverridenParameterValue(pp2, FindStoredParameter(storedParameters, parameter.Parameter.Id));
                        _checked.Add(parameter.Parameter.Id);
                        result.Add(pp2);
                    }
                }
                if (storedParameters != null)
                {
                    foreach (XElement stored in storedParameters.Elements(MStructure.Parameter.ToString()))
                    {
                        int id;
                        // Elements whose Id is missing or not an integer, such as "abc", are
                        // skipped.
                        if (!Int32.TryParse(ReadStoredValue(stored, MStructure.Id), out id) || _checked.Contains(id))
                            continue;
                        DataBaseParameter definitionOfStored = global::InterLayer.InterLayer.IntLayer.DbParameters.GetById(id);
                        // Stored ids unknown to the global parameter registry are dropped.
                        if (definitionOfStored == null)
                            continue;
                        PropertyParameter pp2 = new PropertyParameter { ParameterDefinition = definitionOfStored, Mutable = false };
                        setOverridenParameterValue(pp2, stored);
                        _checked.Add(id);
                        result.Add(pp2);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed, so the result holds whatever was added before
                // the failure.
                LogManager.GetCurrentClassLogger().Error(exc, "getParameterCollection");
            }
            // The list is also kept on the selected object, not only returned.
            parameterGroup.PropertyParameterCollection = result;
            return result;
        }

        private static XElement FindStoredParameter(XElement storedParameters, int id)
        {
            if (storedParameters == null)
                return null;
            // Ids are compared as text, and the first element with a matching Id is used.
            return storedParameters.Elements(MStructure.Parameter.ToString()).FirstOrDefault(i => ReadStoredValue(i, MStructure.Id) == id.ToString());
        }

        /// <summary>
        /// A value of a stored parameter: the attribute, or for older files the element.
        /// </summary>
        private static string ReadStoredValue(XElement element, MStructure name)
        {
            // When both forms are present, the attribute wins over the child element.
            return (string)element.Attribute(name.ToString()) ?? (string)element.Element(name.ToString());
        }

        private static void setOverridenParameterValue(PropertyParameter parameter, XElement element)
        {
            parameter.XMLElement = element;
            parameter.Value = element == null ? null : ReadStoredValue(element, MStructure.Value);
        }

        /// <summary>
        /// Writes the parameter's value into its stored element.
        /// </summary>
        internal static void RefreshParameterValue(PropertyParameter parameter)
        {
            try
            {
                // No element is created for a parameter that had none stored.
                if (parameter.XMLElement != null)
                {
                    // The value is always written as an attribute, so in an older file the
                    // attribute now overrides the child element on the next read. A null value
                    // removes the attribute.
                    parameter.XMLElement.SetAttributeValue(MStructure.Value.ToString(), parameter.Value == null ? null : parameter.Value.ValueToString());
                }
            }
            catch (Exception exc)
            {
                LogManager.GetCurrentClassLogger().Error(exc.ToString());
            }
        }
    }
}
