/*
 * Reads which source the schema is loaded from, the database or XML files, out of the element's
 * LoadingTarget child.
 */
using System;
using System.Xml.Linq;

namespace InterLayer.AppConfiguration
{
    public class DataContainerInfo
    {
        public enum DataBaseSchemaLoadingFile
        {
            DataBase,
            XmlFiles,
        }

        public DataBaseSchemaLoadingFile LoadingTarget { get; set; }

        public DataContainerInfo(XElement elementIn)
        {
            // If the text matches no member, TryParse fails and the target becomes DataBase, the
            // enum's zero member.
            System.Enum.TryParse(elementIn.Element(nameof(this.LoadingTarget)).Value, out DataBaseSchemaLoadingFile loadTarget);
            this.LoadingTarget = loadTarget;
        }
    }
}
