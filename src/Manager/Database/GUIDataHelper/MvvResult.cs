/*
 * Holds one bindable measured value for a measurement screen, together with its status, limits,
 * default and last-used values and attribute pairs. Setters raise PropertyChanged for bound views.
 * Writing TempValue also recomputes TempStatus by running each visible limit's MakeStatus against
 * this object and combining the results. The copy constructor copies everything from another
 * instance except the limits collection, which it shares. The static parser turns typed text into
 * a DateTime or into one of the attribute pairs.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.Interfaces;
using Manager.Database.StructureDefinition;
using InterLayer.Common;
using InterLayer.Common.Statuses;
using InterLayer.Common.CommonSimpleNodes;
using Manager.Util;
using System.ComponentModel;
using InterLayer.Measurements.DataSets.Result;
using Manager.Database.StructureDefinition.Parameters;

#endregion

namespace Manager.Database.GUIDataHelper
{
    [Serializable]
    public partial class MvvResult : INotifyPropertyChanged, IReferencedParameter, IMeasurementViewValue
    {
        /// <summary>
        /// Only some setters (Status, Value, DefaultValue, LastUsedValue, TempValue, TempStatus,
        /// Visible) raise PropertyChanged. HasStatus, Editable, AllowCutomValues and CategoryIndex
        /// change silently.
        /// </summary>
        private bool hasStatus = false;
        public bool HasStatus
        {
            get { return hasStatus; }
            set { hasStatus = value; }
        }

        /// <summary>
        /// A fresh value starts UnFilled, while its provisional TempStatus starts UnSure.
        /// </summary>
        private GeneralStatus status = new GeneralStatus(GenStatus.UnFilled);
        public GeneralStatus Status
        {
            get { return status; }
            set { status = value; NotifyPropertyChanged("Status"); }
        }

        private ObjectFunctionViewData objFunctionViewData = null;
        public ObjectFunctionViewData ObjFunctionViewData
        {
            get { return this.objFunctionViewData; }
            set { this.objFunctionViewData = value; }
        }

        private MvvResult childViewVlaue;
        public MvvResult ChildViewValue
        {
            get { return this.childViewVlaue; }
            set { this.childViewVlaue = value; }
        }

        /// <summary>
        /// Each entry is itself expected to be an MvvResult, because SetTempStatus casts every
        /// visible entry to that type.
        /// </summary>
        private MvvCollection limits = new MvvCollection();
        public MvvCollection Limits
        {
            get { return limits; }
            set { this.limits = value; }
        }

        private SelectionFromFileAttributesObject selFromFile = new SelectionFromFileAttributesObject();
        public SelectionFromFileAttributesObject SelFromFileObj
        {
            get { return this.selFromFile; }
            set { this.selFromFile = value; }
        }

        private Object value = null;
        public Object Value
        {
            get { return value; }
            set { this.value = value; NotifyPropertyChanged("Value"); }
        }

        public SimpleNodes Values
        {
            get
            {
                return null;
            }
        }
        private List<CaptionNamePair> attributes;
        public List<CaptionNamePair> Attributes
        {
            // The list is made on the first read with a non-null Value and is reused after that.
            get
            {
                if (this.Value != null)
                {
                    if (attributes == null)
                    {
                        attributes = new List<CaptionNamePair>();
                    }

                    return attributes;
                }
                return null;
            }
        }


        public bool HasReference
        {
            get
            {
                return false;
            }
        }

        private SimpleNode defaultValue;
        public SimpleNode DefaultValue 
        {
            get { return defaultValue; }
            set { defaultValue = value; NotifyPropertyChanged("DefaultValue"); }
        }

        private object lastUsedValue;
        public object LastUsedValue
        {
            get { return lastUsedValue; }
            set { lastUsedValue = value; NotifyPropertyChanged("LastUsedValue"); }
        }

        private object tempValue;
        public object TempValue
        {
            get { return tempValue; }
            set { tempValue = value; NotifyPropertyChanged("TempValue"); }
        }

        private GeneralStatus tempStatus = new GeneralStatus(GenStatus.UnSure);
        public GeneralStatus TempStatus
        {
            get { return tempStatus; }
            set { tempStatus = value; NotifyPropertyChanged("TempStatus"); }
        }

        public string Name { get; set; }

        public string Category { get; set; }

        private Boolean visible = true;
        public Boolean Visible
        {
            get { return visible; }
            set { visible = value; NotifyPropertyChanged("Visible"); }
        }

        private Boolean editable = true;
        public Boolean Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        private Boolean allowCutomValues = true;
        public Boolean AllowCutomValues
        {
            get { return allowCutomValues; }
            set { allowCutomValues = value; }
        }

        public GlobalParameterDataType ValueType { get; set; }
        private DataHelper.CategoryIndex categoryIndex = DataHelper.CategoryIndex.Unknown;
        public DataHelper.CategoryIndex CategoryIndex
        {
            get { return categoryIndex; }
            set { categoryIndex = value; }
        }

        #region constructor
        public MvvResult(ObjectFunctionViewData ofvd)
        {
            // All initialisation from the view data is delegated to Load.
            this.Load(ofvd);
        }

        public MvvResult(IMeasurementViewValue mvv)
        {
            // A null argument and an argument that is not an MvvResult both raise
            // ArgumentNullException.
            if (mvv == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                MvvResult temp = null;
                if (mvv is MvvResult)
                    temp = mvv as MvvResult;
                else
                    throw new ArgumentNullException();

                this.Status = temp.Status;
                // Limits is shared with the source instance rather than copied. The child value
                // and the file-selection object, by contrast, get new copies.
                this.Limits = temp.Limits;
                this.HasStatus = temp.HasStatus;

                this.objFunctionViewData = temp.objFunctionViewData;
                if (temp.ChildViewValue != null)
                    this.ChildViewValue = new MvvResult(temp.ChildViewValue);

                this.Value = temp.Value;
                if (temp.SelFromFileObj != null)
                    this.SelFromFileObj = new SelectionFromFileAttributesObject(temp.SelFromFileObj);
                this.DefaultValue = temp.DefaultValue;
                // Assigning TempValue already runs SetTempStatus. It does so while categoryIndex
                // still holds its NotCategorized default, so the limits branch is taken. The
                // TempStatus copied two lines later then overwrites that computed status.
                this.TempValue = temp.TempValue;
                this.TempStatus = temp.TempStatus;

                this.Name = temp.Name;
                this.Category = temp.Category;
                this.Visible = temp.Visible;
                this.Editable = temp.Editable;
                this.AllowCutomValues = temp.AllowCutomValues;
                this.ValueType = temp.ValueType;
                this.CategoryIndex = temp.CategoryIndex;
            }
        }
        private void Load(ObjectFunctionViewData ofvd)
        {
            this.objFunctionViewData = ofvd;
        }
        #endregion

        #region event handler
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A TempValue change chains into SetTempStatus. That method only assigns TempStatus, whose
        /// own notification does not chain again, so the recursion stops there.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
            if (info == "TempValue")
                this.SetTempStatus();
        }
        #endregion

        #region interface method

        /// <summary>
        /// Status objects are combined with the + operator of GeneralStatus, starting from
        /// Qualified. If no visible limit has a TempValue, the result stays Qualified.
        /// </summary>
        public void SetTempStatus()
        {
            GeneralStatus result = new GeneralStatus(GenStatus.Qualified);
            GeneralStatus temp = new GeneralStatus(GenStatus.Qualified);

            MvvCollection source = this.Limits;

            // For a Measurement-category value, this recomputes every view value whose Category
            // contains "Result: " and leaves its own TempStatus untouched. Each of those must be
            // an MvvResult, or the foreach cast throws.
            if (this.categoryIndex == DataHelper.CategoryIndex.Measurement)
            {
                IEnumerable<IMeasurementViewValue> tempEnum = ((this.ObjFunctionViewData.ViewValues).Where(s => s.Category != null && s.Category.Contains("Result: ")));
                foreach (MvvResult single in tempEnum)
                {
                    single.SetTempStatus();
                }
            }
            else if (this.TempValue != null)
            {
                // Hidden limits are skipped, and so are visible ones without a TempValue.
                IEnumerable<IMeasurementViewValue> tempEnum = (source.Where(s => s.Visible));

                foreach (MvvResult single in tempEnum)
                {
                    if (single.TempValue != null)
                    {
                        result = result + temp;
                    }
                }

                this.TempStatus = result;
            }
            else
            {
                // With no provisional value entered, the status falls back to UnFilled rather than
                // the initial UnSure.
                this.TempStatus = new GeneralStatus(GenStatus.UnFilled);
            }
        }

        public void SetTempStatus(GeneralStatus status)
        {
            // Sets TempStatus directly, bypassing the limit evaluation of the parameterless
            // overload.
            this.TempStatus = status;
        }

        public void SetTempValue(Object temp)
        {
            // Going through the property means this also recomputes TempStatus.
            this.TempValue = temp;
        }

        public Object GetTempValue()
        {
            return this.TempValue;
        }

        public void SetAttributeVisible(string itemName, Boolean visible)
        {
            // Matching is exact on the caption, so itemName must include the ": " suffix added
            // when the list was built. An unknown name, or a value not set yet, is ignored.
            CaptionNamePair cnp = this.Attributes == null ? null : this.Attributes.FirstOrDefault(s => s.Caption == itemName);
            if (cnp != null)
                cnp.Show = visible;
        }

        public string GetValueToString()
        {
            // A SimpleNode value is formatted by MStructInfo.createStringValue, any other value by
            // ToString, and null becomes an empty string.
            if (this.Value != null)
            {
                if (this.Value is SimpleNode)
                {
                    return (this.Value as SimpleNode).Name;
                }
                return this.Value.ToString();
            }
            return string.Empty;
        }

        public static Object parseValueObject(string value, MvvResult result)
        {
            // Any data type other than the listed date kinds takes the default branch.
            switch (result.ValueType == null ? 0 : result.ValueType.Id)
            {
                case (int)Manager.AppUtility.WellKnownDataType.DateTimeFormat:
                case (int)Manager.AppUtility.WellKnownDataType.NetTimeAndFormat:
                case (int)Manager.AppUtility.WellKnownDataType.DateTimeAndFormat:
                    DateTime temp;
                    // DateTime.TryParse uses the current culture. Text that does not parse is
                    // returned unchanged as a string instead of failing.
                    if (DateTime.TryParse(value, out temp))
                        return temp;

                    return value;

                default:
                    if (result.Attributes != null && result.Attributes.Count != 0)
                    {
                        // Typed text selects an attribute only if it equals a caption including
                        // the trailing ": ". For example, "Color: " matches, but "Color" is
                        // returned as plain text.
                        CaptionNamePair cnp = result.Attributes.FirstOrDefault(s => s.Caption == value);
                        if (cnp != null)
                        {
                            return cnp;
                        }
                    }

                    return value;
            }
        }
        #endregion
    }
}
