/*
 * Builds an editing dialog for one autotest command: the constructor walks the command's details
 * and, for each CommandParameter that has a definition, creates an editor control that fits its
 * parameter type and adds it to layoutControlGroup1. Each layout item's Tag holds its
 * CommandParameter, and showControl, enableControls, disableControl, check_EditValueChanging and
 * CommitValues all find their items through that Tag and the parameter Id. Visibility is driven by
 * two sources: HiddenDependsOn links between parameters, and the form-wide pauseType field that
 * enableControls maps onto fixed parameter Ids 1 to 3. CommitValues reads every editor back into
 * its parameter as a string, and a picked image is resized and written into the template's zip
 * archive under ImagePath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Nodes;
using InterLayer;
using Ionic.Zip;
using Manager.AppUtility;
using Manager.Database.Autotests;
using Manager.Helpers;
using ResourceDealer.Properties;
using Manager.Util;
using Manager.WindowsComponents;
using DevExpress.XtraLayout;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using ResourceDealer;
using Constants = Manager.AppUtility.Constants;

namespace Manager.Autotests
{
    public partial class AutotestCommandDetailForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds only the designer controls; the public constructor chains here so that
        /// layoutControlGroup1 exists before any items are added to it.
        /// </summary>
        private AutotestCommandDetailForm()
        {
            InitializeComponent();
        }

        #region Constructors

        /// <summary>
        /// The default mode EditAll leaves every editor enabled, and only EditNone disables them.
        /// The form keeps references to the command and template, because CommitValues writes back
        /// into the same parameter objects and the image path needs the template's archive.
        /// </summary>
        public AutotestCommandDetailForm(AutotestTemplate ATtemplate, IATCommand command, FunctionControlEditMode mode = FunctionControlEditMode.EditAll)
            : this()
        {
            this.command = command;
            this.ATTemplate = ATtemplate;
            this.mode = mode;

            foreach (var commandDetail in command.GetDetails())
            {
                // Details without a ParameterDefinition get no layout item, so every item's Tag is
                // a CommandParameter that has a definition, which the Tag casts elsewhere rely on.
                if (commandDetail is CommandParameter && (commandDetail as CommandParameter).ParameterDefinition != null)
                {
                    CommandParameter parameter = commandDetail as CommandParameter;
                    // createParameterControl throws for an unsupported parameter type, so one
                    // unknown type stops the whole form from being constructed.
                    Control control = createParameterControl(parameter);
                    LayoutControlItem item = layoutControlGroup1.AddItem();
                    item.Name = parameter.ParameterDefinition.Caption;
                    // The Tag is the only link from a layout item back to its parameter; lookups
                    // by Id and CommitValues both read it.
                    item.Tag = commandDetail;
                    // Caption column is fixed at 220 px wide and matches the editor's height, so
                    // captions line up right-aligned across rows.
                    item.TextSize = new Size(220, control.Size.Height);
                    item.TextAlignMode = TextAlignModeItem.AutoSize;
                    item.BestFitWeight = 1;
                    item.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
                    item.Control = control;
                }
                // HiddenDependsOn pairs a controlling parameter Id (Key) with a trigger value
                // (Value). This parameter is hidden while the controller's value equals that
                // string. Example: Key 5, Value "Off", parameter 5 holds "Off", so show is false
                // and the item becomes LayoutVisibility.Never.
                if ((commandDetail as CommandParameter).HiddenDependsOn.Value != null)
                {
                    var d = command.GetDetails().FirstOrDefault(x => x is CommandParameter && (x as CommandParameter).Id == (commandDetail as CommandParameter).HiddenDependsOn.Key);
                    if (d != null)
                    {
                        // A controlling parameter that has no stored Value yet is judged by its
                        // DefaultValue.
                        var value = (d as CommandParameter).Value ?? (d as CommandParameter).DefaultValue;
                        var show = !(commandDetail as CommandParameter).HiddenDependsOn.Value.Equals(value.ToString());
                        // If the dependent parameter got no layout item, showControl finds nothing
                        // and changes nothing.
                        showControl(show, (commandDetail as CommandParameter).Id);
                    }
                }
                 // Runs for every detail, so in EditNone mode each created editor that is a
                 // BaseEdit ends up disabled.
                 disableControl(mode, (commandDetail as CommandParameter).Id); 
            }

            // Applied after the dependency pass, so for parameter Ids 1 to 3 the pause type
            // visibility overrides what HiddenDependsOn set. pauseType is still Spinning unless
            // the PauseType editor's stored value replaced it during createParameterControl.
            enableControls(pauseType);
            // Width is the group width plus 20, and height is the fixed startSize height plus the
            // group height. With the designer group size of 468 x 225 this gives 488 x 304.
            this.Size = new Size(layoutControlGroup1.Width + 20, this.startSize.Height + layoutControlGroup1.Size.Height);
            this.Invalidate();
            layoutControl1.BestFit();
        }

        #endregion Constructors

        #region FormCreation

        /// <summary>
        /// Maps the definition's TypeId to a DevExpress editor that is prefilled from the string
        /// parameter.Value. Lookup editors hold typed values, not strings, and CommitValues turns
        /// those back into strings. Any type not listed reaches the default branch and throws.
        /// </summary>
        private System.Windows.Forms.Control createParameterControl(CommandParameter parameter)
        {
            var commandParameterType = parameter.ParameterDefinition.TypeId;
            switch (commandParameterType)
            {
                // The regex mask allows digits, an optional decimal point with more digits, then
                // one whitespace character and "s", for example "2.5 s". An empty field shows the
                // Infinite prompt instead of a value.
                case CommandParameterType.TimeSpan:
                    var numEdit = new DevExpress.XtraEditors.TextEdit()
                {
                    Properties =
                    {
                        Mask = { EditMask = @"[0-9]*[\.]?[0-9]*\ss", MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx, AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic, ShowPlaceHolders = false, UseMaskAsDisplayFormat = true },
                        AllowNullInput = DevExpress.Utils.DefaultBoolean.True,
                        NullValuePromptShowForEmptyValue = true,
                        NullValuePrompt = ResourceDealer.Properties.Resources.Infinite,
                    },
                    EditValue = parameter.Value,
                };
                    return numEdit;

                // Multiline text that is capped at 240 characters. The 190 x 170 size is
                // overridden below, because the minimum and maximum sizes are both pinned to
                // pauseTextSize (400 x 230).
                case CommandParameterType.String:
                    DevExpress.XtraEditors.MemoEdit stringEdit = new DevExpress.XtraEditors.MemoEdit()
                    {
                    };
                    ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)stringEdit.Properties).MaxLength = 240;
                    stringEdit.Size = new System.Drawing.Size(190, 170);
                    if (parameter.Value != null)
                    {
                        // StringSplitOptions.None keeps empty lines, so blank rows in the stored
                        // text reappear in the editor.
                        stringEdit.Lines = parameter.Value.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
                    }

                    stringEdit.Font = pauseTextFont;
                    stringEdit.MinimumSize = this.pauseTextSize;
                    stringEdit.MaximumSize = this.pauseTextSize;
                    return stringEdit;

                // A checkbox with no caption. An unparsable Value leaves EditValue unset. Toggling
                // it resizes the editor of parameter Id 1 through check_EditValueChanging.
                case CommandParameterType.Bool:
                    var boolEdit = new DevExpress.XtraEditors.CheckEdit()
                    {
                    };
                    boolEdit.Text = string.Empty;
                    bool boolValue;
                    boolEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(check_EditValueChanging);
                    if (bool.TryParse(parameter.Value, out boolValue))
                    {
                        boolEdit.EditValue = boolValue;
                    }

                    return boolEdit;

                // The items come straight from the definition's Values, which must be a
                // List<object>. The stored Value is a ';'-separated list of item strings, for
                // example "A;C", which checks the items equal to "A" and "C".
                case CommandParameterType.CheckEnum:
                    var checkEnumEdit = new DevExpress.XtraEditors.CheckedListBoxControl()
                    {
                        DataSource = (List<object>)parameter.ParameterDefinition.Values,
                        CheckOnClick = true,
                    };

                    string[] splittedValues = null;
                    if (!string.IsNullOrEmpty(parameter.Value))
                    {
                        try
                        {
                            splittedValues = parameter.Value.Split(';');

                            List<System.Tuple<object, int>> list = new List<Tuple<object, int>>();
                            // Pairs each list item with its position so that a matching item can
                            // be checked by index.
                            for (int i = 0; i < ((List<object>)parameter.ParameterDefinition.Values).Count; i++)
                            {
                                list.Add(new Tuple<object, int>(checkEnumEdit.GetItem(i), i));
                            }

                            foreach (string value in splittedValues)
                            {
                                // Tokens that match no item are ignored, and duplicate tokens just
                                // check the same item again.
                                var match = list.FirstOrDefault(x => x.Item1.Equals(value));
                                if (match != null)
                                    checkEnumEdit.SetItemChecked(match.Item2, true);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Any failure while restoring checks is logged, and the list keeps
                            // whatever checks were already set.
                            MLogger.WriteError("Error on setting checbox in autotest command", ex);
                        }
                    }

                    // The minimum size comes from CalcBestSize so the layout leaves room for every
                    // item without scrolling.
                    checkEnumEdit.MinimumSize = checkEnumEdit.CalcBestSize();
                    return checkEnumEdit;

                // The lookup lists human-readable pairs, and its EditValue is the
                // OperationAfterTestMode value. Enum.TryParse accepts the stored enum name or a
                // numeric string. When parsing fails, the raw DefaultValue is shown instead.
                case CommandParameterType.DataSource_EnumOperationAfterTestMode:
                    var enumOperationAfterTestModeEdit = new DevExpress.XtraEditors.LookUpEdit()
                    {
                        Properties =
                        {
                            DataSource = ResourceDealerClass.GetHumanReadablePreparedDatasource(typeof(OperationAfterTestMode)),
                            DisplayMember = nameof(HumanReadablePair.HumanReadable),
                            ValueMember = nameof(HumanReadablePair.Value),
                            ShowHeader = false,
                            NullText = ""
                        },
                    };
                    enumOperationAfterTestModeEdit.Properties.Columns.Add(new LookUpColumnInfo(nameof(HumanReadablePair.HumanReadable), 0));

                    OperationAfterTestMode operationAfterTestModeValue;
                    if (Enum.TryParse<OperationAfterTestMode>(parameter.Value, out operationAfterTestModeValue))
                    {
                        enumOperationAfterTestModeEdit.EditValue = operationAfterTestModeValue;
                    }
                    else
                    {
                        enumOperationAfterTestModeEdit.EditValue = parameter.DefaultValue;
                    }
                    return enumOperationAfterTestModeEdit;

                // Same parse-or-default pattern as above for AutotestParameterStateMode. In
                // addition, changing the value re-evaluates the visibility of every parameter
                // whose HiddenDependsOn points at this parameter's Id.
                case CommandParameterType.ATRecalcParameterState:
                    var enumAutotestParameterStateModeEdit = new DevExpress.XtraEditors.LookUpEdit()
                    {
                        Properties =
                        {
                            DataSource = ResourceDealerClass.GetHumanReadablePreparedDatasource(typeof(AutotestParameterStateMode)),
                            DisplayMember = nameof(HumanReadablePair.HumanReadable),
                            ValueMember = nameof(HumanReadablePair.Value),
                            ShowHeader = false,
                            NullText = ""
                        },
                    };
                    enumAutotestParameterStateModeEdit.EditValueChanging += (sender, e) => comboState_EditValueChanging(sender, e, parameter);
                    enumAutotestParameterStateModeEdit.Properties.Columns.Add(new LookUpColumnInfo(nameof(HumanReadablePair.HumanReadable), 0));

                    AutotestParameterStateMode autotestParameterStateModeValue;
                    if (Enum.TryParse<AutotestParameterStateMode>(parameter.Value, out autotestParameterStateModeValue))
                    {
                        enumAutotestParameterStateModeEdit.EditValue = autotestParameterStateModeValue;
                    }
                    else
                    {
                        enumAutotestParameterStateModeEdit.EditValue = parameter.DefaultValue;
                    }
                    return enumAutotestParameterStateModeEdit;

                // Only the file name is shown, because the text area is hidden. The first button's
                // Click opens the image picker. commandImage records the stored file, but
                // CommitValues only acts on currentImage, so an image that is never re-picked
                // keeps its stored Value.
                case CommandParameterType.Image:
                    ButtonEdit btnEdit = new ButtonEdit();
                    btnEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    btnEdit.Properties.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Delete;
                    btnEdit.Properties.Buttons[0].Click += (sender, e) => AutotestCommandDetailForm_Click(sender, btnEdit);
                    if (parameter.Value != null)
                    {
                        commandImage = new FileInfo(parameter.Value);
                        btnEdit.EditValue = commandImage.Name;
                    }

                    return btnEdit;
                // This data source uses int values, so EditValue is an int, and
                // comboPauseType_EditValueChanged casts it to PauseType. A parsable stored value
                // also sets the form's pauseType. Otherwise the editor shows the current field
                // value, which is Spinning by default.
                case CommandParameterType.PauseType:
                    var pauseTypeEdit = new DevExpress.XtraEditors.LookUpEdit()
                    {
                        Properties =
                        {
                            DataSource = ResourceDealerClass.GetHumanReadablePreparedDatasourceInt(typeof(PauseType)),
                            DisplayMember = nameof(HumanReadablePair.HumanReadable),
                            ValueMember = nameof(HumanReadablePair.Value),
                            ShowHeader = false,
                            NullText = ""
                        },
                    };
                    pauseTypeEdit.EditValueChanged += new EventHandler(comboPauseType_EditValueChanged);
                    pauseTypeEdit.Properties.Columns.Add(new LookUpColumnInfo(nameof(HumanReadablePair.HumanReadable), 0));

                    int pauseTypeValue;
                    if (parameter.Value != null && int.TryParse(parameter.Value.ToString(), out pauseTypeValue))
                    {
                        pauseTypeEdit.EditValue = pauseTypeValue;
                        pauseType = (PauseType)pauseTypeValue;
                    }
                    else
                    {
                        pauseTypeEdit.EditValue = (int)pauseType;
                    }
                    return pauseTypeEdit;
                // An integer-only spin editor with a "d" numeric mask, seeded with the raw stored
                // string.
                case CommandParameterType.MeasurementIndex:
                    var spinEdit = new DevExpress.XtraEditors.SpinEdit()
                    {
                        EditValue = parameter.Value,
                        Properties =
                     {
                        Appearance = {TextOptions =
                        {HAlignment = HorzAlignment.Near,},},
                        IsFloatValue = false,
                         Mask =
                    {
                        MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric,
                        EditMask = "d",
                    },
                },
                    };
                    return spinEdit;

                // Same parse-or-default pattern, this time for RepeatSetting.
                case CommandParameterType.RepeatMode:
                    var repeatModeEdit = new DevExpress.XtraEditors.LookUpEdit()
                    {
                        Properties =
                        {
                            DataSource = ResourceDealerClass.GetHumanReadablePreparedDatasource(typeof(RepeatSetting)),
                            DisplayMember = nameof(HumanReadablePair.HumanReadable),
                            ValueMember = nameof(HumanReadablePair.Value),
                            ShowHeader = false,
                            NullText = ""
                        },
                    };
                    repeatModeEdit.Properties.Columns.Add(new LookUpColumnInfo(nameof(HumanReadablePair.HumanReadable), 0));

                    RepeatSetting repeatModeValue;
                    if (Enum.TryParse<RepeatSetting>(parameter.Value, out repeatModeValue))
                    {
                        repeatModeEdit.EditValue = repeatModeValue;
                    }
                    else
                    {
                        repeatModeEdit.EditValue = parameter.DefaultValue;
                    }
                    return repeatModeEdit;

                // The items here are HumanReadablePair objects. Each stored token is compared with
                // a pair's Value.ToString(), so "1;4" checks the pairs whose Value is 1 or 4. An
                // item that is not a HumanReadablePair raises inside the try and is logged.
                case CommandParameterType.CheckEnumComposite:
                    var checkEnumEditComposite = new DevExpress.XtraEditors.CheckedListBoxControl()
                    {
                        DataSource = (List<object>)parameter.ParameterDefinition.Values,
                        DisplayMember = nameof(HumanReadablePair.HumanReadable),
                        ValueMember = nameof(HumanReadablePair.Value),
                        CheckOnClick = true,
                    };

                    string[] splittedValuesComposite = null;
                    if (!string.IsNullOrEmpty(parameter.Value))
                    {
                        try
                        {
                            splittedValuesComposite = parameter.Value.Split(';');

                            List<System.Tuple<object, int>> list = new List<Tuple<object, int>>();
                            for (int i = 0; i < ((List<object>)parameter.ParameterDefinition.Values).Count; i++)
                            {
                                list.Add(new Tuple<object, int>(checkEnumEditComposite.GetItem(i), i));
                            }

                            foreach (string value in splittedValuesComposite)
                            {
                                var match = list.FirstOrDefault(x => (x.Item1 as HumanReadablePair).Value.ToString().Equals(value));
                                if (match != null)
                                    checkEnumEditComposite.SetItemChecked(match.Item2, true);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MLogger.WriteError("Error on setting checbox in autotest command", ex);
                        }
                    }

                    checkEnumEditComposite.MinimumSize = checkEnumEditComposite.CalcBestSize();
                    return checkEnumEditComposite;

                // A plain text editor holding the raw stored string.
                case CommandParameterType.SettingName:
                    var numEdit1 = new DevExpress.XtraEditors.TextEdit()
                        {
                            EditValue = parameter.Value,
                        };
                    return numEdit1;

                // Same parse-or-default pattern, this time for CommSettings.
                case CommandParameterType.CommSettingType:
                    var commSettingEdit = new DevExpress.XtraEditors.LookUpEdit()
                    {
                        Properties =
                        {
                            DataSource = ResourceDealerClass.GetHumanReadablePreparedDatasource(typeof(CommSettings)),
                            DisplayMember = nameof(HumanReadablePair.HumanReadable),
                            ValueMember = nameof(HumanReadablePair.Value),
                            ShowHeader = false,
                            NullText = ""
                        },
                    };
                    commSettingEdit.Properties.Columns.Add(new LookUpColumnInfo(nameof(HumanReadablePair.HumanReadable), 0));

                    CommSettings commSettingValue;
                    if (Enum.TryParse<CommSettings>(parameter.Value, out commSettingValue))
                    {
                        commSettingEdit.EditValue = commSettingValue;
                    }
                    else
                    {
                        commSettingEdit.EditValue = parameter.DefaultValue;
                    }
                    return commSettingEdit;

                // Builds an Id-to-Caption lookup. Only Ids listed in parameter.Values that match a
                // base object with at least one parent in the current child region appear. A
                // repeated Id in Values would make Dictionary.Add throw.
                case CommandParameterType.Workplace:
                    var workPlaceEdit = new DevExpress.XtraEditors.LookUpEdit()
                    {

                    };
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    // Where is deferred, so the region filter runs again for every FirstOrDefault
                    // call in the loop below.
                    IEnumerable<DataBaseBaseObject> workplaces = InterLayer.InterLayer.IntLayer.DbBaseObjects.Where(x => x.Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count != 0);
                    foreach (var item in (List<object>)parameter.Values)
                    {
                        DataBaseBaseObject workPlace = workplaces.FirstOrDefault(y => y.Id == (int)item);
                        if (workPlace != null)
                            dictionary.Add((int)item, workPlace.Caption);
                    }
                    workPlaceEdit.Properties.DataSource = dictionary;
                    workPlaceEdit.Properties.DisplayMember = nameof(KeyValuePair<int, string>.Value);
                    workPlaceEdit.Properties.ValueMember = nameof(KeyValuePair<int, string>.Key);
                    workPlaceEdit.Properties.ShowHeader = false;
                    workPlaceEdit.Properties.NullText = "";
                    workPlaceEdit.Properties.Columns.Add(new LookUpColumnInfo(nameof(KeyValuePair<int, string>.Value), 0));

                    // A numeric stored Value is used as-is, even if it is not in the dictionary.
                    // Otherwise the first listed workplace is chosen, and an empty dictionary
                    // leaves the editor null.
                    int valueIndex;
                    if (int.TryParse(parameter.Value, out valueIndex))
                    {
                        workPlaceEdit.EditValue = valueIndex;
                    }
                    else if (dictionary.Count > 0)
                    {
                        workPlaceEdit.EditValue = dictionary.First().Key;
                    }
                    else workPlaceEdit.EditValue = null;
                    return workPlaceEdit;

                default:
                    // Reached for any CommandParameterType not handled above; the constructor does
                    // not catch it.
                    throw new System.Exception("Not supported command parametere type");
            }
        }

        #endregion FormCreation

        #region Properties,etc

        /// <summary>
        /// The command being edited; its details are walked again by comboState_EditValueChanging.
        /// </summary>
        private IATCommand command;
        /// <summary>
        /// Supplies the zip archive used for the duplicate-name check and for the image write, and
        /// also the ImagePath folder inside that archive.
        /// </summary>
        private AutotestTemplate ATTemplate;
        /// <summary>
        /// File taken from the stored image Value when the editor is built.
        /// </summary>
        private FileInfo commandImage;
        /// <summary>
        /// Image picked in this dialog session. It is set only after the picture check passes, and
        /// CommitValues writes only this file into the archive.
        /// </summary>
        private FileInfo currentImage;
        /// <summary>
        /// Form-wide pause type that drives enableControls. It can be changed by the PauseType
        /// editor at build time or by the user afterwards.
        /// </summary>
        private PauseType pauseType = PauseType.Spinning;
        /// <summary>
        /// Edit mode passed to disableControl for every parameter.
        /// </summary>
        private FunctionControlEditMode mode;
        /// <summary>
        /// Font applied to the String parameter's memo editor.
        /// </summary>
        private Font pauseTextFont = new Font("Arial Black", 12f, FontStyle.Regular);
        /// <summary>
        /// Full memo size, used while the Bool parameter is unchecked.
        /// </summary>
        private Size pauseTextSize = new Size(400, 230);
        /// <summary>
        /// Narrower memo size, used while the Bool parameter is checked.
        /// </summary>
        private Size pauseTextSizeSmall = new Size(326, 230);
        /// <summary>
        /// Height of the form outside the layout group, added to the layout height whenever the
        /// form is resized.
        /// </summary>
        private Size startSize = new Size(488, 79);

        #endregion Properties,etc

        #region Events

        /// <summary>
        /// e.NewValue is the selected AutotestParameterStateMode value, and its ToString gives the
        /// enum name that HiddenDependsOn.Value is compared against. Example: a dependent with
        /// Value "Disabled" is hidden when "Disabled" is chosen and shown for any other choice.
        /// </summary>
        private void comboState_EditValueChanging(object sender, ChangingEventArgs e, CommandParameter commandParameter)
        {
            var value = e.NewValue;
            foreach (object commandDetail in command.GetDetails())
            {
                if (commandDetail is CommandParameter && (commandDetail as CommandParameter).ParameterDefinition != null)
                {
                    if ((commandDetail as CommandParameter).HiddenDependsOn.Key == commandParameter.Id)
                    {
                        var showAg = !(commandDetail as CommandParameter).HiddenDependsOn.Value.Equals(e.NewValue.ToString());
                        showControl(showAg, (commandDetail as CommandParameter).Id);
                    }
                }
            }
        }

        /// <summary>
        /// Resizes the editor of parameter Id 1: 400 x 230 when the box becomes unchecked, 326 x
        /// 230 when checked. It then refits the layout and widens the form to the items' bounds
        /// plus 40 if they no longer fit the client width.
        /// </summary>
        private void check_EditValueChanging(object sender, ChangingEventArgs e)
        {
            LayoutControlItem pauseTextItem = layoutControlGroup1.Items.FirstOrDefault(x => (x.Tag as CommandParameter).Id == 1) as LayoutControlItem;
            if (pauseTextItem != null)
            {
                if (e.NewValue.Equals(false))
                {
                    pauseTextItem.Control.MinimumSize = this.pauseTextSize;
                    pauseTextItem.Control.MaximumSize = this.pauseTextSize;
                }
                else
                {
                    pauseTextItem.Control.MinimumSize = this.pauseTextSizeSmall;
                    pauseTextItem.Control.MaximumSize = this.pauseTextSizeSmall;
                }
            }
            layoutControl1.BestFit();
            if (this.ClientSize.Width < layoutControlGroup1.Items.ItemsBounds.Width)
            {
                this.Width = layoutControlGroup1.Items.ItemsBounds.Width + 40;
            }
        }

        /// <summary>
        /// Enforces at most 12 lines of at most 20 characters each. Either failure sets ErrorText
        /// and cancels validation, so focus stays in the editor. Example: 13 lines give the MaxRows
        /// message filled with "12".
        /// </summary>
        private void edit_Validating(object sender, CancelEventArgs e)
        {
            MemoEdit edit = (sender as MemoEdit);

            if (edit.Lines.Count() > 12)
            {
                edit.ErrorText = string.Format(Messages.MaxRows, "12");
                e.Cancel = true;
                return;
            }
            foreach (string row in edit.Lines)
            {
                if (row.Length > 20)
                {
                    edit.ErrorText = string.Format(Messages.MaxLength, "20");
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Applies the same 12-line and 20-character limits as a live hint, but without blocking
        /// the edit. The hint is hidden again once the text is back within limits.
        /// </summary>
        private void edit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            MemoEdit edit = (sender as MemoEdit);
            if (edit.Lines.Count() > 12)
            {
                // Measuring with the editor width lets the text wrap, so the hint appears near the
                // end of the typed text.
                SizeF size = edit.CreateGraphics().MeasureString(edit.EditValue.ToString(), edit.Font, edit.Width);
                Size sizes = size.ToSize();
                toolTipController1.ShowHint(string.Format(Messages.MaxRows, "12"), edit.PointToScreen(new Point(sizes.Width, sizes.Height)));
                return;
            }
            foreach (string row in edit.Lines)
            {
                if (row.Length > 20)
                {
                    SizeF size = edit.CreateGraphics().MeasureString(edit.EditValue.ToString(), edit.Font, edit.Width);
                    Size sizes = size.ToSize();
                    toolTipController1.ShowHint(string.Format(Messages.MaxLength, "20"), edit.PointToScreen(new Point(sizes.Width, sizes.Height)));

                    return;
                }
            }
            toolTipController1.HideHint();
        }

        /// <summary>
        /// Sets DialogResult to OK explicitly before closing, so ShowDialog returns OK for this
        /// button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Stores the new pause type, reapplies the Id-based visibility, then resizes the form. The
        /// height uses the root's MinSize after BestFit, so hidden rows no longer take up space.
        /// </summary>
        private void comboPauseType_EditValueChanged(object sender, EventArgs e)
        {
            LookUpEdit edit = (sender as LookUpEdit);
            this.pauseType = (PauseType)edit.EditValue;
            enableControls(this.pauseType);
            layoutControl1.BestFit();
            Size minSize = layoutControl1.Root.MinSize;
            this.Size = new Size(layoutControlGroup1.Width + 20, startSize.Height + minSize.Height);
        }

        /// <summary>
        /// Fixed Id rule: parameters 1 and 2 are shown only for Spinning, parameter 3 only for
        /// PromptingQuestion, and all other Ids are left as they are. This overwrites any
        /// HiddenDependsOn visibility on those three Ids.
        /// </summary>
        private void enableControls(PauseType type)
        {
            foreach (LayoutControlItem item in layoutControlGroup1.Items)
            {
                switch ((item.Tag as CommandParameter).Id)
                {
                    case 1:
                        item.Visibility = getVisibility(type == PauseType.Spinning);
                        break;
                    case 2:
                        item.Visibility = getVisibility(type == PauseType.Spinning);
                        break;
                    case 3:
                        item.Visibility = getVisibility(type == PauseType.PromptingQuestion);
                        break;
                }
            }
        }

        /// <summary>
        /// Acts on the first item whose tagged parameter has this Id; Always when show is true,
        /// otherwise Never.
        /// </summary>
        private void showControl(bool show, int id)
        {
            BaseLayoutItem item = layoutControlGroup1.Items.FirstOrDefault(x => (x.Tag as CommandParameter).Id == id);
            if (item != null)
            {
                item.Visibility = show == true ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Disables only when mode is EditNone and only editors derived from BaseEdit.
        /// CheckedListBoxControl does not derive from BaseEdit, so check lists stay enabled here.
        /// </summary>
        private void disableControl(FunctionControlEditMode mode, int id)
        {
            if (mode == FunctionControlEditMode.EditNone)
            {
                BaseLayoutItem item = layoutControlGroup1.Items.FirstOrDefault(x => (x.Tag as CommandParameter).Id == id);
                if (item != null && item is LayoutControlItem && (item as LayoutControlItem).Control is DevExpress.XtraEditors.BaseEdit)
                {
                    ((item as LayoutControlItem).Control as DevExpress.XtraEditors.BaseEdit).Enabled = false;
                }
            }
        }

        private LayoutVisibility getVisibility(bool p)
        {
            if (p)
                return LayoutVisibility.Always;
            else
                return LayoutVisibility.Never;
        }

        /// <summary>
        /// Opens a single-file picker whose filters come from the installed GDI+ image encoders,
        /// with the JPEG entry preselected. It asks before reusing a file name already in the
        /// template archive and rejects files that ImageName cannot load. On success it sets
        /// currentImage and shows the file name in the editor. It returns null on every path.
        /// </summary>
        private object AutotestCommandDetailForm_Click(object sender, ButtonEdit btnEdit)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                ImageCodecInfo[] codecInfoArr = ImageCodecInfo.GetImageEncoders();
                string separator = string.Empty;
                int count = 1;
                dlg.DefaultExt = ".jpg";
                foreach (ImageCodecInfo codecInfo in codecInfoArr)
                {
                    // Drops the first 8 characters of the codec name and renames "Codec" to
                    // "Files", so "Built-in JPEG Codec" becomes "JPEG Files".
                    string codecName = codecInfo.CodecName.Substring(8).Replace("Codec", "Files").Trim();
                    // Appends a "name (extensions)|extensions" pair, with '|' separating the pairs
                    // after the first.
                    dlg.Filter = String.Format("{0}{1}{2} ({3})|{3}", dlg.Filter, separator, codecName, codecInfo.FilenameExtension);
                    separator = "|";
                    // FilterIndex is 1-based, which is why count starts at 1; the JPEG encoder's
                    // extension list contains "*.jpg".
                    if (codecInfo.FilenameExtension.ToLower().Split(';').Contains("*." + dlg.DefaultExt.ToLower()))
                    {
                        dlg.FilterIndex = count;
                    }
                    count++;
                }

                dlg.Multiselect = false;

                // Cancelling leaves both currentImage and the editor text unchanged.
                if (dlg.ShowDialog() == DialogResult.Cancel)
                    return null;

                try
                {
                    string stringFileName = new FileInfo(dlg.FileName).Name;
                    // Matches on file name only, so an entry with the same name in any archive
                    // folder triggers the overwrite question.
                    if (ATTemplate.FileArchiveInfo.ZipArchive.Entries.FirstOrDefault(x => new FileInfo(x.FileName).Name.Equals(stringFileName)) != null)
                    {
                        if (!Prompt.ShowMessageBoxQuestion(Messages.ImageAlreadyExists + Environment.NewLine + Messages.WantToOverwrite))
                            return null;
                    }


                    ImageName fileName = new ImageName(dlg.FileName);//проверка
                }
                catch
                {
                    // Any exception from the archive lookup or the image load ends up here, and
                    // currentImage stays as it was.
                    Prompt.ShowMessageBoxError(string.Format(Messages.ImportedFileIsNotImage, dlg.FileName));

                    return null;
                }

                // Reached only after the file has passed the picture check and any overwrite
                // question.
                currentImage = new FileInfo(dlg.FileName);
            }

            if (this.currentImage != null)
            {
                ((ButtonEdit)btnEdit).EditValue = currentImage.Name;
            }
            else
            {
                ((ButtonEdit)btnEdit).EditValue = "";
            }

            return null;
        }
        /// <summary>
        /// Writes every layout item's editor back into its parameter as a string, including items
        /// that are currently hidden. Check lists are joined with ';', enum lookups are stored by
        /// enum name, and an image is stored as an archive path. Other editors use
        /// EditValue.ToString(), and a null EditValue leaves that parameter's previous Value in
        /// place.
        /// </summary>
        internal void CommitValues()
        {
            foreach (LayoutControlItem item in layoutControlGroup1.Items)
            {
                var parameter = (CommandParameter)item.Tag;
                var parameterType = parameter.TypeId;
                switch (parameterType)
                {
                    case CommandParameterType.CheckEnum:
                        var checkEnumEdit = item.Control as DevExpress.XtraEditors.CheckedListBoxControl;
                        var newValue = "";
                        // Joins checked items in list order without a trailing separator; checking
                        // "A" and "C" gives "A;C", the format the CheckEnum branch of
                        // createParameterControl splits.
                        for (int i = 0; i < checkEnumEdit.CheckedItems.Count; i++)
                        {
                            if (i > 0)
                                newValue += ";";
                            newValue += checkEnumEdit.CheckedItems[i].ToString();
                        }
                        parameter.Value = newValue;
                        break;

                    case CommandParameterType.CheckEnumComposite:
                        var checkEnumEditComposite = item.Control as DevExpress.XtraEditors.CheckedListBoxControl;
                        var newValueComposite = "";
                        for (int i = 0; i < checkEnumEditComposite.CheckedItems.Count; i++)
                        {
                            if (i > 0)
                                newValueComposite += ";";
                            newValueComposite += checkEnumEditComposite.CheckedItems[i].ToString();
                        }
                        parameter.Value = newValueComposite;
                        break;
                    case CommandParameterType.DataSource_EnumOperationAfterTestMode:
                        var enumOperationMode = item.Control as DevExpress.XtraEditors.LookUpEdit;
                        if (enumOperationMode.EditValue != null)
                        {
                            // Stores the enum name, which Enum.TryParse in createParameterControl
                            // reads back when the form is opened again.
                            parameter.Value = Enum.GetName(typeof(OperationAfterTestMode), enumOperationMode.EditValue);
                        }
                        else
                            parameter.Value = null;
                        break;

                    case CommandParameterType.ATRecalcParameterState:
                        var enumAutotestParameterStateMode = item.Control as DevExpress.XtraEditors.LookUpEdit;
                        if (enumAutotestParameterStateMode.EditValue != null)
                        {
                            parameter.Value = Enum.GetName(typeof(AutotestParameterStateMode), enumAutotestParameterStateMode.EditValue);
                        }
                        else
                            parameter.Value = null;
                        break;

                    case CommandParameterType.Image:
                        // Writes only when the editor shows a name and a file picked in this
                        // session still exists on disk; otherwise the stored Value is left as it
                        // was.
                        if (((DevExpress.XtraEditors.BaseEdit)item.Control).EditValue != null &&
                             !string.IsNullOrEmpty(((DevExpress.XtraEditors.BaseEdit)item.Control).EditValue.ToString()) &&
                            this.currentImage != null && currentImage.Exists)
                        {
                            try
                            {
                                ImageName fileName = new ImageName(this.currentImage.FullName);
                                string fileArchiveName = Path.Combine(ATTemplate.ImagePath, currentImage.Name);
                                // Resizes the picture to 410 x 240, encodes it as JPEG, and stores
                                // it under ImagePath/file name. UpdateEntry replaces an existing
                                // entry with the same name, which is what the overwrite question
                                // in the picker agreed to.
                                ATTemplate.FileArchiveInfo.ZipArchive.UpdateEntry(fileArchiveName, MImage.ToStream(MImage.Resize(fileName.Image, 410, 240), ImageFormat.Jpeg));
                                parameter.Value = fileArchiveName;
                            }
                            catch (Exception ex)
                            {
                                // On failure the user sees an error and the error is logged, and
                                // parameter.Value keeps its old path.
                                Prompt.ShowMessageBoxError(Messages.ImportedFileIsNotImage);
                                MLogger.WriteError(Messages.ImportedFileIsNotImage, ex);
                            }
                        }
                        break;

                    default:
                        // Covers the TimeSpan, String, Bool, PauseType, MeasurementIndex,
                        // RepeatMode, SettingName, CommSettingType and Workplace editors.
                        // PauseType is stored as its int text, for example "2", while RepeatMode
                        // and CommSettingType are stored by enum name.
                        if (((DevExpress.XtraEditors.BaseEdit)item.Control).EditValue != null)
                        {
                            parameter.Value = ((DevExpress.XtraEditors.BaseEdit)item.Control).EditValue.ToString();
                        }
                        break;
                }
            }
        }

        #endregion
    }
}
