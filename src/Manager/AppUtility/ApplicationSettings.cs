/*
 * Holds per-user session settings as process-wide static state and saves them to an XML file in
 * the application data folder. Serialize rebuilds the whole document from the current in-memory
 * values and overwrites the file. TryDeserialize writes that file first if it is missing, then
 * empties the collections and refills them from it. It then adds a global-parameter entry for each
 * global, settings-visible parameter known to IntLayer that the file did not supply.
 * SetDefaultScope(DataBaseRegion) changes the remembered scope and child region, makes that region
 * current and saves at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses.Regions;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.DBParameters.DataSets.ProfileParameters;
using InterLayer.Measurements.DataSets.Parameter;
using Manager.AppUtility.Licenses;
using static InterLayer.InterLayer;

namespace Manager.AppUtility
{
    /// <summary>
    /// Every member is static, so one set of settings exists per process and every caller reads and
    /// writes the same values.
    /// </summary>
    [Serializable]
    public class ApplicationSettings
    {
        public const string SerializationFileName = "UserAccesories.xml";

        /// <summary>
        /// The same constant is used both when writing and when reading, so the Location element
        /// name stays in step between Serialize and TryDeserialize.
        /// </summary>
        private static readonly string LocationElementName = "Location";

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Computed once when the type is initialized, from Constants.ApplicationDataFolder.
        /// Because it is a public mutable field, reassigning it redirects both saving and loading.
        /// </summary>
        public static string SerializationFilePath =
            Path.Combine(Constants.ApplicationDataFolder, SerializationFileName);

        private static ScopeWorkDictionary _scopeWorkDictionary;
        /// <summary>
        /// Created on first access. ClearCollections empties this instance rather than replacing
        /// it, so references obtained earlier stay valid.
        /// </summary>
        public static ScopeWorkDictionary ScopeWorkDictionary =>
            _scopeWorkDictionary ??= new ScopeWorkDictionary();

        public static int? DefaultScope
        {
            get => _defaultScope;
            set => _defaultScope = value;
        }

        /// <summary>
        /// Stores the parent id of the given child region as the default scope, updates or adds the
        /// parent-to-child pairing, makes the region current and writes the file. For a child with
        /// Id 7 under parent 3, DefaultScope becomes 3 and the entry for 3 ends up with ChildRegion
        /// 7. The (object) cast makes the null check a plain reference test, so any == operator
        /// defined on DataBaseRegion is bypassed. A null region changes nothing and saves nothing.
        /// </summary>
        public static void SetDefaultScope(DataBaseRegion childRegion)
        {
            if ((object)childRegion != null)
            {
                _defaultScope = childRegion.Parrent.Id;

                // Only the first entry for the scope is updated if more than one exists.
                var currentScopeWork = ScopeWorkDictionary
                    .FirstOrDefault(d => d.Region == _defaultScope);

                if (currentScopeWork != null)
                    currentScopeWork.ChildRegion = childRegion.Id;
                else
                    ScopeWorkDictionary.Add(new ScopeWork(childRegion.Parrent.Id, childRegion.Id));

                Constants.SetCurrentRegion(childRegion);

                Serialize();
            }
        }

        /// <summary>
        /// Switches DefaultScope only to a scope that already has a ScopeWork entry; any other id
        /// is ignored. Unlike the region overload, it neither sets the current region nor saves.
        /// </summary>
        public static void SetDefaultScope(int scopeId)
        {
            if (ScopeWorkDictionary.FirstOrDefault(d => d.Region == scopeId) != null)
            {
                _defaultScope = scopeId;
            }
        }

        public static string LastUsedComPort
        {
            get => _lastUsedComPort;
            set => _lastUsedComPort = value;
        }

        public static ObservableCollection<string> RecentlyUsedFiles
        {
            get => _recentlyUsedFiles;
            set => _recentlyUsedFiles = value;
        }

        public static int LastUsedBaudRate
        {
            get => _lastUsedBaudRate;
            set => _lastUsedBaudRate = value;
        }

        /// <summary>
        /// Built on first read and never replaced, since there is no setter; ClearCollections only
        /// empties it.
        /// </summary>
        public static LastUsedCollection LastUsedObjectParameters
        {
            get
            {
                if (_lastUsedObjectParameters == null)
                    _lastUsedObjectParameters = new LastUsedCollection();
                return _lastUsedObjectParameters;
            }
        }

        public static LastUsedCollection LastUsedMeasurementParameters
        {
            get
            {
                if (_lastUsedMeasurementParameters == null)
                    _lastUsedMeasurementParameters = new LastUsedCollection();
                return _lastUsedMeasurementParameters;
            }
        }

        public static GlobalParameterCollection GlobalParameterColl
        {
            get
            {
                if (_globalParameterColl == null)
                {
                    _globalParameterColl = new GlobalParameterCollection();
                }

                return _globalParameterColl;
            }
        }

        public static Dictionary<int, string> LastUsedAutotestCollection
        {
            get
            {
                if (_lastUsedAutotestCollection == null)
                {
                    _lastUsedAutotestCollection = new Dictionary<int, string>();
                }

                return _lastUsedAutotestCollection;
            }
        }

        public static Dictionary<int, string> AutotestGroupPicker
        {
            get
            {
                if (_autotestGroups == null)
                {
                    _autotestGroups = new Dictionary<int, string>();
                }

                return _autotestGroups;
            }
        }

        public static string Operator
        {
            get => _operator;
            set => _operator = value;
        }

        public static string Location
        {
            get => _location;
            set => _location = value;
        }

        /// <summary>
        /// Builds a fresh root element each time, so anything in the old file that is not in memory
        /// is lost on save. Scalar values are written first, then the empty containers, then the
        /// contents of each collection, and Operator and Location come last.
        /// </summary>
        public static void Serialize()
        {
            var xElement = new XElement(XName.Get("SerializationGraph"));
            // XElement.SetElementValue with a null value adds no element. So when DefaultScope is
            // null, LastRegion is left out, and TryDeserialize then leaves DefaultScope as it was.
            // The same applies to a null COM port, Operator or Location.
            xElement.SetElementValue(XName.Get("LastRegion"), DefaultScope);
            xElement.SetElementValue(XName.Get("LastComPort"), LastUsedComPort);
            xElement.SetElementValue(XName.Get("LastBaud"), LastUsedBaudRate);
            // These empty containers must exist before the loops below, which look them up with
            // Element and add children to them.
            xElement.SetElementValue(XName.Get("Last_Used_Object_Parameter"), "");
            xElement.SetElementValue(XName.Get("Last_Used_Measurement_Parameter"), "");
            xElement.SetElementValue(XName.Get("Scope_Work"), "");
            xElement.SetElementValue(XName.Get("Last_Opened_Files"), "");
            xElement.SetElementValue(XName.Get("GlobalParameters"), "");
            xElement.SetElementValue(XName.Get("LastUsedAutotests"), "");
            xElement.SetElementValue(XName.Get("AutotestGroupPicker"), "");

            foreach (var param in LastUsedObjectParameters)
            {
                var element = xElement.Element(XName.Get("Last_Used_Object_Parameter"));
                var name = XName.Get("Parameter");
                var content = new object[2];
                content[0] = new XAttribute(XName.Get("GlobalParameterId"), param.Id);
                // The value becomes the element text. An Id of 12 with value "5" gives <Parameter
                // GlobalParameterId="12">5</Parameter>.
                content[1] = param.Value;
                element.Add(new XElement(name, content));
            }

            foreach (var param in LastUsedMeasurementParameters)
            {
                var element = xElement.Element(XName.Get("Last_Used_Measurement_Parameter"));
                var name = XName.Get("Parameter");
                var content = new object[2];
                content[0] = new XAttribute(XName.Get("GlobalParameterId"), param.Id);
                content[1] = param.Value;
                element.Add(new XElement(name, content));
            }

            foreach (var scopeWork in ScopeWorkDictionary)
            {
                var element = xElement.Element(XName.Get("Scope_Work"));
                var name = XName.Get("ScopeWork");
                var content = new object[2];
                // Each pairing becomes attributes only, for example <ScopeWork ScopeId="3"
                // WorkId="7"/>, which TryDeserialize reads back by the same names.
                content[0] = new XAttribute(XName.Get("ScopeId"), scopeWork.Region);
                content[1] = new XAttribute(XName.Get("WorkId"), scopeWork.ChildRegion);
                element.Add(new XElement(name, content));
            }

            foreach (var file in RecentlyUsedFiles)
            {
                xElement
                    .Element(XName.Get("Last_Opened_Files"))
                    .Add(new XElement(XName.Get("File"), file));
            }

            foreach (var pair in LastUsedAutotestCollection)
            {
                var element = xElement.Element(XName.Get("LastUsedAutotests"));
                var name = XName.Get("RegionAutotestPair");
                var content = new object[2];
                // The autotest dictionaries reuse the attribute name GlobalParameterId for the key
                // and put the value in a child Value element. TryDeserialize expects exactly this
                // shape.
                content[0] = new XAttribute(XName.Get("GlobalParameterId"), pair.Key);
                content[1] = new XElement(XName.Get("Value"), pair.Value);
                element.Add(new XElement(name, content));
            }

            foreach (var pair in AutotestGroupPicker)
            {
                var element = xElement.Element(XName.Get("AutotestGroupPicker"));
                var name = XName.Get("RegionAutotestPair");
                var content = new object[2];
                content[0] = new XAttribute(XName.Get("GlobalParameterId"), pair.Key);
                content[1] = new XElement(XName.Get("Value"), pair.Value);
                element.Add(new XElement(name, content));
            }

            foreach (var globalParam in GlobalParameterColl)
            {
                var element = xElement.Element(XName.Get("GlobalParameters"));
                var name = XName.Get("Parameter");
                // A global parameter carries its id attribute, its type as the enum name and its
                // value. On load, the whole Parameter element is handed to the GlobalParameter
                // constructor.
                var content = new object[3];
                content[0] = new XAttribute(XName.Get("GlobalParameterId"), globalParam.Id);
                content[1] = new XElement(XName.Get("GlobalParameterType"),
                    globalParam.Type.ToString());
                content[2] = new XElement(XName.Get("Value"), globalParam.Value);
                element.Add(new XElement(name, content));
            }

            xElement.SetElementValue(XName.Get("Operator"), Operator);
            xElement.SetElementValue(XName.Get(LocationElementName), Location);

            // Overwrites any existing file. An exception here reaches the caller; only
            // TryDeserialize catches it.
            xElement.Save(SerializationFilePath);
        }

        /// <summary>
        /// Loads the settings file into the static state. The whole body runs inside one try, so
        /// the first failure is logged and every later step is skipped. That can leave the
        /// collections cleared and only partly refilled.
        /// </summary>
        public static void TryDeserialize()
        {
            XElement xml = null;
            try
            {
                // Serialize runs before ClearCollections, so a newly created file holds whatever
                // is already in memory, normally the field defaults.
                var fileExists = new FileInfo(SerializationFilePath).Exists;
                if (!fileExists)
                    Serialize();

                // Clearing first keeps repeated loads from duplicating entries. Scalar settings
                // are not reset; they change only when their element is present.
                ClearCollections();
                xml = XElement.Load(SerializationFilePath);

                if (xml.Element(XName.Get("LastRegion")) != null)
                    DefaultScope = xml.Element(XName.Get("LastRegion")).Value.GetIntOrDefault();

                if (xml.Element(XName.Get("Last_Used_Object_Parameter")) != null)
                {
                    var lastUsedCollection = LastUsedObjectParameters;
                    var enumerable = xml.Element(XName.Get("Last_Used_Object_Parameter")).Elements();
                    // Select is lazy and is enumerated by AddRange. A Parameter element without a
                    // GlobalParameterId attribute throws here and ends the load through the outer
                    // catch.
                    var parameters = enumerable.Select(element => new LastUsedParameter(
                        element.Attribute(XName.Get("GlobalParameterId")).Value.GetIntOrDefault(),
                        element.Value));
                    lastUsedCollection.AddRange(parameters);
                }

                if (xml.Element(XName.Get("Last_Used_Measurement_Parameter")) != null)
                {
                    var lastUsedCollection = LastUsedMeasurementParameters;
                    var enumerable = xml.Element(XName.Get("Last_Used_Measurement_Parameter")).Elements();
                    var parameters = enumerable.Select(element => new LastUsedParameter(
                        element.Attribute(XName.Get("GlobalParameterId")).Value.GetIntOrDefault(),
                        element.Value));
                    lastUsedCollection.AddRange(parameters);
                }

                if (xml.Element(XName.Get("Scope_Work")) != null)
                {
                    var scopeWorkDictionary = ScopeWorkDictionary;
                    var enumerable = xml.Element(XName.Get("Scope_Work")).Elements();
                    var dictionaryRange = enumerable.Select(element => new ScopeWork(
                        element.Attribute(XName.Get("ScopeId")).Value.GetIntOrDefault(),
                        element.Attribute(XName.Get("WorkId")).Value.GetIntOrDefault()));
                    scopeWorkDictionary.AddRange(dictionaryRange);
                }

                if (xml.Element(XName.Get("Last_Opened_Files")) != null)
                {
                    var enumerable = xml.Element(XName.Get("Last_Opened_Files")).Elements()
                        .Select(element => element.Value);
                    foreach (var str in enumerable)
                    {
                        // Items are added one at a time, so each one raises its own
                        // CollectionChanged notification on the ObservableCollection.
                        var files = RecentlyUsedFiles;
                        files.Add(str);
                    }
                }

                if (xml.Element(XName.Get("Operator")) != null)
                {
                    Operator = xml.Element(XName.Get("Operator")).Value;
                }

                if (xml.Element(XName.Get(LocationElementName)) != null)
                {
                    Location = xml.Element(XName.Get(LocationElementName)).Value;
                }

                // Must run after LastRegion and Scope_Work are loaded, because
                // GetDefaultChildRegion reads both DefaultScope and ScopeWorkDictionary.
                FillLastUsedRegions();

                if (xml.Element(XName.Get("GlobalParameters")) != null)
                {
                    foreach (var element in xml.Element(XName.Get("GlobalParameters")).Elements())
                    {
                        GlobalParameterColl.Add(new GlobalParameter(element));
                    }
                }

                if (xml.Element(XName.Get("LastUsedAutotests")) != null)
                {
                    foreach (var element in xml
                        .Element(XName.Get("LastUsedAutotests"))
                        .Elements())
                    {
                        var dictionary = LastUsedAutotestCollection;
                        var globalParameterId = element.Attribute(XName.Get("GlobalParameterId"))
                            .Value.GetIntOrDefault();
                        var str = element.Element(XName.Get("Value")).Value;
                        // Dictionary.Add throws on a duplicate key, so a repeated id in the file
                        // ends the load at this point.
                        dictionary.Add(globalParameterId, str);
                    }
                }

                if (xml.Element(XName.Get("AutotestGroupPicker")) != null)
                {
                    foreach (var element in xml
                        .Element(XName.Get("AutotestGroupPicker"))
                        .Elements())
                    {
                        var dictionary = AutotestGroupPicker;
                        var globalParameterId = element.Attribute(XName.Get("GlobalParameterId"))
                            .Value.GetIntOrDefault();
                        var value = element.Element(XName.Get("Value")).Value;
                        dictionary.Add(globalParameterId, value);
                    }
                }

                // The file's global parameters are now loaded. Each database parameter that is
                // global and visible in settings gets a StructureParameter entry unless one with
                // the same id and type was loaded, and entries from the file keep their saved
                // values. Matching uses id plus type: if the file holds only (4,
                // MeasurementParameter), database parameter 4 still gets a new (4,
                // StructureParameter) entry. Added entries reach the file only at the next
                // Serialize.
                GlobalParameter globalParameter = null;

                var dataBaseParameters = IntLayer.DbParameters
                    .Where(parameter => parameter.IsGlobal && parameter.PcVisibleInSettings);
                foreach (var dataBaseParameter in dataBaseParameters)
                {
                    var existing = GlobalParameterColl.FirstOrDefault(parameter =>
                        parameter.Id == dataBaseParameter.Id
                        && parameter.Type == GlobalParameterType.StructureParameter);
                    if (existing == null)
                    {
                        globalParameter = new GlobalParameter(GlobalParameterType.StructureParameter,
                            dataBaseParameter.Id);
                        globalParameter.InRegions = dataBaseParameter.InRegions;
                        GlobalParameterColl.Add(globalParameter);
                    }
                }

                // Same rule for measurement parameters, matched against MeasurementParameter
                // entries.
                var measurementParameters = IntLayer.MeasurementParameters
                    .Where(parameter => parameter.IsGlobal && parameter.PcVisibleInSettings);
                if (measurementParameters.Count() != 0)
                {
                    foreach (var measurementParameter in measurementParameters)
                    {
                        var existing = GlobalParameterColl.FirstOrDefault(parameter =>
                            parameter.Id == measurementParameter.Id
                            && parameter.Type == GlobalParameterType.MeasurementParameter);
                        if (existing == null)
                        {
                            globalParameter = new GlobalParameter(GlobalParameterType.MeasurementParameter,
                                measurementParameter.Id);
                            globalParameter.InRegions = measurementParameter.InRegions;
                            GlobalParameterColl.Add(globalParameter);
                        }
                    }
                }

                // Same rule for profile parameters, matched against ProfilGlobalParameter entries.
                var profileParameters = IntLayer.ProfileParameters
                    .Where(parameter => parameter.IsGlobal && parameter.PcVisibleInSettings);
                if (profileParameters.Count() != 0)
                {
                    foreach (var profileParameter in profileParameters)
                    {
                        var existing = GlobalParameterColl.FirstOrDefault(parameter =>
                            parameter.Id == profileParameter.Id
                            && parameter.Type == GlobalParameterType.ProfilGlobalParameter);
                        if (existing == null)
                        {
                            globalParameter = new GlobalParameter(GlobalParameterType.ProfilGlobalParameter,
                                profileParameter.Id);
                            globalParameter.InRegions = profileParameter.InRegions;
                            GlobalParameterColl.Add(globalParameter);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the method name and swallowed, so callers get no sign
                // that loading stopped early.
                Logger.Error(nameof (TryDeserialize), ex);
            }
        }

        /// <summary>
        /// Passes the resolved default child region to LastUsedCollection.SetDependentRegion. It
        /// does nothing when no region can be resolved.
        /// </summary>
        private static void FillLastUsedRegions()
        {
            var defaultChildRegion = GetDefaultChildRegion();
            if ((object)defaultChildRegion != null)
            {
                LastUsedCollection.SetDependentRegion(defaultChildRegion);
            }
        }

        /// <summary>
        /// Goes through the lazy getters, so a collection still null is created empty before being
        /// cleared.
        /// </summary>
        private static void ClearCollections()
        {
            LastUsedObjectParameters.Clear();
            LastUsedMeasurementParameters.Clear();
            ScopeWorkDictionary.Clear();
            RecentlyUsedFiles.Clear();
            GlobalParameterColl.Clear();
            LastUsedAutotestCollection.Clear();
            AutotestGroupPicker.Clear();
        }

        /// <summary>
        /// When DealerSpecificExtraPrivileges reports a single region, that region is returned
        /// whatever DefaultScope holds. Otherwise the first ScopeWork whose Region equals
        /// DefaultScope is resolved through IntLayer.DbRegions: the parent region first, then its
        /// child. With DefaultScope 3 and an entry (3, 7), this returns child 7 of region 3. Any
        /// exception on the way, including First finding no match, gives null.
        /// </summary>
        public static DataBaseRegion GetDefaultChildRegion()
        {
            if (DealerSpecificExtraPrivileges.isOnlyOneRegionSet)
            {
                return DealerSpecificExtraPrivileges.GetOnlyOneRegion();
            }

            try
            {
                var scopeWork = ScopeWorkDictionary.First(d => d.Region == DefaultScope);
                return global::InterLayer.InterLayer.IntLayer.DbRegions
                    .GetById(scopeWork.Region)
                    .ChildRegions
                    .GetById(scopeWork.ChildRegion);
            }
            catch
            {
                return null;
            }
        }

        #region static fields
        private static int? _defaultScope = null;
        private static string _lastUsedComPort = "";
        /// <summary>
        /// Starts non-null, unlike the lazily built collections below, since RecentlyUsedFiles has
        /// no lazy getter.
        /// </summary>
        private static ObservableCollection<string> _recentlyUsedFiles = new ObservableCollection<string>();
        /// <summary>
        /// Starting baud rate, 9600, kept until a caller assigns another.
        /// </summary>
        private static int _lastUsedBaudRate = 9600;
        /// <summary>
        /// These stay null until their property is first read; the getters create them then.
        /// </summary>
        private static LastUsedCollection _lastUsedObjectParameters = null;
        private static LastUsedCollection _lastUsedMeasurementParameters = null;
        private static GlobalParameterCollection _globalParameterColl = null;
        private static Dictionary<int, string> _lastUsedAutotestCollection = null;
        private static Dictionary<int, string> _autotestGroups = null;

        private static string _operator = "";
        private static string _location = "";

        #endregion
    }
}
