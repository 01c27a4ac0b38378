/*
 * Shows the parameters of the selected object in a vertical property grid and picks an editor for
 * each row from its data type. It writes committed values into the object's XML, into the
 * last-used parameter settings, and into the undo/redo history. Assigning SelectedPageGroup loads
 * a PropertyParameterCollection and binds it to the grid. Two grid events choose among the shared
 * repository items defined in the designer, one for display and one for editing. Values come back
 * through CellValueChanged, through the combo Closed handler, or through the popup's Closed
 * handler. A collection parameter opens a popup built as a chain of ReferenceControls, one per
 * parameter, each following the child parameter of the value chosen above it. The handlers share
 * focusedParameterDescriptor and parameters, and the isLoading and isBuildingPopup flags stop the
 * grid from rebinding and the popup from rebuilding while either is being filled.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraVerticalGrid;
using InterLayer.BaseClasses;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Fuses;
using static InterLayer.InterLayer;
using Manager.AppUtility;
using Manager.Database;
using Manager.Database.StructureDefinition;
using Manager.Database.StructureDefinition.Parameters;
using Manager.ExtendedControls;
using Manager.Util;
using Manager.Util.UndoRedo;
using Manager.WindowsComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;


namespace Manager.Controls
{
    public partial class PropertiesControl : XtraUserControl
    {        
        /// <summary>
        /// Backing field for SelectedPageGroup. Its DatasourceTV header supplies the region, its
        /// TvData element receives saved parameter XML, and its PropertyParameterCollection is
        /// updated by popup edits.
        /// </summary>
        SelectedObject selectedPageGroup;
        /// <summary>
        /// Descriptor of the grid row focused most recently, set in FocusedRowChanged. The popup
        /// builder, the value-unit checks and the combo popup and closed handlers all read it, and
        /// several of them cast it without checking, so they expect a row to have been focused
        /// first.
        /// </summary>
        PropertyDescriptor focusedParameterDescriptor;
        /// <summary>
        /// Collection currently bound to the grid. It is replaced when the page group changes and
        /// reassigned from the grid's SelectedObject on each focus change. The popup builder can
        /// add hidden child parameters to it.
        /// </summary>
        PropertyParameterCollection parameters;
        /// <summary>
        /// While true, collection_ListChanged leaves the grid binding alone.
        /// updatePopupContainerControl sets it and only popupContainer_Closed clears it, so it
        /// stays set for as long as a parameter popup is open. The combo popup handler also sets it
        /// briefly while it preselects an item.
        /// </summary>
        bool isLoading;
        /// <summary>
        /// True only while updatePopupContainerControl runs. Selecting items in the popup's combos
        /// fires comboBox_SelectedIndexChanged, and this flag stops that handler from starting a
        /// nested rebuild of the popup being filled.
        /// </summary>
        bool isBuildingPopup;

        public static readonly object myLock = new object();

        #region undo redo

        /// <summary>
        /// Undo/redo history for this control. Every recorded edit, from grid cells and from the
        /// parameter popup, is passed to its Do method.
        /// </summary>
        UserActionManager userActionManager = new UserActionManager(512);

        /// <summary>
        /// Offers each command key to the undo/redo helper first. When the helper handles the key,
        /// returning true stops the key from being processed further, so the grid's editors never
        /// see it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // HandleUndoRedoKeys runs the undo or redo on userActionManager when keyData is one of
            // its key combinations.
            if(UndoRedoHelper.HandleUndoRedoKeys(keyData, userActionManager))
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Row object picked in an affiliation selection grid. RowClick sets it and the affiliation
        /// editor's button click resets it to null.
        /// </summary>
        object selectedAffiliationFromFileRow;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertiesControl()
        {
            // Creates the designer's editors and wires the grid and editor events to the handlers
            // below.
            InitializeComponent();
        }        

        /// <summary>
        /// Object whose parameters the grid shows. The value must not be null, because the reload
        /// dereferences its DatasourceTV.
        /// </summary>
        public SelectedObject SelectedPageGroup 
        { 
            get
            {
                return selectedPageGroup;
            }
            set
            {                
                selectedPageGroup = value;                
                // Every assignment reloads, even when the same object is assigned again.
                OnSelectedPageGroupChanged();
            }
        }

        /// <summary>
        /// Rebinds the grid to the parameters of the newly selected object.
        /// </summary>
        void OnSelectedPageGroupChanged()
        {
            // Stores the object's database region globally first, so every later GetByRegion
            // lookup in this class filters values for this object's region.
            Constants.CurrentChildRegion = selectedPageGroup.DatasourceTV.Header.DatabaseRegion;
            // Detaches from the old collection so its list changes no longer rebind this grid.
            if (parameters != null)
                parameters.ListChanged -= this.collection_ListChanged;
            // ParameterHelper supplies the collection that will be bound and edited.
            parameters = ParameterHelper.getParameterCollection(selectedPageGroup);
            // Calls the list-changed handler directly, with null event args, to bind the new
            // collection at once instead of waiting for a list change.
            collection_ListChanged(parameters, null);
            // Removing before adding leaves exactly one subscription, even when the helper hands
            // back an instance that is already subscribed.
            parameters.ListChanged -= this.collection_ListChanged;
            parameters.ListChanged += this.collection_ListChanged;
        }

        /// <summary>
        /// Rebinds the whole grid on any list change, because the event args are ignored. Layout is
        /// suspended around the work so the rows are rebuilt in one pass.
        /// </summary>
        void collection_ListChanged(object sender, ListChangedEventArgs e)
        {
            // The collection to show comes from the sender, so direct calls pass the collection
            // they want displayed.
            var _parameters = sender as PropertyParameterCollection;            
            SuspendLayout();
            propertyGridControl1.SuspendLayout();
            // Skipped while a popup is being built or is open, or while a combo is preselecting an
            // item, so list changes raised during that time do not reset the grid under an open
            // editor.
            if (!isLoading)
            {
                try
                {
                    // The handler can be raised off the UI thread, so the grid update is
                    // marshalled through Invoke in that case.
                    if (propertyGridControl1.InvokeRequired)
                    {
                        propertyGridControl1.Invoke(new MethodInvoker(() =>
                        {
                            // Clearing SelectedObject before assigning it forces the grid to
                            // regenerate its rows, which it creates automatically
                            // (AutoGenerateRows), even when the same collection instance is
                            // assigned again. Without the null step, visibility and value changes
                            // would not show.
                            this.propertyGridControl1.SelectedObject = null;
                            this.propertyGridControl1.SelectedObject = _parameters;
                        }
                        ));
                    }
                    else
                    {
                        this.propertyGridControl1.SelectedObject = null;
                        this.propertyGridControl1.SelectedObject = _parameters;
                    }
                }
                catch (Exception ex)
                { 
                    throw ex; 
                }
            }            
            // Layout is resumed whether or not the rebind was skipped, so the Suspend and Resume
            // calls stay paired.
            propertyGridControl1.ResumeLayout();
            ResumeLayout();
        }        

        #region controls event methods

        /// <summary>
        /// Disposes a BackgroundWorker once its work has completed. The sender must be a
        /// BackgroundWorker.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).Dispose();
        }        
        
        /// <summary>
        /// Handles a selection change in a combo inside one of the popup's ReferenceControls. The
        /// combo's Parent must be a ReferenceControl, which its constructor guarantees.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxEditEx senderControl = sender as ComboBoxEditEx;
                PropertiesControl.ReferenceControl refControl = senderControl.Parent as ReferenceControl;

                // An empty selection, for example after ClearValue sets index -1, clears the
                // parameter and skips the rebuild.
                if (senderControl.SelectedItem == null)
                {
                    refControl.Parameter.Value = null;
                    return;
                }

                // The combo's items must be CaptionNamePair, because the stored value is the
                // pair's Name and not the text shown to the user.
                refControl.Parameter.Value = (senderControl.SelectedItem as CaptionNamePair).Name;

                // Outside of building, the popup is rebuilt so that the chain of child parameters
                // follows the new selection. For example, choosing a value whose node points at
                // another database parameter adds that parameter's editor below this one.
                if (!isBuildingPopup)
                    updatePopupContainerControl();
            }
            catch (Exception ex)
            {
                MLogger.WriteError(" listBox_SelectedIndexChanged:", ex);
            }
        }       

        /// <summary>
        /// Copies a popup text editor's value into the parameter of its parent ReferenceControl on
        /// every edit. No XML is written here; saving happens when the popup closes.
        /// </summary>
        private void textBox_EditValueChanged(object sender, EventArgs e)
        {            
            TextEdit senderControl = sender as TextEdit;
            PropertiesControl.ReferenceControl refControl = senderControl.Parent as ReferenceControl;
            refControl.Parameter.Value = senderControl.EditValue;
        }

        /// <summary>
        /// Remembers which parameter row has focus, for the popup builder and the editor handlers.
        /// A null row keeps the previous focus state.
        /// </summary>
        private void FocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e)
        {
            if (e.Row != null)
            {
                // Re-reads the bound collection from the grid, so parameters matches what the grid
                // shows.
                this.parameters = ((PropertyGridControl)sender).SelectedObject as PropertyParameterCollection;
                try
                {
                    // Failures from GetPropertyDescriptor are logged and leave the old descriptor
                    // in place.
                    this.focusedParameterDescriptor = ((PropertyGridControl)sender).GetPropertyDescriptor(e.Row);
                }
                catch(Exception ex)
                {
                    MLogger.WriteError("Can not create repository editor:", ex); 
                }
            }
        }
        
        /// <summary>
        /// Create parameters control with values selected from the Value selector control
        /// </summary>
        private void updatePopupContainerControl()
        {
            // Rebuilds the popup for the focused collection row. It starts from the row's main
            // parameter and, while a parameter remains, adds a ReferenceControl with a combo if
            // the definition has values or a text box if it has none. A chosen value whose node's
            // child type is DataBaseParameter makes its child parameter the next link. Any other
            // choice, or a text box, ends the chain. The editors are stacked top to bottom, with
            // OK and Clear All buttons beneath them.
            SuspendLayout();
            popupContainerControl1.SuspendLayout();
            // The popup height starts at 25 and grows by each editor and then by one button row.
            // For example, two ReferenceControls 38 high plus the 15-high OK button give 25 + 38 +
            // 38 + 15 = 116.
            int totalHeight = 25;            

            ComboBoxEditEx comboBoxParameter = null;
            TextEditEx textBoxParameter = null;
            PropertiesControl.ReferenceControl yy = null;
            PropertiesControl.ReferenceControl frst = null;
            // Stays set after building and is cleared in popupContainer_Closed. Any ListChanged
            // raised while the popup is built or open, such as the Add below, therefore does not
            // rebind the grid underneath it.
            isLoading = true;
            isBuildingPopup = true;

            try
            {
                if (focusedParameterDescriptor != null)
                {
                    // Only collection descriptors get popup content. For any other focused row the
                    // popup is left as it was.
                    if (focusedParameterDescriptor is PropertyParameterCollectionDescriptor)
                    {
                        // Editors from the previous build are discarded on every rebuild.
                        this.popupContainerControl1.Controls.Clear();                        

                        PropertyParameter mainParameter = (focusedParameterDescriptor as PropertyParameterCollectionDescriptor).GetPropertyParameter();
                        PropertyParameter parameterSelected = mainParameter;
                        SimpleNode find = null;

                        // Each pass adds exactly one ReferenceControl. The loop ends when no child
                        // parameter can be resolved.
                        while (parameterSelected != null)
                        {                            
                            // A definition with any values at all, in any region, gets a combo.
                            if (parameterSelected.ParameterDefinition.Values.Count > 0) //popup
                            {                                
                                comboBoxParameter = new ComboBoxEditEx(parameterSelected);
                                yy = new ReferenceControl(parameterSelected.ParameterDefinition.Caption, comboBoxParameter, parameterSelected);
                                // The handler is attached after construction so the combo's Parent
                                // is already the ReferenceControl the handler casts to.
                                comboBoxParameter.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);

                                // A parameter that already has a value looks up the node whose key
                                // string name equals that value among the values for the current
                                // region.
                                if (parameterSelected.Value != null)
                                {
                                    var nodez = parameterSelected.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, false);
                                    find = nodez.FirstOrDefault(n => n.KeyStringName.Equals(parameterSelected.Value.ToString()));

                                    if (find == null && nodez.Count != 0)
                                        nodez = parameterSelected.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard);

                                    // A matching node with a database child continues the chain
                                    // with that child. The child is taken from the bound
                                    // collection, or created from the global definitions and added
                                    // when the collection lacks it, so the next pass and later
                                    // lookups can find it.
                                    if (find != null && find.DataParameterChildsId.HasValue && find.DataParameterChildType == ParameterChildType.DataBaseParameter)
                                    {
                                        parameterSelected = this.parameters.FirstOrDefault(p => p.ParameterDefinition.Id.Equals(find.DataParameterChildsId));

                                        if (parameterSelected == null)
                                        {
                                            parameterSelected = new PropertyParameter() { ParameterDefinition = IntLayer.DbParameters.FirstOrDefault(p => p.Id.Equals(find.DataParameterChildsId)) };
                                            // The parameter added only to continue the chain is
                                            // marked not visible.
                                            parameterSelected.Visible = false;
                                            this.parameters.Add(parameterSelected);
                                        }
                                    }
                                    else
                                    {
                                        // The value has no database child, so the combo is
                                        // preselected from the last-used value saved for this
                                        // parameter id, or else from the first attribute, and the
                                        // next link is resolved from that choice.
                                        var findLP = ApplicationSettings.LastUsedObjectParameters.FirstOrDefault(p => p.Id == parameterSelected.ParameterDefinition.Id);

                                        if (findLP != null)
                                        {
                                            // When the selection changes, SetEditValue fires
                                            // comboBox_SelectedIndexChanged, which writes the
                                            // item's Name into the parameter's Value.
                                            // isBuildingPopup stops that handler from rebuilding.
                                            yy.SetEditValue(findLP.Value);
                                            nodez = parameterSelected.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard);
                                            find = nodez.FirstOrDefault(n => n.KeyStringName.Equals(findLP.Value));
                                        }
                                        else
                                        {                                        
                                            yy.SetEditValue(parameterSelected.Attributes.First().ToString());
                                            // This lookup passes !Constants.Nadstandard as the
                                            // second argument of GetByRegion, where the first
                                            // lookup passed false.
                                            nodez = parameterSelected.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard);
                                            // Matches on parameterSelected.Value, which the
                                            // selection just made may have rewritten through the
                                            // SelectedIndexChanged handler.
                                            find = nodez.FirstOrDefault(n => n.KeyStringName.Equals(parameterSelected.Value.ToString()));
                                        }

                                        // Unlike the branch above, a child missing from the
                                        // collection is not created here. FirstOrDefault then
                                        // returns null and the loop stops.
                                        if (find != null && find.DataParameterChildType == ParameterChildType.DataBaseParameter)
                                            parameterSelected = this.parameters.FirstOrDefault(p => p.ParameterDefinition.Id.Equals(find.DataParameterChildsId));
                                        else
                                            parameterSelected = null;
                                    }
                                }
                                else
                                {
                                    // A parameter without a value is preselected from its
                                    // last-used setting when there is one, or else from its first
                                    // attribute.
                                    var findLP = ApplicationSettings.LastUsedObjectParameters.FirstOrDefault(p => p.Id == parameterSelected.ParameterDefinition.Id);
                                    if (findLP != null)
                                    {
                                        yy.SetEditValue(findLP.Value);
                                        var nodez = parameterSelected.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, false);
                                        find = nodez.FirstOrDefault(n => n.KeyStringName.Equals(findLP.Value));
                                        // When the last-used value matches no node for the region,
                                        // the region's first node is used, so the chain still
                                        // follows that node's child.
                                        if (find == null && nodez.Count != 0)
                                        {
                                            find = nodez[0];
                                        }
                                    }
                                    else                                    
                                    {
                                        // With no last-used entry the first attribute's text is
                                        // selected. Through SelectedIndexChanged this also gives
                                        // the parameter a value for the lookup below.
                                        yy.SetEditValue(parameterSelected.Attributes.First().ToString());
                                        var nodez = parameterSelected.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, false);
                                        find = nodez.FirstOrDefault(n => n.KeyStringName.Equals(parameterSelected.Value.ToString()));
                                    }

                                    if (find != null && find.DataParameterChildType == ParameterChildType.DataBaseParameter)
                                        parameterSelected = this.parameters.FirstOrDefault(p => p.ParameterDefinition.Id.Equals(find.DataParameterChildsId));
                                    else
                                        parameterSelected = null;
                                }
                            }
                            else
                            {                            
                                // A parameter with no predefined values is edited as free text and
                                // cannot lead to a child, so the chain ends with it.
                                textBoxParameter = new TextEditEx(parameterSelected);
                                textBoxParameter.EditValueChanged += new EventHandler(this.textBox_EditValueChanged);
                                yy = new ReferenceControl(parameterSelected.ParameterDefinition.Caption, textBoxParameter, parameterSelected);
                                parameterSelected = null;
                            }

                            // Each editor after the first is placed directly below the previous
                            // one.
                            if (frst != null)
                            {                            
                                yy.Top = frst.Bottom;
                            }

                            totalHeight += yy.Height;
                            frst = yy;
                            this.popupContainerControl1.Controls.Add(yy);
                        }

                        // OK only closes the popup. Saving is done by the Closed handler the
                        // designer wired to this popup.
                        SimpleButton btnok = new SimpleButton();
                        btnok.Text = ResourceDealer.Properties.Resources.OK;
                        btnok.Font = new Font(new FontFamily("Helvetica"), 7);
                        btnok.Size = new Size(25, 15);
                        // Both buttons sit on one row under the last editor, OK at x = 2.
                        btnok.Location = new Point(2, frst.Bottom);
                        btnok.Click += new EventHandler(btn_Click);
                        this.popupContainerControl1.Controls.Add(btnok);
                        
                        SimpleButton btncAll = new SimpleButton();
                        btncAll.Text = ResourceDealer.Properties.Resources.ClearAll;
                        btncAll.Font = new Font(new FontFamily("Helvetica"), 7);
                        // The Clear All width fits its localized text plus 6 pixels. For example,
                        // text measuring 40 pixels wide gives a button 46 wide.
                        Size size = btncAll.CreateGraphics().MeasureString(btncAll.Text, btncAll.Font).ToSize();
                        btncAll.Size = new Size(size.Width + 6, 15);
                        btncAll.Location = new Point(btnok.Right + 3, frst.Bottom);
                        btncAll.Click += new EventHandler(this.clearAll_Click);
                        this.popupContainerControl1.Controls.Add(btncAll);
                        totalHeight += btnok.Height;
                        popupContainerControl1.Height = totalHeight;

                        // OwnerEdit is set only while the popup is shown. An open popup window is
                        // resized to fit the new content, which can grow or shrink after a
                        // selection adds or removes child editors.
                        if (popupContainerControl1.OwnerEdit != null)
                        {
                            popupContainerControl1.Width = popupContainerControl1.Width;
                            popupContainerControl1.Height = totalHeight;
                            popupContainerControl1.OwnerEdit.PopupWindow.Width = popupContainerControl1.Width;
                            popupContainerControl1.OwnerEdit.PopupWindow.Height = totalHeight;

                            // A window that would reach past the bottom of the screen is moved so
                            // its top-left corner sits at the centre of the working area. For a
                            // working area of 0,0,1920,1040 that is (960, 520).
                            if (popupContainerControl1.OwnerEdit.PopupWindow.Bottom > Screen.FromControl(this).Bounds.Bottom)
                                popupContainerControl1.OwnerEdit.PopupWindow.Location = new Point(Screen.FromControl(this).WorkingArea.Left + Screen.FromControl(this).WorkingArea.Width / 2, Screen.FromControl(this).WorkingArea.Top + Screen.FromControl(this).WorkingArea.Height / 2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the method goes on to reset isBuildingPopup and resume
                // layout. isLoading is left set until the popup closes.
                MLogger.WriteError("Error on update reference Control", ex);
            }
            isBuildingPopup = false;

            popupContainerControl1.ResumeLayout();            
            ResumeLayout();
        }
        
        /// <summary>
        /// Ok button inside controler click
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {            
            // Closing the popup raises popupContainer_Closed, which saves the values.
            if (popupContainerControl1.OwnerEdit != null)
            {
                popupContainerControl1.OwnerEdit.ClosePopup();
            }
        }

        /// <summary>
        /// Clears only while the popup is open. Each ReferenceControl's combo is deselected and its
        /// parameter value set to null, while text boxes keep their text.
        /// </summary>
        private void clearAll_Click(object sender, EventArgs e)
        {
            if (popupContainerControl1.OwnerEdit != null)
            {
                foreach (Control control in popupContainerControl1.Controls)
                {
                    if (control is ReferenceControl)
                        (control as ReferenceControl).ClearValue();
                }
            }
        }

        /// <summary>
        /// Save parameters 
        /// </summary>
        private void popupContainer_Closed(object sender, ClosedEventArgs e)
        {   
            // Runs when a parameter popup closes. It gathers each popup editor whose value differs
            // from its OldParameter into new and old lists of (parameter id, value, editor type).
            // It then removes the stale child parameter XML and records one undoable action that
            // writes the new values.
            PopupContainerEdit popupContainerEdit = sender as PopupContainerEdit;
            
            // These hold the most recently seen editor's id, text, editor type and old value. They
            // are declared outside the loops, so their contents carry over from one child control
            // to the next.
            Tuple<int, object, Type> oldParameter = default(Tuple<int, object, Type>);
            Tuple<int, object, Type> newParameter = default(Tuple<int, object, Type>);
            int? pid = default(int?);
            string pstring = "";
            Type newParameterValueType = null;
            List<Tuple<int, object, Type>> oldParameterList = new List<Tuple<int, object, Type>>();
            List<Tuple<int, object, Type>> newParameterList = new List<Tuple<int, object, Type>>();

            // Walks the controls of the popup that actually closed, taken from the sender, rather
            // than popupContainerControl1 directly.
            foreach (Control control in popupContainerEdit.Properties.PopupControl.Controls)
            {
                if (control is ReferenceControl)
                {
                    foreach (Control c in control.Controls)
                    {
                        // A combo with no selection is skipped, so cleared combos add no change.
                        // For combos the recorded value is SelectedItem.ToString(), the item's
                        // display text.
                        if (c is ComboBoxEditEx && (c as ComboBoxEditEx).SelectedItem != null)
                        {
                            pid = (c as ComboBoxEditEx).Parameter.ParameterDefinition.Id;
                            pstring = (c as ComboBoxEditEx).SelectedItem.ToString();
                            newParameterValueType = typeof(ComboBoxEditEx);
                            oldParameter = (c as ComboBoxEditEx).OldParameter;
                        }
                        else if(c is TextEditEx)
                        {
                            pid = (c as TextEditEx).Parameter.ParameterDefinition.Id;
                            pstring = (string)(c as TextEditEx).EditValue;
                            newParameterValueType = typeof(TextEditEx);
                            oldParameter = (c as TextEditEx).OldParameter;
                        }

                        if (pid.HasValue)
                        {
                            newParameter = new Tuple<int, object, Type>(pid.Value, pstring, newParameterValueType);

                            // A value is recorded only when it is non-null and differs in text
                            // from the old value. For example, old "10" and new "10" is skipped,
                            // while old null and new "A" is recorded.
                            if (newParameter.Item2 != null && (oldParameter.Item2 == null || oldParameter.Item2.ToString() != newParameter.Item2.ToString()))
                            {
                                newParameterList.Add(newParameter);
                                oldParameterList.Add(oldParameter);
                            }
                        }
                    }
                }
            }

            // Re-enables grid rebinding, which has been suspended since the popup was built.
            isLoading = false;

            // When anything changed, the XML entries for every child parameter reachable from the
            // collection parameter's values are removed first, so children of an earlier selection
            // do not linger beside the new ones.
            if (newParameterList.Count > 0)
                clearPopupContainerControl(focusedParameterDescriptor);

            // Captures the current page group so that a later undo or redo writes to this object
            // even if the selection has moved on.
            SelectedObject spg = this.SelectedPageGroup;
            // One function is passed as both the do and the undo operation of the action, with the
            // new list and the old list as the saved values. It applies whichever list it
            // receives.
            Func<List<Tuple<int, object, Type>>, bool> dooperation = (parameterList) =>
            {                
                foreach (var param in parameterList)
                {
                    try
                    {
                        // First throws when no parameter has that id. The catch logs it and the
                        // loop continues with the next entry.
                        spg.PropertyParameterCollection.First(x => x.ParameterDefinition.Id == param.Item1).Value = param.Item2;

                        // Only combo selections become last-used values. Text entries are not
                        // remembered here.
                        if (param.Item3 == typeof(ComboBoxEditEx))
                            ApplicationSettings.LastUsedObjectParameters.AddOrModify(new LastUsedParameter(param.Item1, param.Item2.ToString()));

                        // Ensures the Parameters container element exists before searching it.
                        if (spg.TvData.Element.Element(MStructure.Parameters.StringValue) == null)
                            spg.TvData.Element.Add(new XElement(MStructure.Parameters.StringValue));

                        // Finds the child element whose Id attribute text equals the parameter id.
                        var find = spg.TvData.Element.Element(MStructure.Parameters.StringValue).Elements().FirstOrDefault(el => ((String)el.Attribute(MStructure.Id.StringValue)).Equals(param.Item1.ToString()));

                        if (find != null)
                        {
                            // An existing entry has its Value child overwritten.
                            find.SetElementValue(MStructure.Value.StringValue, param.Item2);
                        }
                        else
                        {
                            // A missing entry is created as a Parameter element with an Id
                            // attribute and a Value child, then appended to the container.
                            find = new XElement(MStructure.Parameter.StringValue);

                            find.SetAttributeValue(MStructure.Id.StringValue, param.Item1);                            
                            find.SetElementValue(MStructure.Value.StringValue, param.Item2);

                            if (spg.TvData.Element.Element(MStructure.Parameters.StringValue) == null)
                                spg.TvData.Element.Add(new XElement(MStructure.Parameters.StringValue));

                            spg.TvData.Element.Element(MStructure.Parameters.StringValue).Add(find);
                        }
                    }
                    catch (Exception ex)
                    { MLogger.WriteError("popupContainer_Closed:", ex); }
                }

                // Values written above can feed auto-calculated parameters, so those are
                // recomputed after every apply, both on do and on undo.
                calculateAutoCalculatedParameters();

                return true;
            };

            // Passed to userActionManager.Do so the popup edit becomes one undoable step.
            IUserAction umacts = new Util.UndoRedo.UserActionWithSavedValues<List<Tuple<int, object, Type>>, List<Tuple<int, object, Type>>>(newParameterList, oldParameterList, dooperation, dooperation);

            this.userActionManager.Do(umacts);
        }

        /// <summary>
        /// Removes the XML of every child parameter referenced by the collection parameter's
        /// values, recursively. The argument shadows the field of the same name.
        /// </summary>
        private void clearPopupContainerControl(PropertyDescriptor focusedParameterDescriptor)
        {
            if (focusedParameterDescriptor is PropertyParameterCollectionDescriptor)
            {
                foreach (SimpleNode node in (focusedParameterDescriptor as PropertyParameterCollectionDescriptor).GetPropertyParameter().ParameterDefinition.Values)
                {
                    removeFromXML(node);
                }
            }
        }
    
        /// <summary>
        /// Removes the Parameter element whose Id equals the node's child id, then recurses into
        /// that child parameter's own values if the bound collection holds it. For example, a node
        /// with child id 7 removes the element with Id "7", then does the same for each of
        /// parameter 7's value nodes. Nothing happens when the object has no Parameters element.
        /// </summary>
        private void removeFromXML(InterLayer.Common.CommonSimpleNodes.SimpleNode node)
        {
            if (this.SelectedPageGroup.TvData.Element.Element(MStructure.Parameters.StringValue) != null)
            {
                var find = this.SelectedPageGroup.TvData.Element.Element(MStructure.Parameters.StringValue).Elements(MStructure.Parameter.StringValue).FirstOrDefault(el => ((String)el.Attribute(MStructure.Id.StringValue)).Equals(node.DataParameterChildsId.ToString()));

                if (find != null)
                    find.Remove();

                var parameterInList = this.parameters.FirstOrDefault(p => p.ParameterDefinition.Id == node.DataParameterChildsId);

                if(parameterInList != null)
                {
                    foreach ( SimpleNode childValue in parameterInList.ParameterDefinition.Values)
                    {                        
                        removeFromXML(childValue);                        
                    }
                }
            }
        }

        #region Property Grid       
        /// <summary>
        /// Property grid controler when the properties changes
        /// Base on prpoperty type it make necessary control to rendering inside PropertyGrid
        /// </summary>
        private void ProeprtyGrid_customRecordCellEdit(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
        {
            // Chooses the display editor for each grid row. Read-only descriptors mark the row
            // read-only. Date types get the date or date-time editors. SelectionFromFile gets
            // parsed file-selection attributes and a combo or read-only editor. Other data types
            // get the plain text editor, collection rows get the popup editor, and any other
            // descriptor gets the text editor.
            PropertyDescriptor pd = ((PropertyGridControl)sender).GetPropertyDescriptor(e.Row);
            try
            {
                if (pd != null && pd is PropertyParameterDescriptor)
                {
                    if (pd.IsReadOnly)
                        e.Row.Properties.ReadOnly = true;

                    switch ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.ValueDataType.Id)
                    {
                        case (int)WellKnownDataType.DateTimeFormat:
                            // Date-only editor, formatted with the short date pattern "d".
                            e.RepositoryItem = repositoryItemDateEdit;
                            return;
                        case (int)WellKnownDataType.DateTimeAndFormat:
                        case (int)WellKnownDataType.NetTimeAndFormat:
                            // Both of these types share the date-time editor, which uses the full
                            // pattern "f" and allows time editing in its calendar.
                            e.RepositoryItem = repositoryItemDateTimeEdit;
                            return;
                        case (int)WellKnownDataType.SelectionFromFile:
                            // Parses the file-selection attributes from the definition's values
                            // against the current collection. They are stored on the parameter,
                            // where calculateAutoCalculatedParameters and the combo Closed handler
                            // read them.
                            PropertyParameter param = (pd as PropertyParameterDescriptor).m_Property;
                            SelectionFromFileAttributesObject attributes = new SelectionFromFileAttributesObject();
                            try
                            {
                                attributes.parseSelectionFromFileObjectSimpleNode(param.ParameterDefinition.Values, ((PropertyGridControl)sender).SelectedObject as PropertyParameterCollection);

                                // repositoryItemComboBox is shared by every combo row, so the
                                // text-edit style is set on each request before the item is
                                // assigned.
                                if (param.ParameterDefinition.AllowCustomValues)
                                    repositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;
                                else
                                    repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;

                                param.SelectionFromFileObject = attributes;
                                if (param.SelectionFromFileObject != null)
                                {
                                    // An auto-calculated value cannot be edited, so it gets the
                                    // read-only editor, and the row is hidden until the value has
                                    // been computed.
                                    if (param.SelectionFromFileObject.AutoCalculated)
                                    {
                                        e.RepositoryItem = repositoryItemReadOnly;
                                        if (param.Value == null)
                                            e.Row.Visible = false;
                                        return;
                                    }
                                    else
                                    {
                                        // The shared combo's items are replaced with the selection
                                        // list's keys, formatted with the invariant culture and
                                        // the parameter's unit.
                                        repositoryItemComboBox.Items.Clear();

                                        if (param.SelectionFromFileObject.List != null)
                                        {
                                            repositoryItemComboBox.Items.AddRange(param.SelectionFromFileObject.List.Keys.Select(x => new StoredValue(x.ToString(CultureInfo.InvariantCulture), param.ParameterDefinition.UnitAndPrefixes)).ToList());
                                        }

                                        if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues != null && (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count() != 0)
                                        {
                                            // A default can only be applied to an editor that is
                                            // active on this item.
                                            if (repositoryItemComboBox.OwnerEdit != null)
                                                repositoryItemComboBox.OwnerEdit.EditValue = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)[0].KeyStringName;
                                        }

                                        e.RepositoryItem = repositoryItemComboBox;
                                        return;
                                    }
                                }
                            }
                            catch(Exception ex)
                            { MLogger.WriteError("SelectionFromFile error", ex);}
                            
                            // The break is reached only when parsing threw, since both branches
                            // above return. The row then falls through to the region-values check
                            // below.
                            break;
                        default:
                            e.RepositoryItem = repositoryItemTextEdit1;
                            return;
                    }

                    // Any region values turn the row into a combo. Otherwise the grid's own editor
                    // choice is kept.
                    if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count > 0)
                    {
                        e.RepositoryItem = repositoryItemComboBox;
                    }
                }
                else if (pd != null && pd is PropertyParameterCollectionDescriptor)
                {
                    // Collection parameters open the popup built by updatePopupContainerControl.
                    e.RepositoryItem = repositoryItemPopupContainerEdit1;
                }
                else
                {
                    e.RepositoryItem = repositoryItemTextEdit1;
                }                
            }
            catch (Exception ex) 
            {
                // Failures while picking an editor are logged with their stack trace, and the row
                // keeps whatever editor had been assigned so far.
                MLogger.WriteError( ex.StackTrace); 
            }            
        }

        /// <summary>
        /// This command occur when user hit the enter key for editing property value
        /// </summary>
        void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Records every editor value change as an undoable action. For the value-unit editor
            // it first completes or rejects the typed text against the focused parameter's unit.
            var baseEdit = sender as BaseEdit;
            if( baseEdit == null )
                return;
            
            // setting custom text edit value 

            if ((sender as DevExpress.XtraEditors.BaseEdit).Properties.GetType() == repositoryItemValueUnit.GetType() && this.focusedParameterDescriptor is PropertyParameterDescriptor)
            {
                // Display text of the focused parameter's unit, for example "A".
                string unit = (this.focusedParameterDescriptor as PropertyParameterDescriptor).m_Property.ParameterDefinition.UnitAndPrefixes.Unit.DisplayValue;
                // A single non-blank character other than the unit gets the unit appended. With
                // unit "A", typing "5" becomes "5 A", while typing "A" stays as it is.
                if (e.NewValue != null && e.NewValue.ToString().Trim().Length == 1 && (!String.IsNullOrEmpty(e.NewValue.ToString().Trim())) && (e.NewValue.ToString().Trim() != unit))
                {
                    e.NewValue = e.NewValue + " " + unit;
                }

                // The pattern allows an optional < or >, digits with an optional "." or ","
                // separator, whitespace, an optional metric prefix from p n u m k M G T, and then
                // the unit. For example, "2.5 mA" matches with unit "A". Text that is only the
                // unit is rejected.
                var reg = @"[<>]?(\d*)([\.,]?)(\d*)(\s)([pnumkMGT]?)" + unit;
                if (e.NewValue != null && !Regex.IsMatch(e.NewValue.ToString(), reg) && e.NewValue.ToString().Equals(unit))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Only editors hosted directly in a property grid are recorded.
            var propGrid = baseEdit.Parent as PropertyGridControl;
            if (propGrid == null)
                return;

            // The field name is captured now so undo and redo can find the same row later, even
            // after focus has moved.
            string fieldName = propGrid.FocusedRow.Properties.FieldName;
            
            // Replays a value: it refocuses the row, opens its editor, sets and validates the
            // value, and moves the caret to the end. The handler is detached during the set so the
            // replay is not recorded as a new action.
            Func<object, bool> doOp = (value) =>
            {
                var row = propGrid.GetRowByFieldName(fieldName);
                propGrid.FocusedRow = row;
                propGrid.ShowEditor();
                baseEdit = propGrid.ActiveEditor;
                baseEdit.EditValueChanging -= OnEditValueChanging;
                baseEdit.Focus();
                baseEdit.EditValue = value;
                baseEdit.DoValidate();                   
                
                TextEdit txtEdit = baseEdit as TextEdit;

                if (txtEdit != null)
                {
                    txtEdit.SelectionStart = txtEdit.Text.Length;
                    txtEdit.SelectionLength = 0;
                    txtEdit.ScrollToCaret();
                }

                baseEdit.EditValueChanging += OnEditValueChanging;
                return true;
            };

            // Saves the new and old values with doOp as the operation for both directions.
            IUserAction umacts = new Util.UndoRedo.CompletedUserActionWithSavedValues<object>(e.NewValue, e.OldValue, doOp, doOp);

            userActionManager.Do(umacts);
        }

        private void repositoryItemValueUnit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
        }

        /// <summary>
        /// Checks a value-unit entry before it is accepted. ListOrString rows share this editor but
        /// skip the check. Any other non-blank value must parse into a StoredValue that has a unit
        /// prefix whose unit matches the parameter's unit. Setting Cancel keeps the editor open on
        /// the invalid text.
        /// </summary>
        private void repositoryItemValueUnit_Validating(object sender, CancelEventArgs e)
        {
            if ((this.focusedParameterDescriptor as PropertyParameterDescriptor).m_Property.ParameterDefinition.ValueDataType.Id == (int)WellKnownDataType.ListOrString)
                return;

            var editValue = sender as ComboBoxEdit;
            if (editValue.EditValue != null && !string.IsNullOrEmpty(editValue.EditValue.ToString().Trim()))
            { 
                try 
	            {
                    // Any exception from parsing or from the checks below ends in the catch, which
                    // cancels.
                    StoredValue x = new StoredValue(editValue.EditValue.ToString());
                    if (x == null || x.UnitPrefix == null)
                        e.Cancel = true;
	                
                    // For example, a parameter in volts with the entry "3 mA" is rejected because
                    // the unit ids differ.
                    if (this.focusedParameterDescriptor is PropertyParameterDescriptor && (this.focusedParameterDescriptor as PropertyParameterDescriptor).m_Property.ParameterDefinition.UnitAndPrefixes.Unit.Id != x.UnitPrefix.Unit.Id)
                        e.Cancel = true;

                }
	            catch 
	            {
                    e.Cancel = true;
                }
            }
        }

        #region Children parameters editable
        /// <summary>
        /// Chooses the editor used while a cell is being edited. The shared combo and value-unit
        /// items are refilled from the parameter's attributes on each call. Their drop-down button
        /// is hidden when there is nothing to list, and the region's first default value is put
        /// into an active editor.
        /// </summary>
        private void propertyGridControl1_CustomRecordCellEditForEditing(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
        {
            try
            {
                PropertyDescriptor pd = ((PropertyGridControl)sender).GetPropertyDescriptor(e.Row);



                if (pd != null && pd is PropertyParameterCollectionDescriptor)
                {
                    e.RepositoryItem = repositoryItemPopupContainerEdit1;
                    return;
                }
                else if (pd is PropertyParameterDescriptor)
                {
                    var reposeEdi = false;
                    if (pd != null)
                    {
                        if (pd.IsReadOnly)
                            e.Row.Properties.ReadOnly = true;

                        switch ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.ValueDataType.Id)
                        {
                            // ListFromFile combos list the attributes and accept digits only.
                            case (int)WellKnownDataType.ListFromFile:
                            {
                                if (!(pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.AllowCustomValues)
                                    repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                                else
                                {
                                    repositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;
                                }

                                repositoryItemComboBox.Items.Clear();
                                foreach (var attr in (pd as PropertyParameterDescriptor).m_Property.Attributes)
                                {
                                    this.repositoryItemComboBox.Items.Add(attr);                                            
                                }

                                if (repositoryItemComboBox.Items.Count == 0)
                                    repositoryItemComboBox.Buttons[0].Visible = false;
                                else
                                    repositoryItemComboBox.Buttons[0].Visible = true;

                                repositoryItemComboBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                                // The digit-only mask remains on the shared combo after this row.
                                // It is reset only by the CultureList branch and by the default
                                // branch when custom values are allowed.
                                repositoryItemComboBox.Mask.EditMask = @"[0-9]*";
                                if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues != null && (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count() != 0)
                                {
                                    string editValueName = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)[0].KeyStringName;
                                    // The default is matched to an attribute by Name.
                                    // FirstOrDefault yields null when none matches, and null is
                                    // then assigned.
                                    CaptionNamePair value = (pd as PropertyParameterDescriptor).m_Property.Attributes.FirstOrDefault(x=>x.Name.Equals(editValueName));
                                    if (repositoryItemComboBox.OwnerEdit != null)
                                        repositoryItemComboBox.OwnerEdit.EditValue = value;
                                }

                                e.RepositoryItem = repositoryItemComboBox;
                                return;
                            }
                            // ValueAndUnit rows use the value-unit combo, whose Validating handler
                            // enforces the parameter's unit and whose EditValueChanging handling
                            // completes a bare number with it.
                            case (int)WellKnownDataType.ValueAndUnit:
                            {
                                if (!(pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.AllowCustomValues)
                                    repositoryItemValueUnit.TextEditStyle = TextEditStyles.DisableTextEditor;
                                else
                                {
                                    repositoryItemValueUnit.TextEditStyle = TextEditStyles.Standard;                                    
                                }

                                repositoryItemValueUnit.Items.Clear();
                                foreach (var attr in (pd as PropertyParameterDescriptor).m_Property.Attributes)
                                {
                                    repositoryItemValueUnit.Items.Add(attr);                                            
                                }

                                if (repositoryItemValueUnit.Items.Count == 0)
                                    repositoryItemValueUnit.Buttons[0].Visible = false;
                                else
                                    repositoryItemValueUnit.Buttons[0].Visible = true;

                                if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues != null && (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count() != 0)
                                {
                                    string editValueName = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)[0].KeyStringName;
                                    CaptionNamePair value = (pd as PropertyParameterDescriptor).m_Property.Attributes.FirstOrDefault(x=>x.Name.Equals(editValueName));
                                    if (repositoryItemValueUnit.OwnerEdit != null)
                                        repositoryItemValueUnit.OwnerEdit.EditValue = value;
                                }
                                e.RepositoryItem = repositoryItemValueUnit;
                                return;
                            }
                            // ListOrString shares the value-unit combo but is exempted from the
                            // unit check in repositoryItemValueUnit_Validating.
                            case (int)WellKnownDataType.ListOrString:
                            { 
                                if (!(pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.AllowCustomValues)
                                    repositoryItemValueUnit.TextEditStyle = TextEditStyles.DisableTextEditor;
                                else
                                {
                                    repositoryItemValueUnit.TextEditStyle = TextEditStyles.Standard;                                    
                                }

                                repositoryItemValueUnit.Items.Clear();
                                foreach (var attr in (pd as PropertyParameterDescriptor).m_Property.Attributes)
                                {
                                    repositoryItemValueUnit.Items.Add(attr);
                                            
                                }
                                        
                                if (repositoryItemValueUnit.Items.Count == 0)
                                    repositoryItemValueUnit.Buttons[0].Visible = false;
                                else
                                    repositoryItemValueUnit.Buttons[0].Visible = true;

                                if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues != null && (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count() != 0)
                                {
                                    string editValueName = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)[0].KeyStringName;
                                    CaptionNamePair value = (pd as PropertyParameterDescriptor).m_Property.Attributes.FirstOrDefault(x=>x.Name.Equals(editValueName));
                                    if (repositoryItemValueUnit.OwnerEdit != null)
                                        repositoryItemValueUnit.OwnerEdit.EditValue = value;
                                }
                                e.RepositoryItem = repositoryItemValueUnit;
                                return;
                            }
                            // CultureList rows list the localized values for the parameter id and
                            // the current culture, falling back to the attributes when no such
                            // list exists.
                            case (int)WellKnownDataType.CultureList:
                            {
                                if (!(pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.AllowCustomValues)
                                    repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                                else
                                {
                                    repositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;
                                }

                                repositoryItemComboBox.Items.Clear();
                                // Clears any mask left on the shared combo by an earlier
                                // ListFromFile row.
                                repositoryItemComboBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                                repositoryItemComboBox.Mask.EditMask = "";
                                repositoryItemComboBox.Buttons[0].Visible = true;
                                CListParameter clist = CLists.Parameters.FirstOrDefault(x => x.ParameterId == (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.Id && x.Culture == CultureInfo.CurrentCulture);
                                if (clist != null)
                                {
                                    repositoryItemComboBox.Items.AddRange(clist.Values.Select(i => i.SValue).ToArray());
                                }
                                else
                                {
                                    foreach (var attr in (pd as PropertyParameterDescriptor).m_Property.Attributes)
                                    {
                                        this.repositoryItemComboBox.Items.Add(attr);
                                    }
                                }

                                if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues != null && (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count() != 0)
                                {
                                    string editValueName = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)[0].KeyStringName;
                                    CaptionNamePair value = (pd as PropertyParameterDescriptor).m_Property.Attributes.FirstOrDefault(x => x.Name.Equals(editValueName));
                                    if (repositoryItemComboBox.OwnerEdit != null)
                                        repositoryItemComboBox.OwnerEdit.EditValue = value;
                                }

                                e.RepositoryItem = repositoryItemComboBox;
                                return;
                            }
                            // These types return without changing e.RepositoryItem, leaving the
                            // editing editor as the grid provides it.
                            case (int)WellKnownDataType.DateTimeFormat:
                            case (int)WellKnownDataType.DateTimeAndFormat:
                            case (int)WellKnownDataType.NetTimeAndFormat:
                            case (int)WellKnownDataType.SelectionFromFile:
                                return;
                            case (int)WellKnownDataType.Binary:
                            default:
                            {
                                // Other types become combos only when none of their region values
                                // leads to a database child. Such rows return and leave the editor
                                // unchanged.
                                var yes = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard);
                                if (yes.Count > 0)
                                {
                                    foreach (SimpleNode childNode in (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.Values.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard))
                                    {
                                        if (childNode.DataParameterChildType == ParameterChildType.DataBaseParameter)
                                        {
                                            reposeEdi = true;
                                            break;
                                        }
                                    }
                                    if (reposeEdi) return;
                                    else
                                    {
                                        if (!(pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.AllowCustomValues)
                                            repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                                        else
                                        {
                                            // The mask is cleared only when custom values are
                                            // allowed. With a read-only text style, any mask left
                                            // from earlier rows stays on the item.
                                            repositoryItemComboBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                                            repositoryItemComboBox.Mask.EditMask = "";
                                            repositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;
                                        }

                                        repositoryItemComboBox.Buttons[0].Visible = true;
                                        repositoryItemComboBox.Items.Clear();
                                        foreach (var attr in (pd as PropertyParameterDescriptor).m_Property.Attributes)
                                        {
                                            this.repositoryItemComboBox.Items.Add(attr);
                                        }

                                        if ((pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues != null && (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count() != 0)
                                        {
                                            string editValueName = (pd as PropertyParameterDescriptor).m_Property.ParameterDefinition.DefaultValues.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)[0].KeyStringName;
                                            CaptionNamePair value = (pd as PropertyParameterDescriptor).m_Property.Attributes.FirstOrDefault(x=>x.Name.Equals(editValueName));
                                            if (repositoryItemComboBox.OwnerEdit != null)
                                                repositoryItemComboBox.OwnerEdit.EditValue = value;
                                        }

                                        e.RepositoryItem = repositoryItemComboBox;
                                    }
                                }

                                // Rows with no region values keep the grid's editor.
                                break;
                                        
                            }
                        }
                    }
                    
                }
            }
            catch(Exception ex)
            {
                MLogger.WriteError("Error on prepare editor in property grid", ex);
            }
        }
        
        // Using function for required editing
        private void propertyGrid_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            try
            {
                // Shows the wait cursor while the value is persisted.
                using (WaitCursor wc = new WaitCursor())
                {

                    // find the appropriate cell value changed
                    PropertyDescriptor pd = null;
                    PropertyParameter param = null;
                    int? pId = null;

                    if (e.Row != null)
                    {


                        if (e.Value is SimpleNode && (e.Value as SimpleNode).GenericParent != null)
                        {
                            pId = ((e.Value as SimpleNode).GenericParent as DataBaseParameter).Id;
                        }

                        // Each committed value is persisted according to the row's descriptor
                        // type.
                        pd = (sender as PropertyGridControl).GetPropertyDescriptor(e.Row);

                        if (pd != null && pd is PropertyParameterDescriptor)
                        {
                            param = (pd as PropertyParameterDescriptor).m_Property;
                            pId = param.ParameterDefinition.Id;

                            // Writes the value into the object's XML and remembers it as this
                            // parameter's last-used value.
                            selectedPageGroup.SaveToXML(e.Value, pId);
                            saveLastUsedParameter(e.Value, pId);


                            // On a structure object, changing the parameter its base object uses
                            // for naming renames the tree data to the parameter's value.
                            if (selectedPageGroup.TvData is TVDStructureObject && param.ParameterDefinition.Id == IntLayer.DbBaseObjects.GetById(selectedPageGroup.TvData.ObjectID).ObjectNamingParameter.Id)
                                selectedPageGroup.TvData.Name = param.Value.ToString();
                        }
                        else if (pd != null && pd is PropertyParameterCollectionDescriptor)
                        {
                            // Collection rows save under the main parameter's id.
                            param = (pd as PropertyParameterCollectionDescriptor).GetPropertyParameter();
                            pId = param.ParameterDefinition.Id;

                            selectedPageGroup.SaveToXML(e.Value, pId);
                            saveLastUsedParameter(e.Value, pId);
                        }
                    }
                }            
            }
            catch(Exception ex)
            { MLogger.WriteError("Cell value changed"+ex.Message);}
        }

        /// <summary>
        /// Save last used paremters in app config
        /// </summary>
        void saveLastUsedParameter(object valueIN, int? pid)
        {
           // Stores the value as text for the parameter id, with null stored as "". An existing
           // entry is updated in place and otherwise one is added. A null pid matches no entry, so
           // it changes nothing.
           String nvalue = (valueIN != null ? valueIN.ToString() : "");
            var lup = ApplicationSettings.LastUsedObjectParameters.FirstOrDefault(p => p.Id == pid);
            if (lup != null)
            {
                lup.Value = nvalue;
            }
            else
            {
                if (pid.HasValue)
                    ApplicationSettings.LastUsedObjectParameters.AddOrModify(new LastUsedParameter(pid.Value, nvalue));
            }
        }

        #endregion

        #region Function helper

        /// <summary>
        /// Use after the PropertyParameterCollection filled in        
        /// </summary>
        void calculateAutoCalculatedParameters()
        {
            // Recomputes every auto-calculated SelectionFromFile parameter. Attributes are
            // reparsed with a fresh Fuse, and the disconnection time and rated current are copied
            // into it from the look-in parameters. The value is computed and formatted with the
            // parameter's unit in the current culture, saved to XML, and the parameter's
            // visibility is updated. Failures are logged per parameter.
            PropertyParameter findLookin = null;
            foreach (PropertyParameter parameter in parameters.Where(p => p.SelectionFromFileObject != null && p.SelectionFromFileObject.AutoCalculated))
            {
                if (parameter.SelectionFromFileObject.AutoCalculated)
                {
                    try
                    {
                        SelectionFromFileAttributesObject attributes = new SelectionFromFileAttributesObject();
                        attributes.PFuse = new Fuse(-1, null);
                        attributes.parseSelectionFromFileObjectSimpleNode(parameter.ParameterDefinition.Values, parameters);
                        // The freshly parsed attributes replace the parameter's previous ones.
                        parameter.SelectionFromFileObject = attributes;

                        if (parameter.SelectionFromFileObject.LookinParameters != null)
                        {
                            foreach (int key in parameter.SelectionFromFileObject.LookinParameters)
                            {
                                findLookin = parameters.FirstOrDefault(p => p.ParameterDefinition.Id == key);
                                // Each look-in parameter receives this parameter's look-in id
                                // list.
                                if (findLookin != null && findLookin.SelectionFromFileObject != null)
                                    findLookin.SelectionFromFileObject.LookinParameters = parameter.SelectionFromFileObject.LookinParameters;

                                if (findLookin != null && findLookin.Value != null && findLookin.SelectionFromFileObject != null)
                                {
                                    // Only look-in columns for disconnection time and rated
                                    // current feed the fuse. Their text is converted through
                                    // StoredValue.FloatValue.
                                    switch (findLookin.SelectionFromFileObject.ColumnName)
                                    {
                                        case FuseColumnName.DisconnectionTime:
                                            double rr;
                                            double.TryParse(findLookin.Value.ToString(), NumberStyles.Number, NumberFormatInfo.InvariantInfo, out rr);
                                            attributes.PFuse.DisconnectionTime = new StoredValue(findLookin.Value.ToString()).FloatValue;
                                            break;
                                        case FuseColumnName.RatedCurrent:
                                            double rd;
                                            double.TryParse(findLookin.Value.ToString(), NumberStyles.Number, NumberFormatInfo.InvariantInfo, out rd);
                                            attributes.PFuse.RatedCurrent = new StoredValue(findLookin.Value.ToString()).FloatValue;
                                            break;
                                    }
                                }
                            }

                        }

                        // The computed value is stored as text, formatted with the parameter's
                        // unit and the current culture.
                        parameter.Value = new StoredValue(parameter.SelectionFromFileObject.GetAutoCalculatedValue(attributes.PFuse), parameter.ParameterDefinition.UnitAndPrefixes).ToString(CultureInfo.CurrentCulture);

                        this.SelectedPageGroup.SaveToXML(parameter.ToString(), parameter.ParameterDefinition.Id);

                        // Visibility is managed only when the selection table's parent is a
                        // database parameter.
                        if (parameter.SelectionFromFileObject.AutoCalculated && parameter.SelectionFromFileObject.Table != null && (parameter.SelectionFromFileObject.Table.GenericParent is DataBaseParameter))
                        {
                            if (parameter.Value != null && !parameter.Value.ToString().Equals(""))
                            {
                                // A non-empty result is visible only when the table parent's id is
                                // among the conditional table ids. For example, parent id 12 with
                                // ids {5, 12} is visible.
                                parameter.Visible = parameter.SelectionFromFileObject.ConditionalTableIds.Any(y => y == (parameter.SelectionFromFileObject.Table.GenericParent as DataBaseParameter).Id);
                            }
                            else
                            {
                                // An empty result hides the parameter. If it was visible, all its
                                // look-in parameters are cleared first.
                                if (parameter.Visible)
                                {
                                    foreach (int valueToSetNull in parameter.SelectionFromFileObject.LookinParameters)
                                    {
                                        parameters.FirstOrDefault(p => p.ParameterDefinition.Id == valueToSetNull).Value = null;
                                    }
                                }
                                parameter.Visible = false;
                            }
                        }

                    }
                    catch(Exception ex)
                    { MLogger.WriteError("calculateAutoCalculatedParameters: ", ex); }
                }
            }
        }
        #endregion
        #region For Editing in gridcontrol
        /// <summary>
        /// Preselects an item when a combo drops down. An empty editor gets the item matching the
        /// last-used value, or the first item when no last-used entry exists. A filled editor gets
        /// the item whose text equals its value. isLoading is raised around the selection so the
        /// selection does not rebind the grid.
        /// </summary>
        private void repositoryItemComboBox_Popup(object sender, EventArgs e)
        {
            isLoading = true;
            var _currentEditor = (sender as DevExpress.XtraEditors.ComboBoxEdit);            
            // Assumes the focused row is a plain parameter row, because the descriptor is cast
            // without a check.
            var _isLastUsed = ApplicationSettings.LastUsedObjectParameters.FirstOrDefault(p => p.Id == (this.focusedParameterDescriptor as PropertyParameterDescriptor).m_Property.ParameterDefinition.Id);

            if (_currentEditor.EditValue == null)
            {
                if (_isLastUsed != null)
                {
                    foreach (object key in _currentEditor.Properties.Items)
                    {
                        // Items are matched by their text.
                        if (key.ToString().Equals(_isLastUsed.Value))
                        {
                            _currentEditor.SelectedItem = key;
                            isLoading = false;
                            return;
                        }
                    }
                }
                else
                {
                    _currentEditor.SelectedIndex = 0;
                }
            }
            else
            {                
                foreach (object key in _currentEditor.Properties.Items)
                {
                    // string.Equals(object) is true only when EditValue is a string with the same
                    // text.
                    if (key.ToString().Equals(_currentEditor.EditValue))
                    {
                        _currentEditor.SelectedItem = key;
                        isLoading = false;
                        return;
                    }
                }                        
            }
            isLoading = false;
        }

        /// <summary>
        /// On popup edit for ReferenceControl
        /// </summary>
        private void repositoryItemPopupContainerEdit1_Popup(object sender, EventArgs e)
        {
            // Opening the popup rebuilds its content for the focused collection row. Errors are
            // logged.
            try
            {
                updatePopupContainerControl();
            }
            catch (Exception ex) { MLogger.WriteError("error on reopitory popup", ex); }
        }

        /// <summary>
        /// The Delete key clears the editor and then runs the combo Closed logic, so a cleared
        /// SelectionFromFile value is saved and its dependants recomputed. Other row types pass
        /// through that handler with no effect.
        /// </summary>
        void repositoryItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (sender is BaseEdit)
                {
                    (sender as BaseEdit).EditValue = null;
                    this.repositoryItemComboBox_Closed(sender, null);
                }
            }
        }

        /// <summary>
        /// Handles the close of a combo, and the Delete key above. It acts only on
        /// SelectionFromFile rows: it copies the editor value to the matching parameter, saves it
        /// to XML and to the last-used settings, recomputes the auto-calculated parameters, and
        /// rebinds the grid so new values and visibility show. The sender must be a BaseEdit, and
        /// the event args are ignored, so null is accepted.
        /// </summary>
        private void repositoryItemComboBox_Closed(object sender, ClosedEventArgs e)
        {
            using (WaitCursor wc = new WaitCursor())
            {
                if (this.focusedParameterDescriptor is PropertyParameterDescriptor)
                {
                    if ((this.focusedParameterDescriptor as PropertyParameterDescriptor).m_Property.ParameterDefinition.ValueDataType.Id == (int)WellKnownDataType.SelectionFromFile)
                    {
                        var param = parameters.FirstOrDefault(p => p.ParameterDefinition.Id == (this.focusedParameterDescriptor as PropertyParameterDescriptor).m_Property.ParameterDefinition.Id);
                        param.Value = (sender as DevExpress.XtraEditors.BaseEdit).EditValue;
                        this.SelectedPageGroup.SaveToXML(param.Value, param.ParameterDefinition.Id);
                        saveLastUsedParameter(param.Value, param.ParameterDefinition.Id);
                        calculateAutoCalculatedParameters();
                        collection_ListChanged(parameters, null);
                    }
                }
            }                  
        }

        /// <summary>
        /// A button press on the affiliation editor discards any previously picked row.
        /// </summary>
        private void repositoryItemAffiliation_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            selectedAffiliationFromFileRow = null;
        }

        /// <summary>
        /// Disposes the form as soon as it loses activation. The sender must be an XtraForm.
        /// </summary>
        void form_Deactivate(object sender, EventArgs e)
        {
            (sender as XtraForm).Dispose();
        }

        /// <summary>
        /// Stores the clicked row's object as the picked affiliation row, then disposes the form
        /// that hosted the grid.
        /// </summary>
        void RowClick(object sender1, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e1, XtraForm form)
        {
            DevExpress.XtraGrid.Views.Grid.GridView sender = sender1 as DevExpress.XtraGrid.Views.Grid.GridView;
            selectedAffiliationFromFileRow = sender.GetRow(e1.RowHandle);

            SelectedObject spg = this.SelectedPageGroup;

            form.Dispose();
        }
        #endregion
        #endregion
        #endregion

        #region Refrence Control

        /// <summary>
        /// One labeled editor in the parameter popup: a small label at the top with the editor
        /// below it. The parameter it edits is kept so the popup handlers can write values back.
        /// </summary>
        internal class ReferenceControl : Control, IPropertyParameterControl
        {
            /// <summary>
            /// popupContainer_Closed finds this editor by walking the ReferenceControl's child
            /// controls.
            /// </summary>
            public Control ItemControl { get; set; }
            public PropertyParameter Parameter { get; set; }

            internal ReferenceControl(string labelText, Control control, PropertyParameter parameter)
            {
                try
                {
                    this.Parameter = parameter;
                    // GrowOnly lets the control enlarge to fit its content but never shrink.
                    this.SetAutoSizeMode(System.Windows.Forms.AutoSizeMode.GrowOnly);

                    LabelControl label = new LabelControl();
                    label.Text = labelText; 
                    label.Font = new Font(new System.Drawing.FontFamily("Helvetica"), 6f);
            	    label.Top = 0;
            	    label.Left = 5;
                    label.AutoSizeMode = LabelAutoSizeMode.Default;
            	    this.Controls.Add(label);


                    // The editor is placed directly beneath the label.
                    ItemControl = control;

                    ItemControl.Top = label.Bottom;
                    this.Controls.Add(ItemControl);
                    // The width only grows, to match a wider editor.
                    if (this.Width < ItemControl.Width)
                    {
                        this.Width = ItemControl.Width;
                    }

                    // The height ends 5 pixels below the editor. For example, an editor from y =
                    // 13 to y = 33 gives a height of 38.
                    this.Height = (ItemControl.Bottom + 5);
                }
                catch(Exception ex)
                {
                    // Construction failures are rethrown wrapped, with the original as the inner
                    // exception.
                    throw new System.Exception("Error on creating ReferenceControl", ex);
                }
            }

            /// <summary>
            /// Selects the first combo item whose text equals value. With no match, or with a
            /// non-combo editor, the selection is unchanged.
            /// </summary>
            internal void SetEditValue(string value)
            {
                try
                {
                    if (ItemControl is ComboBoxEdit)
                    {
                        foreach (object key in (ItemControl as ComboBoxEdit).Properties.Items)
                        {
                            if (key.ToString().Equals(value))
                            {
                                (ItemControl as ComboBoxEdit).SelectedItem = key;
                                return;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    throw new System.Exception("Error on SetEditValue", ex);
                }
            }

            /// <summary>
            /// Same lookup as above, but using the parameter's current Value as the text. Failures
            /// are rethrown wrapped.
            /// </summary>
            internal void SetEditValue()
            {
                try
                {
                    if (ItemControl is ComboBoxEdit)
                    {
                        foreach (object key in (ItemControl as ComboBoxEdit).Properties.Items)
                        {
                            if (key.ToString().Equals(this.Parameter.Value.ToString()))
                            {
                                (ItemControl as ComboBoxEdit).SelectedItem = key;
                                return;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    throw new System.Exception("Error on SetEditValue()", ex);
                }
            }

            /// <summary>
            /// Selects the first combo item and returns its text. A non-combo editor returns "".
            /// </summary>
            internal string SetFirstValueIfCombo()
            {
                try
                {
                    if (ItemControl is ComboBoxEdit)
                    {
                        (ItemControl as ComboBoxEdit).SelectedIndex = 0;

                        return (ItemControl as ComboBoxEdit).SelectedItem.ToString();
                    }
                }
                catch(Exception ex)
                {
                    throw new System.Exception("Error on SetFirstValueIfCombo", ex);
                }

                return "";
            }

            /// <summary>
            /// Only combos are cleared. Setting index -1 also raises SelectedIndexChanged, whose
            /// handler sets the parameter to null, and the assignment that follows does the same
            /// directly.
            /// </summary>
            internal void ClearValue()
            {
                if (ItemControl is ComboBoxEdit)
                {
                    (ItemControl as ComboBoxEdit).SelectedIndex = -1;
                    this.Parameter.Value = null;
                }
            }
        }
        #endregion
    }
}
