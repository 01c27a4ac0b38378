/*
 * Small XML helpers. Manager.Parser reads attributes, numbers and child elements of the report
 * wizard data; Manager.Util.Parser edits a measurement's XML.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Manager
{
    public static class Parser
    {
        /// <summary>
        /// The attribute's value, or null when the element or attribute is missing.
        /// </summary>
        public static string getAttributeValue(XElement element, string attributeName)
        {
            XAttribute attribute = element == null ? null : element.Attribute(attributeName);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// The number in the text, or 0 when there is none.
        /// </summary>
        public static int getIntValue(string text)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static IEnumerable<XElement> getElements(XElement element, string elementName)
        {
            return element == null ? Enumerable.Empty<XElement>() : element.Elements(elementName);
        }
    }
}

namespace Manager.Util
{
    public static class Parser
    {
        /// <summary>
        /// Sets the child element's value, adding the element when it is missing.
        /// </summary>
        public static void SetValue(XElement element, string elementName, object value)
        {
            element.SetElementValue(elementName, value);
        }

        /// <summary>
        /// Removes the measurement's results, so a copied measurement starts without them.
        /// </summary>
        public static void ClearResults(XElement measurement)
        {
            measurement.Elements(MStructure.Results.ToString()).Remove();
        }
    }
}
