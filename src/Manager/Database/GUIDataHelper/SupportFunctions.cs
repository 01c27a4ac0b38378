using System;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    /// <summary>
    /// Small conversions between node elements and their values.
    /// </summary>
    internal static class SupportFunctions
    {
        /// <summary>
        /// The status stored (as a number) in a Status element; no element gives Nothing.
        /// </summary>
        public static GeneralStatus GetComponentStatus(XElement statusElement)
        {
            int status;
            if (statusElement != null && Int32.TryParse(statusElement.Value, out status))
                return new GeneralStatus(status);
            return new GeneralStatus(GenStatus.Nothing);
        }

        public static GeneralStatus SetComponentStatus(GenStatus status)
        {
            return new GeneralStatus(status);
        }

        public static void SetElementValue(XElement element, string name, object value)
        {
            element.SetElementValue(name, value);
        }

        /// <summary>
        /// Clears the measured values and statuses of the results of a measurement element.
        /// </summary>
        public static void RemoveResultedTag(XElement measurement)
        {
            foreach (XElement result in measurement.Descendants(MStructure.Result.ToString()))
            {
                result.SetElementValue(MStructure.Value.ToString(), null);
                result.SetElementValue(MStructure.Status.ToString(), null);
            }
        }
    }
}
