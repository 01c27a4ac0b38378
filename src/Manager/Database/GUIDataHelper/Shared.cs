using System;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    /// <summary>
    /// Pieces of a new project document.
    /// </summary>
    internal static class Shared
    {
        /// <summary>
        /// An empty project: the Database root with a header for the current region, no data and
        /// no instruments.
        /// </summary>
        public static XDocument CreateNewDataSource()
        {
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement(MStructure.Database.ToString(),
                    DatasourceHelper.createNewHeader(),
                    new XElement(MStructure.Data.ToString()),
                    new XElement(MStructure.Instruments.ToString())));
        }

        public static string GetDefaultUserName()
        {
            return Environment.UserName;
        }

        public static string GetGUID()
        {
            return Guid.NewGuid().ToString();
        }

        public static XElement CreateLastUpdateTimeNode(string name)
        {
            return new XElement(name, DateTime.Now.ToString("o"));
        }
    }
}
