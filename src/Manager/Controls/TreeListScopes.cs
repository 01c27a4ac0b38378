/*
 * Builds a two-level tree of the supported regions and their child regions, and selects the
 * current child region. A child's key is its parent's Id string, a "/" and its own Id, so region
 * 3 with child 7 gets key "3/7". setFocused rebuilds that same key to find the node. Mouse clicks
 * accept only child regions: a click on a top-level region moves focus back to the last accepted
 * node. Commit then saves the focused child region as the default scope.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using InterLayer.BaseClasses.Regions;
using Manager.AppUtility;
using Manager.Util;
using Manager.WindowsComponents;

namespace Manager.Controls
{
    public partial class TreeListScopes : XtraUserControl, IPromptControl
    {
        /// <summary>
        /// Last child-region node the user picked, or the one found at startup. A click on a
        /// top-level region restores focus to this node.
        /// </summary>
        private TreeListNode defaultScopeNode;
        /// <summary>
        /// Stays true until setFocused finishes, so MouseUp ignores clicks that come while the tree
        /// is still being filled.
        /// </summary>
        bool isLoading = true;
        /// <summary>
        /// Exposed through PromptOutput. MouseUp sets its commit flag to tell the host whether the
        /// current pick can be committed.
        /// </summary>
        PromptOutput promptOutput = new PromptOutput();

        public TreeListScopes()
        {
            InitializeComponent();

            InitializeComponent2();
        }

        private void InitializeComponent2()
        {
            DataBaseRegions regions = DealerSpecificProperties.GetSupportedRegions();
            List<TNodeNameValuePair> lst = new List<TNodeNameValuePair>();

            foreach (DataBaseRegion item in regions)
            {
                // Top-level regions get "-1" as parent id, and each child gets its parent's Id
                // string, giving the two levels.
                TNodeNameValuePair node = new TNodeNameValuePair(item.Id.ToString(),
                                                                 "-1", item.Caption, item);

                lst.Add(node);

                foreach (DataBaseRegion childRegion in item.ChildRegions)
                {
                    lst.Add(new TNodeNameValuePair(item.Id.ToString() + "/" + childRegion.Id.ToString(),
                                                   item.Id.ToString(), childRegion.Caption,
                                                   childRegion));
                }
            }

            treeScope.DataSource = lst;

            // Runs in the constructor once DataSource is set, so the nodes already exist for the
            // key lookup.
            setFocused();
        }

        private void TreeListScopes_Load(object sender, EventArgs e)
        {
        }

        public void setFocused()
        {
            treeScope.ExpandAll();

            if (Constants.CurrentChildRegion != null)
            {
                // Same key scheme as in InitializeComponent2: the parent's Id, a "/" and the
                // child's Id.
                defaultScopeNode =
                    treeScope.FindNodeByKeyID(Constants.CurrentChildRegion.Parrent.Id.ToString() + "/" +
                                              Constants.CurrentChildRegion.Id.ToString());
                treeScope.FocusedNode = defaultScopeNode;
            }

            isLoading = false;
        }

        #region IPromptControl Members

        public PromptOutput PromptOutput
        {
            get { return promptOutput; }
        }

        /// <summary>
        /// Returns true and saves the default scope only when the focused node is a child region.
        /// With a top-level region or no focus, the setting is left as it was.
        /// </summary>
        public bool Commit()
        {
            bool flag = false;

            if (treeScope.FocusedNode != null)
            {
                TNodeNameValuePair nn = treeScope.GetDataRecordByNode(treeScope.FocusedNode) as TNodeNameValuePair;

                if ((nn.Value as DataBaseRegion).Parrent != null)
                {
                    ApplicationSettings.SetDefaultScope(nn.Value as DataBaseRegion);
                    flag = true;
                }
            }

            return flag;
        }

        #endregion

        private void treeScope_MouseUp(object sender, MouseEventArgs e)
        {
            if (!isLoading)
            {
                TreeList tr = sender as TreeList;

                // Only a plain left click with no modifier keys is handled.
                if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
                {
                    // The current cursor position is converted from screen to client coordinates
                    // for hit testing.
                    Point pt = tr.PointToClient(Control.MousePosition);
                    TreeListHitInfo hi = tr.CalcHitInfo(pt);

                    // Clicks on expand buttons or empty space skip selection and go straight to
                    // Refresh.
                    if (hi.HitInfoType == HitInfoType.Cell)
                    {
                        try
                        {
                            // A region with a parent is a child region and may become the default
                            // scope.
                            if (((tr.GetDataRecordByNode(hi.Node) as TNodeNameValuePair).Value as DataBaseRegion).Parrent != null)
                            {
                                promptOutput.SetCommit(true);
                                defaultScopeNode = hi.Node;
                            }
                            else
                            {
                                promptOutput.SetCommit(false);
                                // Top-level regions can't be picked, so focus goes back to the
                                // last valid node.
                                tr.FocusedNode = defaultScopeNode;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Repaints so the focused-row colour matches the focus that was just set.
                    tr.Refresh();
                }
            }
        }
    }
}
