/*
 * Holds one parameter's list of strings and the culture it belongs to. It is built either from a
 * stored XML element, which gives an Id attribute, an optional Culture attribute and child Value
 * elements, or from a plain sequence of strings. Values sit in a BindingList so a UI can bind to
 * them and edit them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database
{
    public class CListParameter
    {
        XElement m_listParameter;
        int m_ParameterId;
        BindingList<StringValue> m_Values;
        bool m_Modified;
        CultureInfo m_culture;

        public CListParameter(XElement listParameter)
        {
            m_listParameter = listParameter;
            m_Modified = false;
            // A missing Id attribute makes `.Value` throw a NullReferenceException, and a
            // non-integer Id makes int.Parse throw.
            m_ParameterId = int.Parse(listParameter.Attribute(MStructure.Id.ToString()).Value);
            // When the element has no Culture attribute, the list is treated as culture-neutral.
            if (listParameter.Attribute(MStructure.Culture.ToString()) == null)
            {
                m_culture = CultureInfo.InvariantCulture;
            }
            else
            {
                string v = listParameter.Attribute(MStructure.Culture.ToString()).Value;
                // An unrecognised culture name makes the CultureInfo constructor throw.
                m_culture = new CultureInfo(v);
            }
            m_Values = new BindingList<StringValue>();
            // Only direct child Value elements are read, and they are added in document order.
            var items = listParameter.Elements(MStructure.Value.ToString());
            foreach (string value in items.Select(c => c.Value))
            {
                this.Values.Add(new StringValue(value));
            }
        }
        public CListParameter(int ParameterId, IEnumerable<string> stringValues, CultureInfo culture)
        {
            // The list starts as modified because it was built from strings rather than loaded
            // from storage.
            m_Modified = true;
            m_ParameterId = ParameterId;
            m_culture = culture;
            m_Values = new BindingList<StringValue>();
            foreach (string value in stringValues) {
                this.Values.Add(new StringValue(value));
            }
        }

        public int ParameterId
        {
            get { return m_ParameterId; }
            set { m_ParameterId = value; }
        }
        public BindingList<StringValue> Values
        {
            get { return m_Values; }
            set { m_Values = value; }
        }
        public bool IsModified
        {
            get { return m_Modified; }
            set { m_Modified = value; }
        }
        public CultureInfo Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }
    }
}
