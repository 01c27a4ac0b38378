using DevExpress.XtraBars;
using InterLayer.DBParameters.DataSets.DataBaseBase;

namespace Manager.ExtendedControls
{
    /// <summary>
    /// Ribbon button that adds a structure object of its type to the open project.
    /// </summary>
    public class StructureButton : BarButtonItem
    {
        public StructureButton(BarManager manager, string caption, DataBaseBaseObject dataObject)
            : base(manager, caption)
        {
            DataObject = dataObject;
        }

        public DataBaseBaseObject DataObject { get; private set; }
    }
}
