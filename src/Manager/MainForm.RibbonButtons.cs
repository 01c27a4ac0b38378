/*
 * Builds and maintains the main form's ribbon structure buttons and its function and inspection
 * popup menus from the InterLayer object lists, and turns tree double-clicks and function clicks
 * into undoable edits of the active BaseBrowser. The add methods create the items once; structure
 * buttons start hidden. The HideShow methods then set visibility against
 * Constants.CurrentChildRegion, and EnableRibbonButtons sets which structure buttons are enabled
 * for a given object. The HideShow methods only touch links that already exist, so the matching
 * add method has to run first. Edits go through the browser's UserActionManager as a pair of do
 * and undo delegates that share a saved value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using Manager.AppUtility;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.Autotests;
using Manager.Database.Interfaces;
using Manager.DevHelper;
using Manager.ExtendedControls;
using Manager.Util;
using Manager.Util.UndoRedo;
using Control = System.Windows.Forms.Control;


namespace Manager
{
    public partial class MainForm : RibbonForm
    {
        #region Event Listeners

        /// <summary>
        /// Calls saveing of active DB
        /// </summary>
        private void iSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When the active MDI child is not a BaseBrowser the cast yields null, and the
            // resulting exception is logged and reported here like any other save error.
            try
            {
                // The form takes focus before saving, so a control on the child that still holds
                // focus gives it up before SaveDatabase runs.
                Focus();
                (ActiveMdiChild as BaseBrowser).SaveDatabase(true);
            }
            catch (Exception ex)
            {
                // Only the stack trace goes to the log, while the user sees just the exception
                // message.
                MLogger.WriteError("error on saving database -- " + ex.StackTrace);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Close application
        /// </summary>
        private void iExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The following event handler is used to provide specific images for autotest nodes.
        /// </summary>
        void groupOfAutotestsTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            // The node's bound data record, not the node itself, decides the image.
            object record = (sender as DevExpress.XtraTreeList.TreeList).GetDataRecordByNode(e.Node);
            if (record is AutotestLink)
            {
                // The early return keeps links from reaching the folder check; records of any
                // other type keep the tree's default image.
                e.NodeImageIndex = 4;

                return;
            }

            if (record is AutotestFolder)
            {
                e.NodeImageIndex = 3;
            }
        }

        /// <summary>
        /// Lookups for double click on treelist node AutotestLink and add it to active browser
        /// </summary>
        void groupOfAutotestsTreeList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeList r = sender as TreeList;
            BaseBrowser activeBrowser = ActiveMdiChild as BaseBrowser;

            // Without an active BaseBrowser there is no structure to insert the autotest into, so
            // the click is ignored.
            if (activeBrowser == null)
            {
                return;
            }

            // Only a plain left double-click counts; any held modifier key cancels the insert.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
            {
                r.PointToClient(e.Location);

                TreeListHitInfo tli = r.CalcHitInfo(e.Location);

                // The item is added only when the double-click lands on a cell or column, not on
                // empty space, a button or an indicator.
                if (tli.HitInfoType == HitInfoType.Cell || tli.HitInfoType == HitInfoType.Column)
                {
                    // The clicked node is focused first so the selection matches the link that is
                    // about to be inserted.
                    r.FocusedNode = tli.Node;

                    if (r.GetDataRecordByNode(tli.Node) is AutotestLink)
                    {
                        AutotestLink link = r.GetDataRecordByNode(tli.Node) as AutotestLink;

                        try
                        {
                            DatabaseUtils.GetUniqueKey();

                            String parentId = "";

                            activeBrowser.GetTreeList().Focus();
                            ITreeViewData parentNode = null;

                            // The target parent is the browser's focused record, raised to a
                            // TVDStructureObject when needed: if a nested item inside structure
                            // object S is focused, FindParentNodeIdByType returns S's Id and that
                            // node's record becomes parentNode.
                            if (activeBrowser.GetTreeList().FocusedNode != null)
                            {
                                parentNode = activeBrowser.GetTreeList().GetDataRecordByNode(activeBrowser.GetTreeList().FocusedNode) as ITreeViewData;

                                if (!(parentNode is TVDStructureObject))
                                {
                                    parentId = activeBrowser.FindParentNodeIdByType(parentNode.Id, typeof(TVDStructureObject));
                                    parentNode = activeBrowser.GetTreeList().GetDataRecordByNode(activeBrowser.GetTreeList().FindNodeByKeyID(parentId)) as ITreeViewData;
                                }
                            }

                            else
                            {
                                // With no focused node in the browser tree there is no insertion
                                // point, so nothing is added.
                                return;
                            }

                            var listTVD = new List<ITreeViewData>();

                            // Fills listTVD with the new tree items built from the autotest's XML,
                            // placed under parentNode; the two flags are passed through as given.
                            activeBrowser.DatasourceTv.FillListWithNewItems(listTVD, link.Autotest.ToXML(), parentNode, false, true);

                            // The do step adds every generated item, marks the data source
                            // modified and relocates the first item as a KS structure object. It
                            // then focuses that item's parent, when it has one, and expands the
                            // focused node.
                            Func<List<ITreeViewData>, bool> dof = (value) =>
                            {
                                activeBrowser.DatasourceTv.AddRange(listTVD);
                                activeBrowser.DatasourceTv.Modified = true;
                                activeBrowser.FindAndRelocateNode(listTVD[0].Id, StructureObjectDataType.KS);
                                MyTreeList tree = activeBrowser.GetTreeList();
                                
                                TreeListNode child = tree.FindNodeByFieldValue("Id", listTVD[0].Id);
                                if (child.ParentNode != null)
                                    tree.FocusedNode = child.ParentNode;
                                tree.FocusedNode.Expanded = true;
                                return true;
                            };

                            // The undo step removes each inserted item from the browser tree,
                            // looking up its node by Id.
                            Func<List<ITreeViewData>, bool> undo = (value) =>
                            {
                                MyTreeList tree = activeBrowser.GetTreeList();
                                foreach (var tv in value)
                                {
                                    TreeListNode foundNode = tree.FindNodeByFieldValue("Id", tv.Id);
                                    tree.DeleteNode(foundNode);
                                }
                                return true;
                            };


                            // The same listTVD instance is saved for both do and undo, so undo
                            // deletes exactly the items that the do step added.
                            activeBrowser.UserActionManager.Do(new UserActionWithSavedValues<List<ITreeViewData>, List<ITreeViewData>>(listTVD, listTVD, dof, undo));
                        }
                        catch (Exception exception)
                        {
                            // Failures are only logged; the user gets no message, and the
                            // structure stays as it was if the error came before Do.
                            MLogger.WriteError("Error while adding autotest item to structure", exception);
                        }
                    }
                }
            }
        }

        private void btnCalendar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The clicked item's Tag holds the panel key that ShowPanel opens.
            ShowPanel(e.Item.Tag.ToString(), true, false);
        }

        #endregion

        #region EditRbPageGroup

        /// <summary>
        /// Enable buttons for functions and structure items
        /// </summary>
        /// <param name="objectID">
        /// Enable button for specific structure or null of object is new
        /// </param>
        public void EnableRibbonButtons(int? objectID)
        {
            // With an objectID, a button is enabled when one of its region parents has that Id, or
            // when its object has no parents at all. Example: with parents 3 and 7 in the region,
            // objectID 7 enables it and 5 disables it. Parents.Count is not filtered by region, so
            // a button whose parents all lie in other regions stays disabled.
            StructureButton structureButton = null;
            if (objectID != null)
            {
                setStructurePageGroupEnabled(true);
                foreach (BarButtonItemLink link in editRibbonPgStructure.ItemLinks)
                {
                    // The exact type comparison means only StructureButton items are affected;
                    // other items, including subclasses, are skipped.
                    if (link.Item.GetType().Equals(typeof(StructureButton)))
                    {
                        structureButton = link.Item as StructureButton;
                        if (structureButton.DataObject.Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Any(item => item.baseObject.Id == objectID))
                        {
                            structureButton.Enabled = true;
                        }
                        else if (structureButton.DataObject.Parents.Count == 0)
                        {
                            structureButton.Enabled = true; 
                        }
                        else
                        {
                            structureButton.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                // With a null objectID (a new object) the group is still enabled, but only the
                // button whose DataObject.Id is 0 stays usable.
                setStructurePageGroupEnabled(true);
                foreach (BarButtonItemLink link in editRibbonPgStructure.ItemLinks)
                {
                    if (link.Item.GetType().Equals(typeof(StructureButton)))
                    {
                        structureButton = link.Item as StructureButton;
                        if (structureButton.DataObject.Id == 0)
                        {
                            structureButton.Enabled = true;
                        }
                        else
                        {
                            structureButton.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hide/Show buttons of structure depends loaded data
        /// </summary>
        private void HideShowStructureItemsBtns()
        {
            StructureButton structureButton = null;
            try
            {
                // Every object that has parents in the current region is collected, together with
                // those parents. Example: object 5 with region parents 1 and 2 adds 5, 1 and 2, so
                // a button shows when its object is either a child or a parent in the region.
                var parentIds = new List<int>();
                foreach (DataBaseBaseObject o in InterLayer.InterLayer.IntLayer.DbBaseObjects)
                {
                    if(o.Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count != 0)
                    {
                        parentIds.Add(o.Id);
                        parentIds.AddRange(o.Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Select(parent => parent.baseObject.Id));
                    }
                }

                // Distinct is lazy and is evaluated again on each Contains call below, always over
                // the same finished list.
                var distinctIds = parentIds.Distinct();

                foreach (BarButtonItemLink link in editRibbonPgStructure.ItemLinks)
                {
                    if (link.Item.GetType().Equals(typeof(StructureButton)))
                    {
                        structureButton = link.Item as StructureButton;
                        // Buttons are only hidden, never removed, so switching regions just
                        // re-runs this method over the same links.
                        if (distinctIds.Contains(structureButton.DataObject.Id))
                        {
                            structureButton.Visibility = BarItemVisibility.Always;
                        }
                        else
                        {
                            structureButton.Visibility = BarItemVisibility.Never;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on creating structure buttons "+ex.Message);
            }

            // This runs even after a logged error, so the browser re-applies its enabled state to
            // whatever visibility was reached.
            if (ActiveMdiChild is BaseBrowser)
                ((ActiveMdiChild as BaseBrowser)).EnableRibbonButtons();
        }

        /// <summary>
        /// Add all stucture items to ribbon as buttons
        /// </summary>
        private void addStructureItemsToRibbon()
        {
            try
            {
                // Obsolete objects get no button; every other object gets exactly one, added to
                // the structure page group.
                foreach (DataBaseBaseObject c in InterLayer.InterLayer.IntLayer.DbBaseObjects.Where(o => !o.IsAbsolete()))
                {
                    //Create a button
                    StructureButton iBarButton = new StructureButton(ribbonControl.Manager, "", c);

                    iBarButton.Glyph = StructureImageHelper.GetImage(typeof(TVDStructureObject), c.Id);
                    iBarButton.Description = c.Description;
                    // New buttons start hidden; HideShowStructureItemsBtns later decides which of
                    // them the current region shows.
                    iBarButton.Visibility = BarItemVisibility.Never;
                    // Set the tool tip.
                    iBarButton.SuperTip = new SuperToolTip();
                    SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                    args.Contents.Text = c.Description;
                    // The tooltip title comes from CStructureNames, falling back to the object's
                    // Caption when that lookup returns null.
                    args.Title.Text = CStructureNames.GetName(c.Id) != null ? CStructureNames.GetName(c.Id) : c.Caption;
                    iBarButton.SuperTip.Setup(args);

                    iBarButton.ItemClick += item_ItemClick;

                    editRibbonPgStructure.ItemLinks.Add(iBarButton);
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on creating structure buttons " + ex.Message);
            }

            if (ActiveMdiChild is BaseBrowser)
                ((ActiveMdiChild as BaseBrowser)).EnableRibbonButtons();
        }

        /// <summary>
        /// Hide/Show function buttons
        /// </summary>
        private void HideShowFunctionsBtns()
        {
            try
            {
                // The item Tags are the function Ids set by addFunctionsToPopupMenu, so the int
                // cast below relies on that method having built the menu.
                var menuItems = pmFunctions.ItemLinks;

                var functions =
                    InterLayer.InterLayer.IntLayer.Measurements.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Select(x => x.Id);

                foreach (BarItemLink item in menuItems)
                {
                    // An item is shown only when its function belongs to the current region; a Tag
                    // that is not an int throws, and the links after it keep their previous
                    // visibility.
                    if (functions.Contains((int)item.Item.Tag))
                    {
                        item.Visible = true;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on add function on popup menu", ex);
            }

        }

        /// <summary>
        /// Add all functions to popup menu
        /// </summary>
        private void addFunctionsToPopupMenu()
        {
            try
            {
                // Obsolete functions are dropped, then dealer-specific unsupported ones, and the
                // rest are added in name order.
                var filteredFunctionListSource = InterLayer.InterLayer.IntLayer.Measurements.Where(x => !x.IsAbsolete());
                filteredFunctionListSource = DealerSpecificProperties.RemoveUnSupportedFunctions(filteredFunctionListSource);

                foreach (var item in filteredFunctionListSource.OrderBy(f => f.Name))
                {
                    var iBarButton = new BarButtonItem();
                    iBarButton.ItemAppearance.Normal.Font = new Font("Helvetica", 8);
                    iBarButton.Name = item.Name;
                    iBarButton.Caption = item.Caption;
                    // The function Id in Tag is what HideShowFunctionsBtns compares and what
                    // functionButtonItem_ItemClick passes to EditFunction.
                    iBarButton.Tag = item.Id;
                    iBarButton.ItemClick += functionButtonItem_ItemClick;
                    pmFunctions.AddItem(iBarButton);
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on add function on popup menu", ex);
            }
        }

        /// <summary>
        /// Add all inpections to popup menu
        /// </summary>
        private void addInspectionsToPopupMenu()
        {
            try
            {
                // Only non-obsolete top-level inspections, those with no Parrent, get a menu item.
                var filteredInspectionListSource = InterLayer.InterLayer.IntLayer.Inspections.Where(x => (!x.IsAbsolete() && x.Parrent == null));
                foreach (var item in filteredInspectionListSource)
                {
                    var iBarButton = new BarButtonItem();
                    iBarButton.ItemAppearance.Normal.Font = new Font("Helvetica", 8);
                    iBarButton.Name = item.Name;
                    iBarButton.Caption = item.Caption;
                    iBarButton.Tag = item.Id;
                    pmInspections.AddItem(iBarButton);
                }

                // The add-inspections button is hidden when the menu ended up empty, so it never
                // opens an empty popup.
                if (pmInspections.ItemLinks.Count == 0)
                {
                    bbiAddInspections.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    bbiAddInspections.Visibility = BarItemVisibility.Always;
                }
                
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on add function on popup menu", ex);
            }
        }

        /// <summary>
        /// Hide/Show inspections buttons
        /// </summary>
        private void HideShowInspectionButtons()
        {
            try
            {
                // Applies the same filter as addInspectionsToPopupMenu but narrowed to the current
                // region, so the Ids match the Tags of the existing items.
                var inspections = InterLayer.InterLayer.IntLayer.Inspections.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Where(
                        x => (!x.IsAbsolete() && x.Parrent == null)).Select(x => x.Id);

                int visibleInspections = 0;
                foreach (BarItemLink link in pmInspections.ItemLinks)
                {
                    if (inspections.Contains((int)link.Item.Tag))
                    {
                        visibleInspections += 1;
                        link.Visible = true;
                    }
                    else
                    {
                        link.Visible = false;
                    }
                }

                // The button's visibility follows the count of visible items, not the total number
                // of links in the menu.
                if (visibleInspections == 0)
                {
                    bbiAddInspections.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    bbiAddInspections.Visibility = BarItemVisibility.Always;
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on add function on popup menu", ex);
            }
        }

        /// <summary>
        /// Browse row data when function button pressed
        /// </summary>
        /// <param name="sender">Sender parameter</param>
        /// <param name="e">Event parameter</param>
        private void functionButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A function can only be added when there is an active BaseBrowser with a selected
            // element to attach it to.
            if (ActiveMdiChild == null)
            {
                return;
            }

            BaseBrowser activeBrowser = ActiveMdiChild as BaseBrowser;

            if (activeBrowser == null)
            {
                return;
            }

            if (activeBrowser.SelectedElement == null)
            {
                return;
            }



            BarButtonItem button = e.Item as BarButtonItem;
            XElement ret = null;
            
            string uniqueKey = DatabaseUtils.GetUniqueKey();

            DialogResult result;
            // The dialog edits the function whose Id is in the button Tag, and its values are
            // committed only on OK.
            using (EditFunction form = new EditFunction((int)button.Tag))
            {
                form.ShowDialog();
                result = form.DialogResult;

                if (result == DialogResult.OK)
                {
                    form.CommitValues();
                }
                
                    
                // The XML element is built with uniqueKey whatever the dialog result was; the undo
                // step later finds the new node by that same key.
                ret = form.viewData.createXMLElement(uniqueKey);
            }

            // Only Cancel aborts the add; any other dialog result still inserts the element.
            if (result == DialogResult.Cancel)
            {
                return;
            }

            ITreeViewData parent = null;

            // When the selected element belongs to an autotest, the function is attached one level
            // higher, to the autotest's own owner.
            if (activeBrowser.SelectedElement.ObjectOwner is TVDAutotest)
                parent = activeBrowser.SelectedElement.ObjectOwner.ObjectOwner;
            else
                parent = activeBrowser.SelectedElement.ObjectOwner;

            // The do step inserts the element under the chosen parent, marks the data source
            // modified and refreshes the grid so the new row shows.
            Func<Tuple<XElement, ITreeViewData>, bool> execute = (value) =>
            {
                activeBrowser.DatasourceTv.Add(value.Item1, value.Item2, false);
                activeBrowser.DatasourceTv.Modified = true;
                activeBrowser.RefreshGridView();
                return true;
            };

            // The undo step deletes the tree node whose Id equals the saved uniqueKey.
            Func<string, bool> undo = (value) =>
            {
                MyTreeList lstTree = (MyTreeList)activeBrowser.GetTreeList();
                TreeListNode node = lstTree.FindNodeByFieldValue("Id", value);
                lstTree.DeleteNode(node);
                return true;
            };

            // The element and parent are saved for the do step and uniqueKey for undo, so undo can
            // remove the node without keeping the XML.
            activeBrowser.UserActionManager.Do(new UserActionWithSavedValues<Tuple<XElement, ITreeViewData>, string>(new Tuple<XElement, ITreeViewData>(ret, parent), uniqueKey, execute, undo));
        }
        #endregion
    }
}
