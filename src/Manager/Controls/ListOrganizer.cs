/*
 * Lets the user view and edit per-parameter lists in a navigation bar and grid layout. On load it
 * rebuilds the nav bar from the database parameters of the current child region: address-typed
 * parameters go under the contacts group, and custom-list-typed ones go under the custom list
 * group, which is hidden when it is empty. Clicking a custom-list link binds the grid to that
 * parameter's cached value list. Clicking an address link filters the grid by parameter id.
 * Clicking the structure-name group caption swaps the grid for the structure name control.
 * selectedItem and oldSelectedItem record what is shown, so SaveLists, EraseSelectedList and the
 * mouse-up handler know which list to persist or clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using System.ComponentModel;
using Manager.WindowsComponents;
using DevExpress.XtraGrid.Columns;
using Manager.Database.StructureDefinition.Parameters;
using Manager.Database;
using System.Windows.Forms;
using Manager.Database.AffiliationFromFile;
using Manager.Util;
using InterLayer.Common.CommonSimpleNodes;
using Manager.AppUtility;
using InterLayer.BaseClasses.Regions;
using static InterLayer.InterLayer;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using System.Globalization;

namespace Manager.Controls
{
    public partial class ListOrganizer : XtraUserControl
    {
        /// <summary>
        /// Region the links were last built for. OnVisibleChanged compares it by reference to
        /// detect that the current child region has changed.
        /// </summary>
        DataBaseRegion region = Constants.CurrentChildRegion;
        /// <summary>
        /// Tag of the current selection: a DataBaseParameter for a link, or the group tag string
        /// "StructureName" for the structure-name caption. It is null until something is selected.
        /// </summary>
        object selectedItem;
        /// <summary>
        /// Selection before the latest mouse-up on the nav bar; the mouse-up handler uses it to
        /// save the list being left.
        /// </summary>
        object oldSelectedItem;

        public ListOrganizer()
        {
            InitializeComponent();

            foreach (NavBarGroup group in navBarControl1.Groups)
            {
                group.Expanded = true;
            }
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Reloads only when the region object differs, so showing the control again for the
            // same region keeps the current lists and edits.
            if (!ReferenceEquals(region, Constants.CurrentChildRegion))
            {
                region = Constants.CurrentChildRegion;
                ListOrganizer_Load(null, null);
            }
        }
        internal void ListOrganizer_Load(object sender, EventArgs e)
        {
            // The designer has no database, so loading is skipped there.
            if (DesignMode) return;
            using (new WaitCursor())
            {
                
                this.SuspendLayout();

                // Links are cleared first so reloading does not duplicate them; the structure-name
                // group gets no generated links and is left alone.
                navbarContacts.ItemLinks.Clear();
                navbarCustomList.ItemLinks.Clear();

                NavBarItem item = null;
                
                // Parameters are fetched for the current child region, with the inverse of
                // Constants.Nadstandard as the second argument; the value lookups in this class
                // use the same arguments.
                var dataBaseParameter = IntLayer.DbParameters.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard);
                if (dataBaseParameter.Count > 0)
                {
                    foreach (var param in dataBaseParameter.Where(x => x.ValueDataType.Id == (int)WellKnownDataType.Address))
                    {
                        item = new NavBarItem(param.Caption);
                        item.Tag = param;
                        item.LinkClicked += item_AddressesLinkClicked;
                        this.navbarContacts.ItemLinks.Add(item);
                    }

                    foreach (var param in dataBaseParameter.Where(x => x.ValueDataType.Id == (int)WellKnownDataType.CList))
                    {
                        item = new NavBarItem(param.Caption);
                        item.Tag = param;
                        item.LinkClicked += item_LinkClicked;
                        this.navbarCustomList.ItemLinks.Add(item);
                        
                    }
                }

                // Only the group tagged "CustomLists" is shown or hidden by whether it got any
                // links; the contacts group stays visible even when empty.
                foreach (NavBarGroup group in this.navBarControl1.Groups)
                {
                    if (group.Tag != null && group.Tag.Equals("CustomLists"))
                    {
                        if (group.ItemLinks.Count == 0)
                        {
                            group.Visible = false;
                        }
                        else
                        {
                            group.Visible = true;
                        }

                    }
                }
                

                // Re-clicking the selected link rebinds the grid to the reloaded parameter; when
                // no link is selected nothing is clicked and selectedItem becomes null.
                navBarControl1.SelectedLink?.PerformClick();
                selectedItem = navBarControl1.SelectedLink?.Item.Tag;
                this.ResumeLayout();
            }
        }

        void item_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            using (new WaitCursor())
            {
                var item = sender as DevExpress.XtraNavBar.NavBarItem;
                this.SuspendLayout();
                // Only links whose tag is a DataBaseParameter are handled; any other sender leaves
                // the grid unchanged.
                if (item.Tag is DataBaseParameter)
                {
                    BindingList<StringValue> list = new BindingList<StringValue>();
                    // Lists are cached in CLists.Parameters per parameter id and current UI
                    // culture, so a second click reuses the same BindingList with its unsaved
                    // edits; otherwise a new one is seeded from the captions of the parameter's
                    // values for the current region and added to the cache.
                    CListParameter clistParameter = CLists.Parameters.FirstOrDefault(x => x.ParameterId == (item.Tag as DataBaseParameter).Id && x.Culture.Equals(CultureInfo.CurrentCulture));
                    if (clistParameter == null)
                    {
                        clistParameter = new CListParameter((item.Tag as DataBaseParameter).Id, (item.Tag as DataBaseParameter).Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Select(x=>x.Caption), CultureInfo.CurrentCulture);
                        CLists.Parameters.Add(clistParameter);
                        list = clistParameter.Values;
                        list.AllowEdit = true;
                        list.AllowNew = true;
                    }
                    else
                    {
                        list = clistParameter.Values;
                        list.AllowEdit = true;
                        list.AllowNew = true;
                    }
                    
                    this.gridView1.OptionsView.ShowColumnHeaders = false;
                    // Setting null first makes the grid rebind even when the same list instance is
                    // assigned again.
                    this.gridControl1.DataSource = null;
                    this.gridControl1.DataSource = list;
                    List<Control> lcontrols = new List<Control>();
                    lcontrols.Add(this.structureNameControl1);

                    this.toggleGrid(this.gridControl1, lcontrols);
                    this.gridView1.ClearColumnsFilter();
                    // Columns are regenerated from the list's items, since the previous data
                    // source may have had different fields.
                    this.gridControl1.MainView.PopulateColumns();
                    // Lets the grid's bottom new-item row create entries through list_AddingNew.
                    list.AddingNew += this.list_AddingNew;
                }

                this.ResumeLayout();
            }
        }
        private void navBarControl1_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            
        }
        /// <summary>
        /// Shows one content control filling the area and hides the others.
        /// </summary>
        private void toggleGrid(Control controlToShow, List<Control> controlsToHide)
        {
            foreach (Control control in controlsToHide)
            {
                control.Visible = false;
            }

            controlToShow.Visible = true;
            controlToShow.Dock = DockStyle.Fill;
        }
        void item_AddressesLinkClicked(object sender, NavBarLinkEventArgs e)
        {
            using (new WaitCursor())
            {
                try
                {
                    this.SuspendLayout();
                    this.gridView1.BeginDataUpdate();
                    var item = sender as DevExpress.XtraNavBar.NavBarItem;
                    this.gridView1.OptionsView.ShowColumnHeaders = true;
                    this.gridControl1.DataSource = null;
                    this.gridControl1.MainView.PopulateColumns();
                    // The grid is left with no data source and a filter on ParameterId; for a
                    // parameter with Id 42 the filter string is [ParameterId]='42'.
                    this.gridView1.ActiveFilterString = "[ParameterId]='" + (item.Tag as DataBaseParameter).Id.ToString() + "'";

                    this.gridView1.EndDataUpdate();
                    List<Control> lcontrols = new List<Control>();
                    lcontrols.Add(this.structureNameControl1);

                    this.toggleGrid(this.gridControl1, lcontrols);

                    this.ResumeLayout();
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error addressLinkClicked", ex);
                }
            }
        }

        void Addresscoll_AddingNew(object sender, AddingNewEventArgs e)
        {
        }
        private void list_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Each row added through the grid starts as a StringValue holding an empty string,
            // which the user then types into.
            e.NewObject = new StringValue("");
        }
        /// <summary>
        /// Sparar ned funktionslistan
        /// </summary>
        public void SaveLists()
        {
            // Writes the grid's current data source under the selected parameter's id whenever the
            // selection is any DataBaseParameter; custom structure names are saved in every case.
            if (selectedItem != null && selectedItem is DataBaseParameter)
            {
                CLists.SaveList((selectedItem as DataBaseParameter).Id, this.gridControl1.DataSource);
            }
            CStructureNames.SaveCustomStructureNames();
        }

        private void navBarControl1_GroupExpanding(object sender, NavBarGroupCancelEventArgs e)
        {
            // Expanding a group that has links selects and clicks its first link, so the grid
            // shows that list at once; empty groups are left as they are.
            if (e.Group.ItemLinks.Count > 0)
            {
                e.Group.SelectedLink = e.Group.ItemLinks[0];
                e.Group.ItemLinks[0].PerformClick();
            }
        }
        


        

        /// <summary>
        /// Raderar i vald lista
        /// </summary>
        public void EraseSelectedList()
        {
            if (selectedItem != null && selectedItem is DataBaseParameter)
            {
                // Custom lists are reset through CLists.EraseList with the region's value
                // captions; for an address parameter nothing is erased.
                if ((selectedItem as DataBaseParameter).ValueDataType.Id == (int)WellKnownDataType.CList)
                {
				CLists.EraseList((selectedItem as DataBaseParameter).Id, (selectedItem as DataBaseParameter).Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Select(x=>x.Caption));
                }
                else if ((selectedItem as DataBaseParameter).ValueDataType.Id == (int)WellKnownDataType.Address)
                {
                }
            }
            else if(selectedItem != null && selectedItem is string)
            {
                var s = selectedItem as string;
                // This string tag is set by navBarControl1_MouseUp when the structure-name group
                // caption is clicked.
                if (s == "StructureName")
                {
                    CStructureNames.EraseCustomStructureNames();
                }
            }
            // Both views are refreshed whichever branch ran, so what is shown matches the erased
            // store.
            gridControl1.RefreshDataSource();
            structureNameControl1.RefreshDataSource();
        }

        private void gridView1_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete removes the selected rows from the bound list, which for a custom
                    // list is the cached BindingList itself.
                    this.gridView1.DeleteSelectedRows();
                    break;
                default:
                    break;
            }
        }

        private void navBarControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // Hit testing decides whether a group caption or a link was clicked; other areas only
            // reach the save step below.
            NavBarHitInfo hitInfo = this.navBarControl1.CalcHitInfo(e.Location);

            NavBarHitTest hitTest = hitInfo.HitTest;

            switch (hitTest)
            {
                case NavBarHitTest.GroupCaption:
                    NavBarGroup clickedGroup = hitInfo.Group;
                    // Only the structure-name caption changes the view; other captions leave
                    // selectedItem unchanged.
                    if (clickedGroup.Tag is string)
                    {
                        var tag = clickedGroup.Tag as string;
                        if (tag == "StructureName")
                        {
                            selectedItem = clickedGroup.Tag;
                            // The structure control gets its data before it replaces the grid.
                            this.structureNameControl1.SetDataSource();
                            List<Control> lcontrols = new List<Control>();
                            lcontrols.Add(this.gridControl1);

                            this.toggleGrid(this.structureNameControl1, lcontrols);
                        }
                    }
                    break;
                case NavBarHitTest.Link:
                    NavBarItemLink clickedLink = hitInfo.Link;
                    // Only records the link's tag; the link's own click handler does the binding.
                    selectedItem = clickedLink.Item.Tag;
                    break;
            }
            // Persists the list selected before this click: if it was a custom-list parameter, the
            // grid's current data source is saved under that parameter's id. Address parameters
            // are not saved here.
            if (oldSelectedItem != null && oldSelectedItem is DataBaseParameter)
            {
                if ((oldSelectedItem as DataBaseParameter).ValueDataType.Id == (int)WellKnownDataType.CList)
                {
                    CLists.SaveList((oldSelectedItem as DataBaseParameter).Id, gridControl1.DataSource);
                }
                else if ((oldSelectedItem as DataBaseParameter).ValueDataType.Id == (int)WellKnownDataType.Address)
                {
                }
            }
            // Runs last so the next mouse-up sees this click's selection as the previous one.
            oldSelectedItem = selectedItem;
        }
        internal void CommitChanges()
        {
            // Closes any open cell editor and posts the current row, so text still being typed
            // reaches the data source before a save.
            this.gridControl1.FocusedView.CloseEditor();
            this.gridControl1.FocusedView.UpdateCurrentRow();
            this.gridControl1.RefreshDataSource();
        }
    }


}
