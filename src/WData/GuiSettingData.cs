/*
 * Holds one wizard-window setting as a code and value pair and converts it to and from an XML
 * element carrying both as attributes.
 */
using System;
using System.Xml.Linq;
using Manager.Util;

namespace WData
{
    /// <summary>
    /// One setting of the wizard window (e.g. the fixed logo), kept as code and value text.
    /// </summary>
    [Serializable]
    public class GuiSettingData
    {
        public GuiSettingData()
        {
        }

        public GuiSettingData(string code, string value)
        {
            Code = code;
            Value = value;
        }

        public GuiSettingData(XElement x)
        {
            if (x == null)
                return;
            Code = (string)x.Attribute(MStructure.Id.ToLower());
            // The value attribute wins; without it the element's text is taken.
            Value = (string)x.Attribute(MStructure.Value.ToLower()) ?? x.Value;
        }

        public string Code { get; set; }

        public string Value { get; set; }

        public XElement ToXml()
        {
            // Null properties become empty attributes, so a round trip turns null into an empty
            // string.
            return new XElement(MStructure.Wizard_GuiSetting.ToLower(),
                new XAttribute(MStructure.Id.ToLower(), Code ?? String.Empty),
                new XAttribute(MStructure.Value.ToLower(), Value ?? String.Empty));
        }
    }
}
