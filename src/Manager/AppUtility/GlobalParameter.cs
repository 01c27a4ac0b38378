/*
 * Represents one global parameter, identified by a type and an ID, and fills its display
 * attributes from the matching collection in IntLayer. The constructors set type and ID, either
 * from an XML element or from arguments, and then call SetPropertiesOfGlobalParameter. That method
 * copies visibility, editability, caption, allowed value names, value type ID and regions, and may
 * put a default into Value. Only Value raises PropertyChanged, so bindings are notified of changes
 * to it and not to the other attributes. The static GetGlobalParameterCaption reads just the
 * caption without building an instance.
 */
namespace Manager.AppUtility
{
    using global::InterLayer.Common.CommonSimpleNodes;
    using global::InterLayer.DBParameters.DataSets.DataBaseParameters;
    using global::InterLayer.DBParameters.DataSets.ProfileParameters;
    using global::InterLayer.Measurements.DataSets.Parameter;
    using Util;
    using global::InterLayer.BaseClasses.Regions;
    using static global::InterLayer.InterLayer;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;

    public class GlobalParameter : INotifyPropertyChanged
    {
        #region Felder

        private int m_ID;
        private bool m_Visible;
        private bool m_VisibleRegion;
        private bool m_Editable;
        private bool m_AllowCustomValues;
        private List<string> m_Values = new List<string>();
        private string m_DisplayTitle;
        private object m_Value;
        private int m_ValueTypeID;
        /// <summary>
        /// Backs InRegions; it stays null until SetPropertiesOfGlobalParameter finds the source
        /// parameter and copies that parameter's regions.
        /// </summary>
        private DataBaseRegions dataBaseRegions;
        private GlobalParameterType m_type;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public GlobalParameter(XElement x)
        {
            // True only when no child region is active at construction time; nothing in this class
            // recomputes it afterwards.
            this.m_VisibleRegion = Constants.CurrentChildRegion == null;// Sets the value if parameter is visible or not in current data base region
            this.m_Values = new List<string>();
            // This parse and the Enum.Parse below sit outside the try, so a missing attribute or
            // element, a non-numeric ID or an unknown type name throws straight to the caller and
            // the element is not removed.
            this.m_ID = int.Parse(x.Attribute("GlobalParameterId").Value);
            this.m_type = (GlobalParameterType)Enum.Parse(typeof(GlobalParameterType), x.Element("GlobalParameterType").Value);
            // Value is stored before the lookup so the lookup can see it: a measurement parameter
            // keeps a non-empty stored value, while the structure and profile branches overwrite
            // it whenever a default visible in the current region exists.
            this.Value = x.Element("Value").Value;
            try
            {
                SetPropertiesOfGlobalParameter(m_type, m_ID);
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Fehler beim dem initialisieren des globalen Parameters (ID = " + m_ID + "  ) aus der XElement : " + ex);
                // A failed lookup is logged and the element is detached from its parent XML tree,
                // so the caller's document loses this entry; the object itself keeps its ID, type
                // and stored Value but may lack the copied attributes.
                x.Remove();
            }
        }
        /// <summary>
        /// Leaves ID, type and all looked-up attributes at their defaults; no lookup is done until
        /// a caller sets them and nothing here triggers one.
        /// </summary>
        public GlobalParameter()
        {
            this.m_VisibleRegion = Constants.CurrentChildRegion == null;// Sets the value if parameter is visible or not in current data base region
            this.m_Values = new List<string>();

        }

        /// <summary>
        /// Unlike the XML constructor, exceptions from the lookup are not caught here and reach the
        /// caller.
        /// </summary>
        public GlobalParameter(GlobalParameterType globalParameterType, int ID)
        {
            this.m_VisibleRegion = Constants.CurrentChildRegion == null;// Sets the value if parameter is visible or not in current data base region
            this.m_Values = new List<string>();
            this.m_type = globalParameterType;
            this.m_ID = ID;
            SetPropertiesOfGlobalParameter(m_type, ID);

        }

        #region Attribute

        public int Id
        {
            get { return this.m_ID; }
            set { this.m_ID = value; }
        }

        public bool Visible
        {
            get { return this.m_Visible; }
            set { this.m_Visible = value; }
        }

        public bool VisibleInCurrentRegion
        {
            get { return this.m_VisibleRegion; }
            set { this.m_VisibleRegion = value; }
        }

        public bool Editable
        {
            get { return this.m_Editable; }
            set { this.m_Editable = value; }
        }

        public bool AllowCustomValues
        {
            get { return this.m_AllowCustomValues; }
            set { this.m_AllowCustomValues = value; }
        }

        /// <summary>
        /// The setter swaps the whole list; SetPropertiesOfGlobalParameter appends with AddRange,
        /// so the names add to whatever list is present at that time.
        /// </summary>
        public List<string> Values
        {
            get { return this.m_Values; }
            set { this.m_Values = value; }
        }

        public string Name
        {
            get { return this.m_DisplayTitle; }
            set { this.m_DisplayTitle = value; }
        }
        /// <summary>
        /// Raises PropertyChanged on every assignment, including one that stores the same value
        /// again.
        /// </summary>
        public object Value
        {
            get
            {
                return this.m_Value;
            }
            set
            {
                this.m_Value = value;
                OnPropertyChanged("Value");
            }
        }

        public GlobalParameterType Type
        {
            get
            {
                
                return this.m_type;
            }
            set
            {
                this.m_type = value;
            }
        }

        /// <summary>
        /// Holds the Id of the source parameter's ValueDataType, copied during lookup; it is not a
        /// .NET type.
        /// </summary>
        public int ValueType
        {
            get
            {
                return this.m_ValueTypeID;
            }
            set
            {
                this.m_ValueTypeID = value;
            }
        }

        public DataBaseRegions InRegions
        {
            get { return this.dataBaseRegions; }
            set { this.dataBaseRegions = value; }
        }

        #endregion

        /// <summary>
        /// Ruft die einzelnen Parameter Attribute (die anzeigbaren) anhand des im Konstruktor angegebenen
        /// Parameters aus dem jeweiligen Datenbankschema ab.
        /// /// </summary>
        private void SetPropertiesOfGlobalParameter(GlobalParameterType type, int ID)
        {
            
            try
            {
                // If GetById returns null, the matching branch changes nothing and no error is
                // raised, so the object keeps its defaults; a type not listed falls through the
                // switch in the same way.
                switch (type)
                {
                    case GlobalParameterType.MeasurementParameter:
                        MeasurementParameter measurementParameter = IntLayer.MeasurementParameters.GetById(ID);
                        if (measurementParameter != null)
                        {
                            this.m_Visible = measurementParameter.PcVisibleInSettings;
                            this.m_Editable = measurementParameter.PcEditableInSettings;
                            this.m_DisplayTitle = measurementParameter.Caption;
                            // AddRange appends, so running this lookup twice on one instance would
                            // list every value name twice.
                            this.m_Values.AddRange(measurementParameter.Values.Select(n => n.Name));
                            this.m_type = GlobalParameterType.MeasurementParameter;
                            this.m_ValueTypeID = measurementParameter.ValueDataType.Id;
                            this.InRegions = measurementParameter.InRegions;
                            // The cast assumes Value is null or a string; any other object throws
                            // InvalidCastException. Example: an empty Value element gives "",
                            // which is replaced by the first default's name, while a stored "5" is
                            // kept.
                            if (this.Value == null || (string)this.Value == "")
                            {
                                SimpleNode nodeOfParameter = measurementParameter.DefaultValues.FirstOrDefault();
                                if (nodeOfParameter != null)
                                    this.Value = nodeOfParameter.Name;
                            }
                        }
                        break;
                    case GlobalParameterType.StructureParameter:
                        DataBaseParameter dataBaseParameter = IntLayer.DbParameters.GetById(ID);
                        if (dataBaseParameter != null)
                        {
                            this.m_Visible = dataBaseParameter.PcVisibleInSettings;
                            this.m_Editable = dataBaseParameter.PcEditableInSettings;
                            this.m_DisplayTitle = dataBaseParameter.Caption;
                            this.m_Values.AddRange(dataBaseParameter.Values.Select(n => n.Name));
                            this.m_ValueTypeID = dataBaseParameter.ValueDataType.Id;
                            this.InRegions = dataBaseParameter.InRegions;
                            // The structure parameter itself must be visible in the current region
                            // before any default is considered.
                            if (InRegions.IsVisibleInCurrentRegion() == true)
                            {
                                // Takes the first default whose own regions are visible; e.g. with
                                // defaults A (not visible) and B (visible), Value becomes "B" even
                                // if the XML had supplied another value.
                                SimpleNode nodeOfParameter = dataBaseParameter.DefaultValues.FirstOrDefault(x => x.InRegions.IsVisibleInCurrentRegion());// Getting the node which is in the cuttent regions
                                if (nodeOfParameter != null)
                                    this.Value = nodeOfParameter.Name;
                            }

                        }
                        break;
                    case GlobalParameterType.ProfilGlobalParameter:
                        ProfileParameter profileParameter = IntLayer.ProfileParameters.GetById(ID);

                        if (profileParameter != null)
                        {
                            this.m_Visible = profileParameter.PcVisibleInSettings;
                            this.m_Editable = profileParameter.PcEditableInSettings;
                            this.m_DisplayTitle = profileParameter.Caption;
                            this.m_Values.AddRange(profileParameter.Values.Select(n => n.Name));
                            this.m_ValueTypeID = profileParameter.ValueDataType.Id;
                            this.InRegions = profileParameter.InRegions;
                            // Same rule as the structure branch: parameter visibility first, then
                            // the first region-visible default replaces Value.
                            if (InRegions.IsVisibleInCurrentRegion() == true)
                            {
                                SimpleNode nodeOfParameter = profileParameter.DefaultValues.FirstOrDefault(x => x.InRegions.IsVisibleInCurrentRegion());
                                if (nodeOfParameter != null)
                                    this.Value = nodeOfParameter.Name;
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Looks up only the caption from the collection chosen by type. An unlisted type breaks
        /// out of the switch and returns an empty string.
        /// </summary>
        public static string GetGlobalParameterCaption(GlobalParameterType type, int id)
        {
            try
            {
                switch (type)
                {
                    case GlobalParameterType.MeasurementParameter:
                        return IntLayer.MeasurementParameters.GetById(id).Caption;
                    case GlobalParameterType.StructureParameter:
                        return IntLayer.DbParameters.GetById(id).Caption;
                    case GlobalParameterType.ProfilGlobalParameter:
                        return IntLayer.ProfileParameters.GetById(id).Caption;
                    default:
                        break;
                }
            }
            catch
            {
                // When GetById returns null, reading Caption throws; this catch logs the ID and
                // execution falls through to return an empty string.
                MLogger.WriteError("Fehler in der Funktion GetGlobalParameterCaption in der Klasse GlobalParameter mit der globalParameterID: " + id);
            }
            return "";
        }
        /// <summary>
        /// Sendet ein Signal, falls sich das Value des Features verändern.
        /// </summary>
        /// <param name="propertyName">Der Name der Eigenschaft, dessen Anderung ein Signal bewirken soll.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Skips raising the event when there are no subscribers, so invoking PropertyChanged
            // never meets a null delegate here.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
