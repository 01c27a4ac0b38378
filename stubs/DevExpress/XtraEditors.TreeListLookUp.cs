/*
 * Stand-in for the tree list look-up editor of the DevExpress WinForms suite
 * (DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit and its editor), written
 * over plain WinForms: the drop-down shows the item's tree list, and a double click (or Enter) on a
 * node makes that node's record the chosen row.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "TreeListLookUpEdit";

        protected override BaseEdit CreateEditorInstance() => new TreeListLookUpEdit();

        /// <summary>The tree list shown in the drop-down.</summary>
        public TreeList TreeList { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTreeListLookUpEdit source)
                TreeList = source.TreeList;
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "TreeListLookUpEdit";

        public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTreeListLookUpEdit();
        }

        protected override bool OwnsPopupControl => false;

        protected override Control CreatePopupControl()
        {
            TreeList tree = Properties.TreeList;
            if (tree == null)
                return null;
            if (Properties.DataSource != null && tree.DataSource == null)
                tree.DataSource = Properties.DataSource;
            if (tree.Width < Width)
                tree.Width = Width;
            if (tree.Height < 150)
                tree.Height = 200;
            tree.DoubleClick -= Tree_Pick;
            tree.DoubleClick += Tree_Pick;
            tree.KeyDown -= Tree_KeyDown;
            tree.KeyDown += Tree_KeyDown;
            return tree;
        }

        private void Tree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Tree_Pick(sender, e);
        }

        private void Tree_Pick(object sender, System.EventArgs e)
        {
            TreeList tree = (TreeList)sender;
            object row = tree.FocusedNode != null ? tree.GetDataRecordByNode(tree.FocusedNode) : null;
            ClosePopup();
            if (row != null && !Properties.ReadOnly)
                SetEditValue(Properties.GetKeyValue(row), true);
        }
    }
}
