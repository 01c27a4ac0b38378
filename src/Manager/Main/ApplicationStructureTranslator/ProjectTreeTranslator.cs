using System;
using System.Xml.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Parser;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;

namespace Manager.Main.ApplicationStructureTranslator
{
    /// <summary>
    /// Turns a project translated from an instrument or an imported file into tree data of the program:
    /// the project is written in the data file's xml (SO elements with their parameters and measurements)
    /// and read back by the structure parser of the data files.
    /// </summary>
    public class BaseStructureTranslator : IDisposable
    {
        public ListTreeViewData ParseStructureObjects(BaseStructureProject project)
        {
            var list = new ListTreeViewData();
            if (project == null)
            {
                return list;
            }

            list.XDataSource.XDoc = new XDocument(project.ExportToXml());
            foreach (var item in StructureParser.ParseStructureObjects(list))
            {
                list.Add(item);
            }

            return list;
        }

        public void Dispose()
        {
        }
    }
}
