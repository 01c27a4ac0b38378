/*
 * Builds a ribbon dialog that edits the values of one function's ObjectFunctionViewData. Edits go
 * to a working copy, and the caller's object is updated only when CommitValues runs, which the
 * save path does before closing. Every public constructor chains through the private one, then
 * createGUI copies statuses, lays out the groups and subscribes to the value list, so that each
 * list change recomputes an overall status shown in a combo the user cannot edit. Value changes in
 * the editors are recorded in userActionManager, and ProcessCmdKey replays them as undo and redo.
 * IsLoading is raised around each bulk change and lowered after it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;

using InterLayer.Measurements.DataSets.Result;

using Manager.Database.Interfaces;
using Manager.Database.GUIDataHelper;
using Manager.Controls.Editor;
using Manager.AppUtility;
using Manager.Helpers;
using Manager.ExtendedControls;

using Manager.Util;
using Manager.Util.UndoRedo;


namespace Manager {
    /// <summary>
    /// Клас EditFunction.
    /// </summary>
	public partial class EditFunction : DevExpress.XtraBars.Ribbon.RibbonForm, IMyManagerControl {

        /// <summary>
        /// Set by the constructors and by enableFormButtons, and passed to createEditor; EditNone
        /// disables both save buttons and the clear button.
        /// </summary>
        private FunctionControlEditMode editMode = FunctionControlEditMode.EditAll;
		/// <summary>
		/// Starting top offset for the layout counters in createGUI and createLabel.
		/// </summary>
		private int startPosition = 30;
		private int editorDiff = 0;

		/// <summary>
		/// Every CParameterEditor built by createEditor, hidden ones included; btnReset_ItemClick
		/// resets each of them.
		/// </summary>
		private BindingList<CParameterEditor> editControls = new BindingList<CParameterEditor>();

		/// <summary>
		/// Assigned only by the constructor that takes a GridControl; GetPrintableControls reads
		/// it.
		/// </summary>
		private GridControl gridControl;

        private XElement xElement;
        public XElement Element { get { return xElement; } set { xElement = value; } }

        public ITreeViewData TreeViewDataInfo { get; set; }

		/// <summary>
		/// Last filter given to FilterParameterItems, kept so SizeChanged can apply it again after
		/// restacking a group.
		/// </summary>
		private int[] filterIds;

        /// <summary>
        /// Working copy edited by the form; OriginalViewData is the object it was copied from and
        /// receives the values in CommitValues.
        /// </summary>
        public ObjectFunctionViewData viewData { get; set; }
        public ObjectFunctionViewData OriginalViewData { get; set; }

        /// <summary>
        /// History of value edits that the undo and redo keys act on in ProcessCmdKey.
        /// </summary>
        private UserActionManager userActionManager = new UserActionManager(512);

		private int functionId;

        /// <summary>
        /// Every public constructor runs this first, so the designer controls exist before any data
        /// is loaded.
        /// </summary>
        private EditFunction() {
            InitializeComponent();
            InitializeComponent2();
        }

        private void InitializeComponent2() {
            // Moves the status combo to 3 pixels right of its label, after the designer's
            // resources have set both positions.
            comboBoxEditStatus.Location = new Point(labelControl1.Right+3, comboBoxEditStatus.Location.Y);
        }

        /// <summary>
        /// Opens an empty form for a new result of the measurement with this id.
        /// </summary>
        public EditFunction(int id) : this() {
            createEmptyForm(id);
            viewData.RefreshAllValues();
        }

		/// <summary>
		/// objectfViewData must not be null. Its IsLoading flag stays raised while the working copy
		/// is made and the editors are built.
		/// </summary>
		public EditFunction(ObjectFunctionViewData objectfViewData, bool isNew = false, FunctionControlEditMode editMode = FunctionControlEditMode.EditAll)
			: this() {
			if (objectfViewData == null) throw new ArgumentNullException();

            this.OriginalViewData = objectfViewData;
            this.OriginalViewData.IsLoading = true;

            // The copy constructor gives the form its own object, so cancelling leaves the
            // caller's data unchanged.
            this.viewData = new ObjectFunctionViewData(objectfViewData);
            this.viewData.IsNew = isNew;

			this.editMode = editMode;

			this.Text = this.viewData.FunctionDefinition.Caption;

			this.createGUI();
            comboBoxEditStatus.EditValue = viewData.Status;

            this.OriginalViewData.IsLoading = false;

            this.viewData.RefreshAllValues();
        }

		/// <summary>
		/// Same as the previous constructor, plus the grid that GetPrintableControls prints from.
		/// </summary>
		public EditFunction(ObjectFunctionViewData functionViewData, ITableRowData focusedFunctionViewValue, GridControl grid, bool isNew = false, FunctionControlEditMode editMode = FunctionControlEditMode.EditAll)
			: this(functionViewData, isNew, editMode) {
			this.gridControl = grid;
		    // functionViewData is the object already stored as OriginalViewData by the chained
		    // constructor.
		    functionViewData.IsLoading = true;
			try {
				if (focusedFunctionViewValue != null) {
				}
			} catch (Exception ex) {
				throw ex;
			}
		    functionViewData.IsLoading = false;
            viewData.RefreshAllValues();
		}

        /// <summary>
        /// id must match a measurement in InterLayer.IntLayer.Measurements; if none matches,
        /// FirstOrDefault returns null and reading its Caption throws, which is rethrown to the
        /// caller.
        /// </summary>
        private void createEmptyForm(int id) {
            try {
                functionId = id;
                var function = InterLayer.InterLayer.IntLayer.Measurements.FirstOrDefault(f => f.Id == id);
                this.Text = function.Caption;

                this.viewData = new ObjectFunctionViewData(function, true);
                viewData.IsLoading = true;
                // A new result starts as NotTested and is flagged IsNew, so btnSave_ItemClick
                // skips viewData.UpdateValues for it.
                viewData.Status = new InterLayer.Common.Statuses.GeneralStatus(InterLayer.Common.Statuses.GenStatus.NotTested);
                viewData.IsNew = true;
                viewData.PropertyChanged += viewData_PropertyChanged;
                createGUI();
                comboBoxEditStatus.SelectedItem = 0;
                viewData.IsLoading = false;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Errors are written through MLogger and not rethrown, so the constructor still completes.
        /// </summary>
        private void createGUI() {
            try {
                viewData.IsLoading = true;
                int topPosition = startPosition;
                int editorHeight = 0;

                // Editing is switched off when the tree info exists and does not pass
                // CheckIsVirtualInstument; with no tree info the mode from the constructor stays.
                if (viewData.TreeVieeDataInfo != null && !viewData.TreeVieeDataInfo.CheckIsVirtualInstument()) {
                    enableFormButtons(FunctionControlEditMode.EditNone);
                }

                // Copies each Results status into TempStatus, which editControls_ListChanged folds
                // into the overall status.
                foreach (var item in viewData.Values.Where(v => v.CategoryIndex == DataHelper.CategoryIndex.Results)) {
                    var result = (item as MvvResult);
                    result.TempStatus = result.Status;
                    topPosition += editorHeight;
                }

                topPosition = startPosition;
                // Stacks SubResults 10 pixels below Results, and Limits below that in the same
                // way.
                groupSubResults.Top = groupResults.Top + groupResults.Height + 10;

                foreach (var item in viewData.Values.Where(v => v.CategoryIndex == DataHelper.CategoryIndex.SubResults)) {
                    var result = (item as MvvResult);
                    result.TempStatus = result.Status;
                    topPosition += editorHeight;
                }

                topPosition = startPosition;
                groupLimits.Top = groupSubResults.Top + groupSubResults.Height + 10;

                // Limits values are passed through "as MvvResult", so a value of another type
                // arrives in createLabel as null.
                createLabel(viewData.Values.Where(v => v.CategoryIndex == DataHelper.CategoryIndex.Limits).Select(y => y as MvvResult));

                topPosition = startPosition;

                foreach (var item in viewData.Values.Where(v => v.CategoryIndex == DataHelper.CategoryIndex.Parameters)) {
                    var result = (item as MvvResult);
                    topPosition += editorHeight;
                }

                // The handler listens to viewData.Values, not to editControls, so any item change
                // or addition in the working copy recomputes the status.
                this.viewData.Values.ListChanged += editControls_ListChanged;
                this.setSize();
                viewData.IsLoading = false;
            } catch (Exception ex) {
                MLogger.WriteError("createGUI error", ex);
            }
        }

        /// <summary>
        /// Every mode other than EditNone enables the three save and clear buttons.
        /// </summary>
        private void enableFormButtons(FunctionControlEditMode editMode) {
            this.editMode = editMode;
            btnClearAll.Enabled = editMode != FunctionControlEditMode.EditNone;
            btnSave.Enabled = editMode != FunctionControlEditMode.EditNone;
            buttonSave.Enabled = editMode != FunctionControlEditMode.EditNone;
        }

        /// <summary>
        /// Grows the form by the part of panelResults that the scroll container cannot show, plus
        /// 20 pixels, capped at the screen's working area. Example: Height 400, panelResults 600,
        /// container 200 gives a need of 800; with a working area of 1040 the height becomes 820,
        /// and with a working area of 700 it becomes 700.
        /// </summary>
        private void setSize() {
            var scr = Screen.FromControl(this);
            if (scr.WorkingArea.Height < this.Height + panelResults.Size.Height - xtraScrollableControl1.Size.Height) {
                this.Height = System.Windows.Forms.Screen.FromControl(this).WorkingArea.Height;
            } else {
                this.Height = this.Height + panelResults.Size.Height - xtraScrollableControl1.Size.Height + 20;
            }
        }

        private void createLabel(IEnumerable<MvvResult> limits) {
            try {

                int topPosition = startPosition;
                LabelControl label = null;

                int editorHeight = 0;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Joins, with ", ", the result captions of every ResultLimit in the function definition
        /// with the same ResultLimitId. Example: two matches with captions A and B give "A, B"; no
        /// match gives an empty string.
        /// </summary>
        private string getLabelText(ResultLimitWithComparer resultLimitWithComparer) {
            string text = "";
            foreach(var lim in viewData.FunctionDefinition.ResultLimits.Where(x => x.ResultLimitId == resultLimitWithComparer.ResultLimitId)) {
                if (text.Length == 0) {
                    text = lim.Result.Caption;
                } else {
                    text += ", " + lim.Result.Caption;
                }
            }
            return text;
        }

		/// <summary>
		/// Recomputes the overall status after an item is changed or added in the value list; any
		/// other change type leaves i at -1 and does nothing.
		/// </summary>
		private void editControls_ListChanged(object sender, ListChangedEventArgs e) {
            try {
                var i = -1;
                if (e.ListChangedType == ListChangedType.ItemChanged) {
                    i = e.NewIndex;
                }
                else if (e.ListChangedType == ListChangedType.ItemAdded) {
                    i = e.NewIndex;
                }
                if (i != -1) {

                    var mvv = sender as MvvCollection;
                    var entry = mvv[i];
                    var newStatus = new InterLayer.Common.Statuses.GeneralStatus(InterLayer.Common.Statuses.GenStatus.BadMetrErr);
                    // Only when some Results entry holds a StoredValue with a non-null Value is
                    // the status folded from every entry's TempStatus, starting from BadMetrErr
                    // through CommonData.CompareWith; otherwise it is NotTested.
                    if (mvv.Any(x => x.Category.Equals("Results") && (x as MvvResult).TempValue is Manager.Util.StoredValue && ((x as MvvResult).TempValue as Manager.Util.StoredValue).Value != null)) {
                        foreach (var item in mvv) {
                            var curRow = item as MvvResult;
                            newStatus = CommonData.CompareWith(newStatus, curRow.TempStatus);
                        }
                    } else {
                        newStatus = new InterLayer.Common.Statuses.GeneralStatus(InterLayer.Common.Statuses.GenStatus.NotTested);
                    }

                    // The result goes to TempStatus and the combo only; viewData.Status is set
                    // when saving.
                    this.comboBoxEditStatus.EditValue = newStatus;
                    this.viewData.TempStatus = newStatus;
                }
            } catch (Exception ex) {
                MLogger.WriteError("editControls_ListChanged error", ex);
            }
        }

		/// <summary>
		/// Returns the height the caller should advance its top position by: 0 for an editor hidden
		/// under the hide flag, or the editor's own height.
		/// </summary>
		private int createEditor(MvvResult result, GroupControl groupControl, int topPosition, FunctionControlEditMode editMode, string objectPresentation) {
		    try {
                var editor = new CParameterEditor(result,viewData.Values, topPosition);
                // A size change in any editor restacks the whole group it sits in.
                editor.SizeChanged += (sender, e) => { SizeChanged(groupControl); };
			    // An editor stays enabled only if it already was and
			    // ApplicationAppearence.CanBeEdit allows its category in this mode.
			    editor.Enabled = editor.Enabled && ApplicationAppearence.CanBeEdit(editMode, result.CategoryIndex);
				editor.ObjectPresentation = objectPresentation;


                // Undo tracking is hooked according to the editor kind: a BaseEdit directly, each
                // inner editor of a CValueUnitEdit, and each inner editor of a ReferenceEditor,
                // plus its ControlsCreated event so editors it rebuilds are hooked again.
                if (editor.Editor is BaseEdit) {
                    (editor.Editor as BaseEdit).EditValueChanging += OnEditValueChanging;
                } else if (editor.Editor is CValueUnitEdit) {
                    foreach(var item in (editor.Editor as CValueUnitEdit).GetEditors()) {
                        item.EditValueChanging += OnEditValueChanging;
                    }
                } else if (editor.Editor is ReferenceEditor) {
                    (editor.Editor as ReferenceEditor).ControlsCreated += OnReferenceEditorControlsCreated;
                    
                    foreach(var item in (editor.Editor as ReferenceEditor).GetEditors()) {
                        // Removing before adding keeps exactly one subscription per inner editor,
                        // even if it was hooked before.
                        item.EditValueChanging -= OnReferenceEditorEditValueChanging;
                        item.EditValueChanging += OnReferenceEditorEditValueChanging;
                    }
                }


				groupControl.Visible = true;
				groupControl.Controls.Add(editor);
			    var editorHeight = editor.Height;
			    bool hasReference = result.HasReference;
                // Hidden editors are still added to editControls, so reset reaches them.
                if (barCheckItemHiden.Checked && !result.Visible) {
			        editor.Visible = false;
			        this.editControls.Add(editor);
			        return 0;
			    }
				this.editControls.Add(editor);

				return editorHeight;
		    } catch (Exception ex) {
		        throw ex;
		    }
		    
		}

        /// <summary>
        /// Hooks the inner editors that a ReferenceEditor has just created; the remove then add
        /// keeps one subscription each.
        /// </summary>
        private void OnReferenceEditorControlsCreated(object sender, EventArgs e) {
            var refEditor = sender as ReferenceEditor;
            if (refEditor == null) return;
            foreach (var item in refEditor.GetEditors()) {
                item.EditValueChanging -= OnReferenceEditorEditValueChanging;
                item.EditValueChanging += OnReferenceEditorEditValueChanging;
            }
        }

        /// <summary>
        /// Restacks the visible children of the group with no gaps, starting at the first child's
        /// current Top. Example: first Top 5 and heights 20, 30, 25 with the second hidden gives
        /// tops 5 and 25. While the hide flag is checked, editors whose value is not Visible are
        /// hidden, while other controls stay visible; when unchecked, every child is shown.
        /// </summary>
        private void SizeChanged(GroupControl groupControl) {
			if (groupControl.Controls.Count > 0) {
				int topPosition = groupControl.Controls[0].Top;
				foreach (Control cc in groupControl.Controls) {
				    if (barCheckItemHiden.Checked) {
				        cc.Visible = !(cc is CParameterEditor) || (cc as CParameterEditor).MvvValue.Visible&barCheckItemHiden.Checked;
				    } else {
				        cc.Visible = true;
				    }

				    if (cc.Visible) {
				        cc.Top = topPosition;
				        topPosition += cc.Height;
				    }
				}

			    // Restacking can show editors the filter had hidden, so the stored filter is
			    // applied again.
			    this.FilterParameterItems(filterIds);

			    groupControl.Refresh();
			}
		}

        /// <summary>
        /// Commits every CParameterEditor in the four groups, then copies the working values into
        /// OriginalViewData with its IsLoading flag raised during the copy.
        /// </summary>
        internal void CommitValues() {
            try {
                foreach (Control cc in groupResults.Controls) {
                    if (cc is CParameterEditor) {
                        (cc as CParameterEditor).CommitValue();
                    }
                }

                foreach (Control cc in groupSubResults.Controls) {
                    if (cc is CParameterEditor) {
                        (cc as CParameterEditor).CommitValue();
                    }
                }

                foreach (Control cc in groupLimits.Controls) {
                    if (cc is CParameterEditor) {
                        (cc as CParameterEditor).CommitValue();
                    }
                }

                foreach (Control cc in groupParameters.Controls) {
                    if (cc is CParameterEditor) {
                        (cc as CParameterEditor).CommitValue();
                    }
                }

                if (OriginalViewData != null) {
                    this.OriginalViewData.IsLoading = true;
                    this.OriginalViewData.UpdateValues(this.viewData);
                    this.OriginalViewData.IsLoading = false;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        private void viewData_PropertyChanged(object sender, PropertyChangedEventArgs e) {
        }

		/// <summary>
		/// Closes the MDI parent too when there is one.
		/// </summary>
		private void btnExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		    if (this.MdiParent != null) {
		        this.MdiParent.Close();
		    }
            Close();
		}

		/// <summary>
		/// Errors are logged and do not reach the user.
		/// </summary>
		private void btnReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			try {
				foreach (var editControl in this.editControls) {
					editControl.ResetValue();
				}
			} catch (Exception ex) {
				MLogger.WriteError("Error on reset valuesd", ex);
			}
		}

		private void EditFunction_Load(object sender, EventArgs e) {
            // The combo's items are the GenStatus names as strings, while code sets GeneralStatus
            // objects as its EditValue; btnSave_ItemClick handles both forms.
            comboBoxEditStatus.Properties.Items.AddRange(Enum.GetNames(typeof(InterLayer.Common.Statuses.GenStatus)));
		}

		private void barCheckItem1_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
		    try {
		        // Only the Parameters group is restacked when the hide flag changes.
		        SizeChanged(groupParameters);
            } catch (Exception ex) {
		        MLogger.WriteError("Checked_Changed error", ex);
		    }
		}

		/// <summary>
		/// The combo's status is used only if it holds a value and some Results entry has a stored
		/// non-null value; in every other case the status is NotTested. A string from the combo
		/// items is turned into its GenStatus through Enum.Parse.
		/// </summary>
		private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (comboBoxEditStatus.EditValue != null) {
                if (viewData.Values.Any(x => x.Category.Equals("Results") && (x as MvvResult).TempValue is Manager.Util.StoredValue && ((x as MvvResult).TempValue as Manager.Util.StoredValue).Value != null)) {
                    var statusValue = comboBoxEditStatus.EditValue;
                    if (statusValue is string) {
                        statusValue = new InterLayer.Common.Statuses.GeneralStatus((InterLayer.Common.Statuses.GenStatus)Enum.Parse(typeof(InterLayer.Common.Statuses.GenStatus), (string)statusValue));
                    }
                    this.viewData.Status = (InterLayer.Common.Statuses.GeneralStatus)statusValue;
                } else {
                    this.viewData.Status = new InterLayer.Common.Statuses.GeneralStatus(InterLayer.Common.Statuses.GenStatus.NotTested);
                }
            } else {
                this.viewData.Status = new InterLayer.Common.Statuses.GeneralStatus(InterLayer.Common.Statuses.GenStatus.NotTested);
            }
			// CommitValues must come before UpdateValues so the editors' pending values are in
			// viewData first.
			this.CommitValues();
            if (!viewData.IsNew) {
                this.viewData.UpdateValues();
            }
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// btnSave_ItemClick does not read its arguments, so nulls are passed.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e) {
			this.btnSave_ItemClick(null, null);
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			this.btnExit_ItemClick(null, null);
		}

        /// <summary>
        /// Records each value change as an undoable action holding the new and old values. One
        /// delegate serves both directions: it writes the value it receives into the editor, with
        /// this handler unsubscribed meanwhile so the write does not record a new action, then
        /// moves a text caret to the end and subscribes again.
        /// </summary>
        private void OnEditValueChanging(object sender, ChangingEventArgs e) {
            var baseEdit = sender as BaseEdit;
            if (baseEdit == null) return;

            Func<object, bool> doCompletorAction = delegate(object value) {
                // Inside a CValueUnitEdit the handler is taken off and put back on each of its
                // ComboBoxEdit children; elsewhere only on the editor itself.
                var parent = baseEdit.Parent as CValueUnitEdit;
                if (parent != null) {
                    foreach (var child in parent.Controls) {
                        var comboEdit = child as ComboBoxEdit;
                        if (comboEdit != null) {
                            comboEdit.EditValueChanging -= OnEditValueChanging;
                        }
                    }
                }
                else {
                    baseEdit.EditValueChanging -= OnEditValueChanging;
                }
                baseEdit.Focus();
                baseEdit.EditValue = value;
                baseEdit.DoValidate();

                var txtEdit = baseEdit as TextEdit;
                if (txtEdit != null) {
                    txtEdit.SelectionStart = txtEdit.Text.Length;
                    txtEdit.SelectionLength = 0;
                    txtEdit.ScrollToCaret();
                }
                if (parent != null) {
                    foreach (var item in parent.Controls) {
                        var comboEdit = item as ComboBoxEdit;
                        if (comboEdit != null) {
                            comboEdit.EditValueChanging += OnEditValueChanging;
                        }
                    }
                }
                else {
                    baseEdit.EditValueChanging += OnEditValueChanging;
                }
                return true;
            };
            Func<object, bool> undoCompletorAction = doCompletorAction;

            var action = new CompletedUserActionWithSavedValues<object>(e.NewValue, e.OldValue, doCompletorAction, undoCompletorAction);
            userActionManager.Do(action);
        }

        private void OnReferenceEditorEditValueChanging(object sender, ChangingEventArgs e) {
            // Both values are object, so == compares references; only the very same instance
            // counts as no change.
            if (e.NewValue == e.OldValue) return;
            var baseEdit = sender as BaseEdit;
            if (baseEdit == null) return;

            Func<object, bool> doCompletorAction = delegate(object value) {
                // Each inner editor's Tag is a Tuple whose Item3 is the owning ReferenceEditor and
                // whose Item2 marks its slot; the editor for that slot is looked up again at run
                // time, so an undo reaches the current one after ControlsCreated rebuilt them.
                var refEditor = ((baseEdit.Tag as Tuple<MvvResult, int, ReferenceEditor>).Item3);
                var allEditors = refEditor.GetEditors();
                var nameEditor = allEditors.FirstOrDefault(editor => (editor.Tag as Tuple<MvvResult, int, ReferenceEditor>).Item2 == (baseEdit.Tag as Tuple<MvvResult, int, ReferenceEditor>).Item2);
                foreach (var item in allEditors) {
                    item.EditValueChanging -= OnReferenceEditorEditValueChanging;
                }
                refEditor.Focus();
                nameEditor.EditValue = value;

                nameEditor.DoValidate();

                var txtEdit = nameEditor as TextEdit;
                if (txtEdit != null) {
                    txtEdit.SelectionStart = txtEdit.Text.Length;
                    txtEdit.SelectionLength = 0;
                    txtEdit.ScrollToCaret();
                }

                foreach (var item in allEditors) {
                    item.EditValueChanging -= OnReferenceEditorEditValueChanging;
                    item.EditValueChanging += OnReferenceEditorEditValueChanging;
                }
                return true;
            };
            Func<object, bool> undoCompletorAction = doCompletorAction;
            var action = new CompletedUserActionWithSavedValues<object>(e.NewValue, e.OldValue, doCompletorAction, undoCompletorAction);
            userActionManager.Do(action);
        }

        /// <summary>
        /// Undo and redo keys are offered to UndoRedoHelper first; if it handles them, they are
        /// consumed here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (UndoRedoHelper.HandleUndoRedoKeys(keyData, userActionManager)) {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Hides the parameter editors whose value type Id is in the list and never shows any;
        /// passing null only clears the stored filter, and hidden editors come back through
        /// SizeChanged.
        /// </summary>
        internal void FilterParameterItems(int[] filterIds) {
            this.filterIds = filterIds;
            if (filterIds != null) {
                foreach (Control cc in groupParameters.Controls) {
                    if (cc is CParameterEditor && filterIds.Contains(((CParameterEditor)cc).MvvValue.ValueType.Id)) {
                        ((cc as CParameterEditor)).Visible = false;
                    }
                }
            }
        }

		/// <summary>
		/// Stops the ribbon from opening its customization menu.
		/// </summary>
		private void ribbon_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e) {
			e.ShowCustomizationMenu = false;
		}

		/// <summary>
		/// Removes the bottom Save and Cancel buttons from view.
		/// </summary>
		internal void HideEditButtons() {
			panelBottom.Visible = false;
		}

        /// <summary>
        /// Prints only the selected rows of the grid's first view.
        /// </summary>
        public List<DevExpress.XtraPrinting.IPrintable> GetPrintableControls() {
            List<IPrintable> printables = new List<IPrintable>();
            (gridControl.Views[0] as GridView).OptionsPrint.PrintSelectedRowsOnly = true;
            printables.Add(gridControl);
            return printables;
        }

		/// <summary>
		/// The ribbon save button is hidden by the designer until this shows it.
		/// </summary>
		internal void ShowRibbonCommitBtn(bool show) {
			if (show) {
				btnSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			} else {
				btnSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
		}

        /// <summary>
        /// Swallows every key, so together with the designer's settings for the drop-down, mouse
        /// wheel and text editor, the status combo can be changed only from code.
        /// </summary>
        private void comboBoxEditStatus_KeyDown(object sender, KeyEventArgs e) {
            e.Handled = true;
        }
    }
}
