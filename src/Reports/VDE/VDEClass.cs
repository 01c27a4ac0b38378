#region Using Directives

using Manager.DevHelper;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;

#endregion

namespace Reports.VDE
{
    /// <summary>
    /// Group base of the VDE certificates: built as the NORDEVIA certificates are (the project object
    /// (1) and its bays (2) become wizard objects, the bays' circuits rows of table 1), with the
    /// object tree exported through a helper tree list and results added through the wizard object.
    /// </summary>
    public abstract class VDEClass : NORDEVIA.NORDEVIAClass
    {
        /// <summary>
        /// The tree list the object tree is exported through
        /// </summary>
        protected MyTreeList treeListHelper;

        public override WData.WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper)
        {
            treeListHelper = treelistHelper;
            return base.CreateWizardData(treelist, gridcontrol, treelistHelper);
        }

        protected override void addResultsToStoredDataCollection(WData.WizardStructureObject objekt, ITreeViewData data)
        {
            addResultsToStoredDataCollection((WData.Interfaces.IWizardObject)objekt, data);
        }

        /// <summary>
        /// Adds the results to stored data collection.
        /// </summary>
        protected virtual void addResultsToStoredDataCollection(WData.Interfaces.IWizardObject objekt, ITreeViewData data)
        {
            throw new System.NotSupportedException();
        }

        protected void CreateDataSource(TreeListNode node, ListTreeViewData tvdSource)
        {
            if ((treeList.GetDataRecordByNode(node) as ITreeViewData).GetType() == typeof(TVDStructureObject))
                tvdSource.Add(treeList.GetDataRecordByNode(node) as ITreeViewData);

            foreach (TreeListNode childeNode in node.Nodes)
                CreateDataSource(childeNode, tvdSource);
        }
    }
}
