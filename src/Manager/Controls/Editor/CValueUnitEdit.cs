/*
 * Edits one measurement value through two linked combo boxes, a masked number box and a
 * unit-with-prefix picker, and keeps the bound MvvResult's TempValue in step with them. The
 * constructor chooses the unit family and the preset list from the result's definition, then loads
 * any existing TempValue into the two boxes through SetEditValue. Each edit flows back through the
 * EditValueChanged handlers into SetValue, which rebuilds TempValue as a StoredValue from text of
 * the form number, space, unit. The unit list is filled only on Load, with every prefix of the
 * chosen unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using InterLayer.Measurements.DataSets.Result;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Common.UnitsAndPrefixes;
using DevExpress.XtraBars;
using InterLayer.Common.CommonSimpleNodes;
using Manager.AppUtility;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace Manager.Controls.Editor
{
    public partial class CValueUnitEdit : XtraUserControl ,INotifyPropertyChanged, IBasicControl
    {
        private UnitAndPrefixes unitWithPrefix;
        public UnitAndPrefixes UnitWithPrefix
        {
            get { return unitWithPrefix; }
            set { unitWithPrefix = value; }
        }

        #region Values
        /// <summary>
        /// Rebuilt on every read: it keeps the hash entries whose Unit equals UnitWithPrefix.Unit
        /// and orders them by prefix factor, largest first. UnitWithPrefix must be set before this
        /// is read, because the filter dereferences it.
        /// </summary>
        private List<CaptionValuePair<UnitsAndPrefixesHashHelpers.UnitAndPrefix>> Units
        {
            get
            { 
                List<CaptionValuePair<UnitsAndPrefixesHashHelpers.UnitAndPrefix>> r = new List<CaptionValuePair<UnitsAndPrefixesHashHelpers.UnitAndPrefix>>();
                foreach(var item in UnitsAndPrefixesHashHelpers.UnitAndPrefixesHash.Where<KeyValuePair<string, UnitsAndPrefixesHashHelpers.UnitAndPrefix>>(u => u.Value.Unit.Equals(UnitWithPrefix.Unit)).OrderByDescending(x=>x.Value.Prefix.Factor).ToList())
                {
                    r.Add(new CaptionValuePair<UnitsAndPrefixesHashHelpers.UnitAndPrefix>(item.Value.ToString(), item.Value));
                }
                return r; 
            }
        }

        private List<CaptionNamePair> values = new List<CaptionNamePair>(); //!!!ez van a resultban is, szinkronban kell maradniuk
        public List<CaptionNamePair> Values
        {
            get { return values; }
            set { values = value; }
        }
        #endregion

        /// <summary>
        /// SetValue and SetEditValue overwrite this on every call. The IBasicControl path passes
        /// true and the control's own edit handlers pass false, so it tells which kind of change
        /// came last.
        /// </summary>
        private bool externalChangeValuePulse;
        //beállítjuk, ki várja a ComboValueEdit1.EditValueChanged 
        public bool ExternalChangeValuePulse
        {
            get { return externalChangeValuePulse; }
            set { externalChangeValuePulse = value; }
        }

        #region EditValueChange event
        public event EventHandler EditValueChanged;
        private void OnEditValueChanged()
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The explicit add and remove accessors keep handlers in this private delegate, so the
        /// forwarding method below can invoke it.
        /// </summary>
        private CancelEventHandler comboQueryPopUp;

        public event CancelEventHandler ComboQueryPopUp
        {
            add
            {
                comboQueryPopUp+=value;
            }
            remove
            {
                comboQueryPopUp-=value;
            }
        }


        /// <summary>
        /// Passes the same CancelEventArgs on with this control as sender, so a subscriber that
        /// sets Cancel stops the value list from opening.
        /// </summary>
        private void comboValueEdit1_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (comboQueryPopUp != null)
            {
                comboQueryPopUp(this,e);
            }
        }

        public ComboBoxEdit ComboValueEdit1
        {
            get { return comboValueEdit1; }
        }


        #endregion

        MvvResult mvvValue;
        public MvvResult MvvValue
        {
            get { return mvvValue; }
            set { mvvValue = value; }
        }
        UnitsAndPrefixesHashHelpers.UnitAndPrefix myUnitPrefix;
        public InterLayer.Common.UnitsAndPrefixes.UnitsAndPrefixesHashHelpers.UnitAndPrefix MyUnitPrefix
        {
            get { return myUnitPrefix; }
            set { myUnitPrefix = value; }
        }

        private CValueUnitEdit()
        {
            InitializeComponent();
            // Accepts an optional leading < or >, digits, and an optional '.' or ',' followed by
            // at least one digit, for example "<12,5" or "7".
            comboValueEdit1.Properties.Mask.EditMask = @"[<>]?[0-9]*([\.,][0-9]+)?";
            comboValueEdit1.Properties.Mask.MaskType = MaskType.RegEx;
            comboValueEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        public CValueUnitEdit(MvvResult result)
            :this()
        {
            // Must be assigned before any SetValue call, because SetValue writes through MvvValue.
            mvvValue = result;
            SetDefaultValues(result);
            if (result.TempValue != null && result.TempValue.ToString() != "")
            {
                // Re-stores the existing value as a new StoredValue built from its text, then
                // splits it across the two boxes.
                SetValue(result.TempValue, false);
                SetEditValue(result.TempValue, false);
            }
            else
            {
                if (unitWithPrefix != null)
                {
                    // The lookup key is the default prefix code followed by the unit code.
                    UnitsAndPrefixesHashHelpers.UnitAndPrefix u = UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(unitWithPrefix.DefaultPrefix.CodedValue + unitWithPrefix.Unit.CodedValue);
                    if (u != null)
                    {
                        // Stores only the default unit. SetEditValue then reads that new TempValue
                        // back, because MvvValue is this same result, which preselects the unit
                        // box.
                        SetValue(u.UnitPrefixStr, false);
                        SetEditValue(result.TempValue, false);
                    }
                }
            }

            if (!result.AllowCutomValues)
            {
                // Without custom values, the value box only accepts entries picked from its list.
                ComboValueEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;  
            }
        }

        void result_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MvvResult result = sender as MvvResult;
            // Takes the sender's current TempValue and stores it again, flagged as an external
            // change.
            SetValue(result.TempValue, true);
        }

        void unitEditor1_MyUnitPrefixChanged(object sender, EventArgs e)
        {
            // Re-runs the value handler, which ignores its arguments, so TempValue is rebuilt from
            // both boxes.
            comboBoxEdit1_EditValueChanged(null, null);
        }

        /// <summary>
        /// Picks the unit family from the definition type. Buttons[0] is the value box's dropdown
        /// button. It is hidden when there are no presets for the current region, otherwise the
        /// visible entries of result.Attributes become list items. For any other definition type,
        /// unitWithPrefix stays null.
        /// </summary>
        private void SetDefaultValues(MvvResult result)
        {
            SetAttributeVisible("", true);
           

        }

        internal void SetValue(object result, bool externalChangePulse)
        {
            //a beállításkor kivessük.
            externalChangeValuePulse = externalChangePulse;
            if (result != null)
            {
                // A null argument leaves TempValue as it was, although the flag has already been
                // updated.
                MvvValue.TempValue = new StoredValue(result.ToString());
            }
        }

        internal void SetEditValue(object result, bool externalChangePulse)
        {
            //a beállításkor kivessük.
            externalChangeValuePulse = externalChangePulse;
            if (result != null)
            {
                StoredValue g = new StoredValue(result.ToString());
                // If the parsed text has no unit or an unknown unit, FirstOrDefault returns null
                // and the unit box is cleared. The unit is set before the number, so the value
                // handler that the second assignment raises sees the new unit.
                comboUnits.EditValue = Units.FirstOrDefault<CaptionValuePair<UnitsAndPrefixesHashHelpers.UnitAndPrefix>>(x => x.Value.Equals(g.UnitPrefix));
                comboValueEdit1.EditValue = g.ToStringWithoutPrefUnit();
               
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private void CValueUnitEdit_Load(object sender, EventArgs e)
        {
            // Runs once on Load, so the unit box has no items before the control loads.
            comboUnits.Properties.Items.AddRange(Units);
        }

        /// <summary>
        /// Combines both boxes into TempValue. An empty number with a chosen unit stores the unit
        /// alone. A unit typed into the number text wins over the unit box. If the text parses as
        /// an invariant number, for example "12.5", it becomes "12.5", a space and the unit text.
        /// If it does not parse, for example "&lt;12", the unit is appended only when StoredValue
        /// reports IsFloat. With no unit in either place, TempValue is left unchanged.
        /// </summary>
        private void comboBoxEdit1_EditValueChanged(object sender, EventArgs e)
        {
            double v = 0;
            if (comboValueEdit1.EditValue != null)
            {
                if (string.IsNullOrEmpty(comboValueEdit1.EditValue.ToString()) && comboUnits.EditValue != null)
                {
                    SetValue(comboUnits.EditValue, false);
                    return;
                }
                StoredValue v2 = new StoredValue(comboValueEdit1.EditValue.ToString());
                if (!(v2.UnitPrefix == null))
                {
                    MvvValue.TempValue = v2;
                    return;
                }
                if ((comboUnits.EditValue != null) && (comboValueEdit1.EditValue != null) && (comboUnits.EditValue != null) && double.TryParse(comboValueEdit1.EditValue.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out v))
                {
                    SetValue(comboValueEdit1.EditValue.ToString() + " " + comboUnits.EditValue.ToString(), false);
                }
                else if ((comboUnits.EditValue != null) && (comboValueEdit1.EditValue != null))
                {
                    string str = comboValueEdit1.EditValue.ToString();
                    if (v2.IsFloat)
                    {
                        str = str + " " + comboUnits.EditValue.ToString();
                    }
                    SetValue(str, false);
                }
            }
        }

        /// <summary>
        /// Changes the prefix on the existing TempValue in place instead of rebuilding it.
        /// TempValue must already be a StoredValue, and EditValue must be one of the Units pairs.
        /// </summary>
        private void comboUnits_EditValueChanged(object sender, EventArgs e)
        {
            if (comboUnits.EditValue != null)
            {
                if (MvvValue.TempValue == null)
                {
                    SetValue(comboUnits.EditValue, false);
                    return;
                }
                (MvvValue.TempValue as StoredValue).UnitPrefix = ((comboUnits.EditValue) as CaptionValuePair<UnitsAndPrefixesHashHelpers.UnitAndPrefix>).Value;
            }
        }

        internal void ResetValue()
        {
            // Stores the default unit without a number. It touches only TempValue and does not
            // update the text shown in either box.
            if (unitWithPrefix == null)
            {
                return;
            }
            UnitsAndPrefixesHashHelpers.UnitAndPrefix u = UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(unitWithPrefix.DefaultPrefix.CodedValue + unitWithPrefix.Unit.CodedValue);
            if (u != null)
            {
                SetValue(u.UnitPrefixStr, false);
            }
        }

        internal void SelectEditor()
        {
            comboValueEdit1.Select();
        }

        internal ComboBoxEdit GetEditor()
        {
            return comboValueEdit1;
        }

        internal IEnumerable<ComboBoxEdit> GetEditors()
        {
            // The order is always the value box first, then the unit box.
            return new List<ComboBoxEdit>() { comboValueEdit1, comboUnits };
        }


        /// <summary>
        /// Turns off typing and dropdowns for the value box, and dropdowns for the unit box, whose
        /// text editor the designer already disables.
        /// </summary>
        internal void DisableEditors()
        {
            comboValueEdit1.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            comboValueEdit1.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboValueEdit1.Properties.Buttons[0].Visible = false;
            comboValueEdit1.Properties.ShowDropDown = ShowDropDown.Never ;
            comboUnits.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            comboUnits.Properties.ShowDropDown =  ShowDropDown.Never  ;


        }

        public void SetVisible(bool visible)
        {
            this.Visible = visible;
            
        }

        /// <summary>
        /// Only the first entry whose Name matches is changed. Later duplicates keep their old
        /// visibility, and if nothing matches, nothing changes.
        /// </summary>
        public void SetAttributeVisible(string attributeName, bool visible)
        {
            for (int i = 0; i < Values.Count; i++)
            {
                if (Values[i].Name.Equals(attributeName))
                {
                    Values[i].Visible = visible;
                    break;
                }
            }
        }

        #region IBasicControl
        /// <summary>
        /// Used by the IBasicControl callers, so the change is always flagged as external.
        /// </summary>
        public void SetValue(object editvalue)
        {
            SetValue(editvalue, true);
        }
        #endregion
    }
     
}
