using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using InterLayer.AppConfiguration;
using InterLayer.AreaGroups;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Formulas;
using InterLayer.BaseClasses.Regions;
using InterLayer.Certificates;
using InterLayer.Common;
using InterLayer.Common.UnitsAndPrefixes;
using InterLayer.DataSets.Result;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.DBParameters.DataSets.ProfileParameters;
using InterLayer.Fuses;
using InterLayer.Instruments;
using InterLayer.LanguageSupport;
using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Inspections;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Support.ReservedAttributes;
using InterLayer.Wizard;
using InterLayer.Wizard.WizardParameters;
using SharpSvn;
using System;
using System.Net;
using System.Threading;
using SqlLitePhyInterface;
using TraceAndConsoleHelper;

namespace InterLayer
{
    /// <summary>
    /// Interlayer class used for loadiong and accesing the data structures
    /// </summary>
    public class InterLayer
    {
        /// <summary>
        /// InterLayer static instance
        /// </summary>
        private static InterLayer _intInstance = null;
        /// <summary>
        /// Configuration cache filled by the AppConfigInstance getter and null until then; being
        /// internal static, code elsewhere in the assembly can read it directly and share it across
        /// every InterLayer instance.
        /// </summary>
        internal static GeneralApplicationConfig _genAppConfig = null;

        /// <summary>
        /// Signature of the event LoadList raises before it reads a list; listName is the type name
        /// without its namespace, and loadGuid is a fresh GUID that matches this start with its
        /// finish event.
        /// </summary>
        public delegate void StartedLoadingList(string listName, string loadGuid);
        /// <summary>
        /// Raised by LoadList only, so lists loaded by their own LoadList call (ResAttributes,
        /// WizardReportObjectEnhancedDataType, wizard parameters, fuses) do not raise it.
        /// </summary>
        public event StartedLoadingList LoadingListStarted;

        /// <summary>
        /// Signature of the event raised after a list has loaded; timeNeeded is the stopwatch time
        /// of the load alone, not counting the handlers of the start event.
        /// </summary>
        public delegate void FinishedLoadingList(string listName, string loadGuid, TimeSpan timeNeeded);
        /// <summary>
        /// If the load throws, LoadList never reaches this event, so a start event with that GUID
        /// gets no matching finish.
        /// </summary>
        public event FinishedLoadingList LoadingListFinished;

        /// <summary>
        /// Asks reflection for the version of the assembly holding this code on every read; nothing
        /// is cached.
        /// </summary>
        public String AssemblyVersionString { get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); } }

        /// <summary>
        /// Each instance adds its own AssemblyResolve handler to the AppDomain, and nothing here
        /// removes it; the IntLayer singleton normally creates one instance, but every direct
        /// construction adds another.
        /// </summary>
        public InterLayer()
        {
            // Handling of SharpSvn assembly loading
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);


        }
       

        /// <summary>
        /// Reads _svnVersion when the runtime asks for an assembly, not when the handler is added,
        /// so a version set before SharpSvn is first needed decides which folder is used.
        /// </summary>
        private Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return SharpSvnPlatformSpecificResolve(sender, args, _svnVersion);
        }

        /// <summary>
        /// Folder override passed as the first argument to the GeneralApplicationConfig
        /// constructor; static, so it is shared by all instances and read only when the
        /// configuration is first built.
        /// </summary>
        private static string _overridedFilesPath = null;
        /// <summary>
        /// Settings file override, set together with _overridedFilesPath by SetOverridedPath.
        /// </summary>
        private static string _overridedSettingFilePath = null;
        /// <summary>
        /// Configuration file override, set by SetOverridedConfigurationFile and passed as the
        /// third constructor argument.
        /// </summary>
        private static string _overridedConfigFile = null;

        /// <summary>
        /// Database parameters reference
        /// </summary>
        private DataBaseParameters _dbParameters;
        /// <summary>
        /// Database parameters accessor
        /// </summary>
        public DataBaseParameters DbParameters
        {
            // Loads on the first read and returns the cached object afterwards; the null check is
            // the only guard, so setting the property to null makes the next read load again.
            get
            {
                // Every list getter below follows this pattern: decide the path, create the empty
                // list, hand both to LoadList.
                if (_dbParameters == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    // Only XML mode needs a path; in database mode it stays empty and LoadList
                    // reads from PathToTheDataBase.
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        loadingPath = AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseParametersFilePath;
                    }

                    // The field is set before loading, so if LoadList throws, the partly loaded
                    // object stays cached and later reads do not retry.
                    _dbParameters = new DataBaseParameters();
                    LoadList(_dbParameters, loadingPath);
                }
                return _dbParameters;
            }
            // Replaces the cached list; later reads return this object as it is, without calling
            // LoadList.
            set { _dbParameters = value; }
        }

        /// <summary>
        /// Profile parameters reference
        /// </summary>
        private ProfileParameters _profileParameters;
        /// <summary>
        /// Profile parameters accessor
        /// </summary>
        public ProfileParameters ProfileParameters
        {
            // Same lazy load as DbParameters, using the profile parameters file in XML mode.
            get
            {
                if (_profileParameters == null)
                {
                    // Created before the path is worked out; the field is still set before
                    // LoadList, so a failing load leaves it cached.
                    _profileParameters = new ProfileParameters();
                    // do the loading here
                   
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for profile parameters, read from the BaseStructures section
                        // of the XML configuration.
                        loadingPath = AppConfigInstance.XmlAppConfig.BaseStructures.XMLProfileParametersFilePath;
                    }
                    LoadList(_profileParameters, loadingPath);
                }
                return _profileParameters;
            }
            // Assigning null here makes the next read build and load a new list.
            set { _profileParameters = value; }
        }

        /// <summary>
        /// Refernce to database regions
        /// </summary>
        private DataBaseRegions _regions;
        /// <summary>
        /// Accessor to database regions
        /// </summary>
        public DataBaseRegions DbRegions
        {
            // Lazy load of the region list; LoadTranslatedLanguage later adds translations to this
            // same cached object.
            get
            {
                if (_regions == null)
                {

                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for regions, from the BaseStructures section.
                        loadingPath = AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseRegionsFilePath;
                    }
                    _regions = new DataBaseRegions();
                    LoadList(_regions, loadingPath);
                }
                return _regions;
            }
            // A replacement list is returned as given; it is not reloaded.
            set { _regions = value; }
        }

        /// <summary>
        /// Refernce to database base objects
        /// </summary>
        private DataBaseBaseObjects _baseObjects;
        /// <summary>
        /// Accessor to database base objects
        /// </summary>
        public DataBaseBaseObjects DbBaseObjects
        {
            // Lazy load of the base objects; LoadAndLockLanguage reads this property first, so
            // locking a language can trigger this load.
            get
            {
                if (_baseObjects == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for base objects, from the BaseStructures section.
                        loadingPath = AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseBaseFilePath;
                    }
                    _baseObjects = new DataBaseBaseObjects();
                    LoadList(_baseObjects, loadingPath);
                }
                return _baseObjects;
            }
            set { _baseObjects = value; }
        }

        /// <summary>
        /// Reference to Function Parameters
        /// </summary>
        private MeasurementParameters _fParameters;

        /// <summary>
        /// Accessor to Funcion Parameters
        /// </summary>
        public MeasurementParameters MeasurementParameters
        {
            // Lazy load of measurement parameters; the paths for this and the next five
            // measurement lists come from the Measurements section of the XML configuration.
            get
            {
                if (_fParameters == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // The configuration key here is the functions parameters file, which feeds
                        // the MeasurementParameters list.
                        loadingPath = AppConfigInstance.XmlAppConfig.Measurements.XMLFunctionsParametersFilePath;
                    }
                    _fParameters = new MeasurementParameters();
                    LoadList(_fParameters, loadingPath);
                }
                return _fParameters;
            }
            set { _fParameters = value; }
        }

        /// <summary>
        /// Reference to Function Results
        /// </summary>
        private MeasurementResults _functionResults;
        /// <summary>
        /// Accessor to Function Results
        /// </summary>
        public MeasurementResults MeasurementResults
        {
            // Lazy load of measurement results, cached after the first read until the setter
            // replaces it.
            get
            {
                if (_functionResults == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for results, taken from the functions results file key.
                        loadingPath = AppConfigInstance.XmlAppConfig.Measurements.XMLFunctionsResultsFilePath;
                    }
                    _functionResults = new MeasurementResults();
                    LoadList(_functionResults, loadingPath);
                }
                return _functionResults;
            }
            set { _functionResults = value; }
        }

        /// <summary>
        /// Refernce to function limits
        /// </summary>
        private MeasurementResultLimits _functionLimits;
        /// <summary>
        /// Accessor to function imits
        /// </summary>
        public MeasurementResultLimits MeasurementResultLimits
        {
            // Lazy load of result limits; the field is set before LoadList, as in the other
            // getters.
            get
            {
                if (_functionLimits == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for limits, taken from the base function limits key.
                        loadingPath = AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionLimitsFilePath;
                    }
                    _functionLimits = new MeasurementResultLimits();
                    LoadList(_functionLimits, loadingPath);
                }
                return _functionLimits;
            }
            set { _functionLimits = value; }
        }

        /// <summary>
        /// Referece to measurement graphs
        /// </summary>
        private MeasurementGraphs _measurementGraphs;
        /// <summary>
        /// Accessor to measurement graphs
        /// </summary>
        public MeasurementGraphs MeasurementGraphs
        {
            // Lazy load of graph definitions; graph streams have their own list and file below.
            get
            {
                if (_measurementGraphs == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for graphs, from the base function graphs key.
                        loadingPath = AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionGraphsFilePath;
                    }
                    _measurementGraphs = new MeasurementGraphs();
                    LoadList(_measurementGraphs, loadingPath);
                }
                return _measurementGraphs;
            }
            set { _measurementGraphs = value; }
        }

        /// <summary>
        /// References to the measurement graphs streams
        /// </summary>
        private MeasurementGraphStreams _measurementGraphStreams;
        /// <summary>
        /// Accessor to the measruement graphs streams
        /// </summary>
        public MeasurementGraphStreams MeasurementGraphStreams
        {
            // Lazy load of graph streams, separate from the graph list above.
            get
            {
                if (_measurementGraphStreams == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for graph streams, from the base function graph streams key.
                        loadingPath = AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionGraphStreamsFilePath;
                    }
                    _measurementGraphStreams = new MeasurementGraphStreams();
                    LoadList(_measurementGraphStreams, loadingPath);
                }
                return _measurementGraphStreams;
            }
            set { _measurementGraphStreams = value; }
        }

        /// <summary>
        /// Referecnes to core measruements
        /// </summary>
        private Measurements.DataSets.Measurement.Measurements _measurements;
        /// <summary>
        /// Accessor to mesruements
        /// </summary>
        public Measurements.DataSets.Measurement.Measurements Measurements
        {
            // Lazy load of the core measurement list; the type is named in full because the
            // property has the same name as its namespace segment.
            get
            {
                if (_measurements == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for the core measurements, from the base function file key.
                        loadingPath = AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionFilePath;
                    }
                    _measurements = new Measurements.DataSets.Measurement.Measurements();
                    LoadList(_measurements, loadingPath);
                }
                return _measurements;
            }
            set { _measurements = value; }
        }
        
        /// <summary>
        /// Reference to app rules units
        /// </summary>
        private Units _appRulesUnits;
        /// <summary>
        /// Accessor to app rules units
        /// </summary>
        public Units Units {
            // Lazy load of units; in XML mode it reads the same app rules file as UnitPrefixes,
            // each into its own object, so that file may be read twice.
            get
            {
                if (_appRulesUnits == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // Shared app rules path, also used at the UnitPrefixes getter.
                        loadingPath = AppConfigInstance.XmlAppConfig.AppRules.XMLAppRulesPath;
                    }
                    _appRulesUnits = new Units();
                    LoadList(_appRulesUnits, loadingPath);
                }
                return _appRulesUnits;
            }
            set { _appRulesUnits = value; }
        }
       
        /// <summary>
        /// Reference to Unit Prefixes
        /// </summary>
        private UnitPrefixes _appRulesPrefixes;
        /// <summary>
        /// Accessor to Unit Prefixes
        /// </summary>
        public UnitPrefixes UnitPrefixes
        {
            // Lazy load of unit prefixes into a separate object from Units, even though the XML
            // source file is the same.
            get
            {
                if (_appRulesPrefixes == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // Same file as the Units getter; each list type takes its own part of it.
                        loadingPath = AppConfigInstance.XmlAppConfig.AppRules.XMLAppRulesPath;
                    }
                    _appRulesPrefixes = new UnitPrefixes();
                    LoadList(_appRulesPrefixes, loadingPath);
                }
                return _appRulesPrefixes;
            }
            set { _appRulesPrefixes = value; }
        }

        /// <summary>
        /// Reference to certificates
        /// </summary>
        private Certificates.Certificates _certs;
        /// <summary>
        /// Accessor to certificates
        /// </summary>
        public Certificates.Certificates Certificates
        {
            // Lazy load of the certificate list; entries from this list are what WizardParameters
            // takes as its key.
            get
            {
                if (_certs == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for the certificate list itself, not the per-certificate files
                        // read by WizardParameters.
                        loadingPath = AppConfigInstance.XmlAppConfig.Certificates.XMLBaseCertificatesFilePath;
                    }
                    _certs = new Certificates.Certificates();
                    LoadList(_certs, loadingPath);
                }
                return _certs;
            }
            set { _certs = value; }
        }

        /// <summary>
        /// Reference to all certificate wizard parameters loaded
        /// </summary>
        private List<WizardParameters> _wizParameters;

        /// <summary>
        /// Accessor to the wizard parameters of a given certificate
        /// </summary>
        /// <param name="certificate">Certicate whos parameters are weneted</param>
        /// <returns>Instance of the wizard parameters</returns>
        public WizardParameters WizardParameters(Certificate certificate)
        {
            // The cache list is created on the first call, so it is never null from here on.
            if (_wizParameters == null)
            {
                _wizParameters = new List<WizardParameters>();
            }
            // Matches on certificate Id; SingleOrDefault throws if two cached entries share an Id,
            // which the code below avoids by adding only after a miss.
            var wizardParameters = _wizParameters.SingleOrDefault(x => x.Certificate.Id == certificate.Id);
            if (wizardParameters == null)
            {
                // Certificate data sits in a per-certificate XML file in XML mode, or in the main
                // database in database mode.
                if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                    DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                {
                    // do the loading here
                    var fi = new FileInfo(Path.Combine(
                        AppConfigInstance.XmlAppConfig.Certificates.XMLCertificatesFolderPath,
                        certificate.FileName + ".xml"));
                    // A missing file returns null and caches nothing, so the next call for this
                    // certificate checks the disk again.
                    if (!fi.Exists)
                        return null;

                    // Built from the certificate's FileName plus ".xml" in the certificates
                    // folder, e.g. FileName "C12" gives "C12.xml" in that folder.
                    wizardParameters = new WizardParameters(certificate);
                    wizardParameters.LoadList(fi.FullName);
                    // Cached only after loading succeeds, so a failing load leaves nothing cached
                    // for this Id.
                    _wizParameters.Add(wizardParameters);
                }
                else if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.DataBase)
                {
                    // In database mode the object is cached whatever the database holds for this
                    // certificate, so later calls do not query it again.
                    wizardParameters = new WizardParameters(certificate);
                    wizardParameters.LoadFromSqLite(AppConfigInstance.DataBaseAppConfig.PathToTheDataBase);
                    _wizParameters.Add(wizardParameters);
                }
            }
            // Null when the file was missing or when LoadingTarget is neither XmlFiles nor
            // DataBase.
            return wizardParameters;
        }

        /// <summary>
        /// Reference to fuse types
        /// </summary>
        private FuseTypes _fuseTypes;
        /// <summary>
        /// Accesor to fuse types
        /// </summary>
        public FuseTypes FuseTypes
        {
            // Lazy load of fuse types; each entry is a key that the Fuses method uses to load its
            // own list.
            get
            {
                if (_fuseTypes == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for the list of fuse types, separate from the per-type files
                        // read by Fuses.
                        loadingPath = AppConfigInstance.XmlAppConfig.Fuses.XMLBaseFusesFilePath;
                    }
                    _fuseTypes = new FuseTypes();
                    LoadList(_fuseTypes, loadingPath);
                }
                return _fuseTypes;
            }
            set { _fuseTypes = value; }
        }

        /// <summary>
        /// Reference to fuses lists
        /// </summary>
        private  List<Fuses.Fuses> _fuses;

        /// <summary>
        /// Fuse list accessor
        /// </summary>
        /// <param name="fuseType">Fuse type to whom the list belongs</param>
        /// <returns>Instance of the fuse list</returns>
        public Fuses.Fuses Fuses(FuseType fuseType)
        {
            // Same per-key cache as WizardParameters, keyed by fuse type Id instead of certificate
            // Id.
            if (_fuses == null)
            {
                _fuses = new List<Fuses.Fuses>();
            }
            // Throws if two cached lists share a fuse type Id; entries are added only after a
            // miss.
            var fuses = _fuses.SingleOrDefault(x => x.FuseType.Id == fuseType.Id);
            if (fuses == null)
            {
                if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                {
                    // do the loading here
                    var fi = new FileInfo(Path.Combine(
                        AppConfigInstance.XmlAppConfig.Fuses.XMLFusesFolderPath,
                        fuseType.FileName + ".xml"));
                    // No file means null with nothing cached, so each later call checks the disk
                    // again.
                    if (!fi.Exists)
                        return null;

                    // File name is the fuse type's FileName plus ".xml" in the fuses folder, e.g.
                    // "T5" gives "T5.xml".
                    fuses = new Fuses.Fuses(fuseType);
                    fuses.LoadList(fi.FullName);
                    _fuses.Add(fuses);
                }
                else if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.DataBase)
                {
                    fuses = new Fuses.Fuses(fuseType);
                    // Database mode reads this fuse type's entries from the main database and
                    // caches the result without a file check.
                    fuses.LoadFromSqLite(AppConfigInstance.DataBaseAppConfig.PathToTheDataBase);
                    _fuses.Add(fuses);
                }
            }
            // Null when the XML file was missing or when LoadingTarget matches neither mode.
            return fuses;
        }

        /// <summary>
        /// Reference to enhanced wizard report object
        /// </summary>
        private WizardReportObjectEnhancedDataType _wizardReportObjectEnhancedDataType;
        /// <summary>
        /// Accessor to wizard report object enhanced data type
        /// </summary>
        public WizardReportObjectEnhancedDataType WizardReportObjectEnhancedDataType
        {
            // Loaded by its own parameterless LoadList, not through the LoadList helper, so no
            // events or timing; in database mode an empty object is created and cached.
            get
            {
                if (_wizardReportObjectEnhancedDataType == null)
                {
                    _wizardReportObjectEnhancedDataType = new WizardReportObjectEnhancedDataType();
                    // do the loading here
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        _wizardReportObjectEnhancedDataType.LoadList();
                    }
               }
                // Read-only: once cached, this object stays for the life of the instance.
                return _wizardReportObjectEnhancedDataType;
            }
        }

        /// <summary>
        /// Reference to parameter data types
        /// </summary>
        private GlobalParameterDataTypes _globalParameterDataTypes;
        /// <summary>
        /// Accessor to parameter data types
        /// </summary>
        public GlobalParameterDataTypes ParameterDataTypes
        {
            // Lazy load of parameter data types; no setter, so the first loaded list is kept for
            // the life of the instance.
            get
            {
                if (_globalParameterDataTypes == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for raw parameter data types, from the BaseStructures section.
                        loadingPath = AppConfigInstance.XmlAppConfig.BaseStructures.XMLParameterRawDataTypesFilePath;
                    }
                    _globalParameterDataTypes = new GlobalParameterDataTypes();
                    LoadList(_globalParameterDataTypes, loadingPath);
                }
                return _globalParameterDataTypes;
            }
        }

        /// <summary>
        /// Reference to languages
        /// </summary>
        private Languages _languages;    
        /// <summary>
        /// Accessor to languages
        /// </summary>
        public Languages Languages
        {
            // Lazy load of available languages; the Language passed to LoadAndLockLanguage is not
            // checked against this list.
            get
            {
                if (_languages == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML source for languages, from the LanguageSupport section.
                        loadingPath = AppConfigInstance.XmlAppConfig.LanguageSupport.XMLLanguageSupportFile;
                    }
                    _languages = new Languages();
                    LoadList(_languages, loadingPath);
                }
                return _languages;
            }
        }

        /// <summary>
        /// Reference to base inspections
        /// </summary>
        private BaseInspections _baseInspections;
        /// <summary>
        /// Accessor to base inspections
        /// </summary>
        public BaseInspections BaseInspections
        {
            // Lazy load of base inspections, read-only once cached.
            get
            {
                if (_baseInspections == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for base inspections, from the InspectionTests section.
                        loadingPath = AppConfigInstance.XmlAppConfig.InspectionTests.XMLInspectionTestsBaseFilePath;
                    }
                    _baseInspections = new BaseInspections();
                    LoadList(_baseInspections, loadingPath);
                }
                return _baseInspections;
            }
        }

        /// <summary>
        /// Reference to inspections
        /// </summary>
        private Measurements.DataSets.Inspections.Inspections _inspections;
        /// <summary>
        /// Accessor to Inspections
        /// </summary>
        public Measurements.DataSets.Inspections.Inspections Inspections
        {
            // Lazy load of inspections; named in full because the property shares its name with a
            // namespace segment.
            get
            {
                if (_inspections == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for inspections, in the same InspectionTests section as base
                        // inspections.
                        loadingPath = AppConfigInstance.XmlAppConfig.InspectionTests.XMLInspectionsFilePath;
                    }
                    _inspections = new Measurements.DataSets.Inspections.Inspections();
                    LoadList(_inspections, loadingPath);
                }
                return _inspections;
            }
        }

        /// <summary>
        /// Reference to the available instruments
        /// </summary>
        private Instruments.Instruments _instruments;
        /// <summary>
        /// Accessor to the available instruments
        /// </summary>
        public Instruments.Instruments Instruments
        {
            // Lazy load of instruments; variants are kept in a separate list below.
            get
            {
                if (_instruments == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for the instrument list, from the Instruments section.
                        loadingPath = AppConfigInstance.XmlAppConfig.Instruments.XMLBaseInstrumentsFilePath;
                    }
                    _instruments = new Instruments.Instruments();
                    LoadList(_instruments, loadingPath);
                }
                return _instruments;
            }
            set { _instruments = value; }
        }

        /// <summary>
        /// Cached instrument variants, loaded by the getter below and replaceable through its
        /// setter.
        /// </summary>
        private InstrumentVariants _instrumentVariants;

        public InstrumentVariants InstrumentVariants
        {
            // Lazy load of instrument variants, same pattern as the other list getters.
            get
            {
                if (_instrumentVariants == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for variants, from the same Instruments section as the
                        // instrument list.
                        loadingPath = AppConfigInstance.XmlAppConfig.Instruments.XmlInstrumentVariantsFilePath;
                    }
                    _instrumentVariants = new InstrumentVariants();
                    LoadList(_instrumentVariants, loadingPath);
                }
                return _instrumentVariants;
            }
            set { _instrumentVariants = value; }
        }
        /// <summary>
        /// Reference to area groups
        /// </summary>
        private AreaGroups.AreaGroups _areaGroups;
        /// <summary>
        /// Accessor to area groups
        /// </summary>
        public AreaGroups.AreaGroups AreaGroups
        {
            // Lazy load of area groups; this list also receives translations in
            // LoadAndLockLanguage.
            get
            {
                if (_areaGroups == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for area groups, from the SupportStructures section.
                        loadingPath = AppConfigInstance.XmlAppConfig.SupportStructures.XMLAreaGroupsFilePath;
                    }
                    _areaGroups = new AreaGroups.AreaGroups();
                    LoadList(_areaGroups, loadingPath);
                }
                return _areaGroups;
            }
            set { _areaGroups = value; }
        }

        /// <summary>
        /// Reference to rserved attributes
        /// </summary>
        private ReservedAttributes _attributes;
        /// <summary>
        /// Accesor to reserved attributes
        /// </summary>
        public ReservedAttributes ResAttributes
        {
            // Loaded by its own LoadList with no events or timing; in database mode nothing is
            // read and an empty object is cached.
            get
            {
                if (_attributes == null)
                {
                    _attributes = new ReservedAttributes();
                    // do the loading here
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // The reserved attributes file comes from the GeneralSupport section of
                        // the XML configuration.
                        _attributes.LoadList(AppConfigInstance.XmlAppConfig.GeneralSupport.XMLReservedAttributesFile);
                    }
                }
                return _attributes;
            }
        }

        /// <summary>
        /// Reference to the language reservvd words in translation
        /// </summary>
        private LanguageReservedWords _reservedWordsInTranslation;
        /// <summary>
        /// Accessetr to the language reserved words in translation
        /// </summary>
        public LanguageReservedWords ReservedWordsInTranslation
        {
            // Lazy load of words reserved in translation; LoadAndLockLanguage adds the translated
            // side to this list.
            get
            {
                if (_reservedWordsInTranslation == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for reserved words, from the LanguageSupport section.
                        loadingPath = AppConfigInstance.XmlAppConfig.LanguageSupport.XMLLanguageReservedWordsListFile;
                    }
                    _reservedWordsInTranslation = new LanguageReservedWords();
                    LoadList(_reservedWordsInTranslation, loadingPath);
                }
                return _reservedWordsInTranslation;
            }
        }

        /// <summary>
        /// Backing value for LockedLanguage; null until LoadAndLockLanguage is first called.
        /// </summary>
        Language _lockedLanguage { get; set; }

        /// <summary>
        /// Access to the currently locked language on application level
        /// </summary>
        public Language LockedLanguage
        {
            // Returns whatever LoadAndLockLanguage stored last, including a language with a
            // negative Id that loaded nothing.
            get { return _lockedLanguage; }            
        }
        
        /// <summary>
        /// Stores the language first, so LockedLanguage changes even when nothing else is loaded;
        /// the loads act on the shared instance in _intInstance, not on this object.
        /// </summary>
        public void LoadAndLockLanguage(Language language)
        {
            _lockedLanguage = language;

            // A negative Id locks the language but skips all loading.
            if (_lockedLanguage.Id < 0)
            {
                return;
            }

            try
            {
                // Only a translatable language that is not the base language loads anything; the
                // base language needs no translation.
                if (_lockedLanguage.IsTranslatable && !_lockedLanguage.IsBaseLanguage)
                {
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // Each getter below loads its base list first if it has not been read yet,
                        // then the translation for the language is added; the ten lists are
                        // handled in this fixed order.
                        _intInstance.DbBaseObjects.LoadTranslatedLanguage(language);
                        _intInstance.DbParameters.LoadTranslatedLanguage(language);
                        _intInstance.ProfileParameters.LoadTranslatedLanguage(language);
                        _intInstance.Measurements.LoadTranslatedLanguage(language);
                        _intInstance.MeasurementResults.LoadTranslatedLanguage(language);
                        _intInstance.MeasurementParameters.LoadTranslatedLanguage(language);
                        _intInstance.MeasurementResultLimits.LoadTranslatedLanguage(language);
                        _intInstance.ReservedWordsInTranslation.LoadTranslatedLanguage(language);
                        _intInstance.DbRegions.LoadTranslatedLanguage(language);
                        _intInstance.AreaGroups.LoadTranslatedLanguage(language);
                    }
                    else if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.DataBase)
                    {
                        // Database mode reads translations from the translator database path, not
                        // the main database path used for the lists.
                        _intInstance.DbBaseObjects.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.DbParameters.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.ProfileParameters.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.Measurements.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.MeasurementResults.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.MeasurementParameters.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.MeasurementResultLimits.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.ReservedWordsInTranslation.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.DbRegions.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                        _intInstance.AreaGroups.LoadTranslatedLanguageFromDataBase(language, AppConfigInstance.DataBaseAppConfig.PathToTheTranslatorDataBase);
                    }
                }
            }
            catch (Exception e)
            { throw e; }
        }

        /// <summary>
        /// References to formulas
        /// </summary>
        private DataDisplayFormulas _formulas;

        /// <summary>
        /// Accessor to formulas
        /// </summary>
        public DataDisplayFormulas Formulas
        {
            // Lazy load of display formulas, cached until the setter replaces it.
            get
            {
                if (_formulas == null)
                {
                    // do the loading here
                    string loadingPath = "";
                    if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                        DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                    {
                        // XML path for formulas, from the Formulas section.
                        loadingPath = AppConfigInstance.XmlAppConfig.Formulas.XMLFormulasFile;
                    }
                    _formulas = new DataDisplayFormulas();
                    LoadList(_formulas, loadingPath);
                }
                return _formulas;
            }
            set { _formulas = value; }
        }

        /// <summary>
        /// Lock object for the app config instance (static)
        /// </summary>
        static readonly object _appConfigLock = new object();

        /// <summary>
        /// Application configuration accesor
        /// </summary>
        public static GeneralApplicationConfig AppConfigInstance
        {
            // Double-checked lock: the configuration is built and loaded in a local variable
            // before being published, so readers outside the lock never see it before Load has
            // run.
            get
            {
                if (_genAppConfig == null)
                {
                    lock (_appConfigLock)
                    {
                        if (_genAppConfig == null)
                        {
                            // Takes the three static override paths as they are now; changing them
                            // after this point has no effect on the cached configuration.
                            var config = new GeneralApplicationConfig(_overridedFilesPath, _overridedSettingFilePath, _overridedConfigFile);
                            // If Load throws, the field stays null and the next read tries again.
                            config.Load();
                            _genAppConfig = config;
                        }
                    }
                }
                return _genAppConfig;
            }
        }

        /// <summary>
        /// Reference to the interlayer semaphore object
        /// </summary>
        static readonly object _intInstanceLock = new object();

        /// <summary>
        /// Returns InterLayer instance (creates it if it doesn't exist yet)
        /// </summary>
        public static InterLayer IntLayer
        {
            // Created without loading anything; lists and configuration load on their first read.
            get
            {
                // perform thread safe singleton InterLayer creation
                if (_intInstance == null)
                {
                    lock (_intInstanceLock)
                    {
                        if (_intInstance == null)
                        {
                            _intInstance = new InterLayer();
                        }
                    }
                }
                return _intInstance;
            }
        }

        /// <summary>
        /// Instance method writing static fields; call it on IntLayer before anything reads
        /// AppConfigInstance, or the paths are ignored.
        /// </summary>
        public void SetOverridedPath(string files, string fileConfig)
        {
            _overridedFilesPath = files;
            _overridedSettingFilePath = fileConfig;
        }

        /// <summary>
        /// Same timing rule as SetOverridedPath: it only matters before the configuration is first
        /// built.
        /// </summary>
        public void SetOverridedConfigurationFile(string file)
        {
            _overridedConfigFile = file;
        }

        /// <summary>
        /// Static, so it can be called without creating the singleton or its assembly resolver.
        /// </summary>
        public static string GetInterlayerAssemblyVersion()
        {
            return CoreAssembly.Version.ToString();
        }

        /// <summary>
        /// Returns local and online revisions; XML mode asks Subversion, database mode reads a
        /// table, and any other LoadingTarget gives null.
        /// </summary>
        public DataDisplaySvnInfo GetSvnCommitVersion(bool onlyLocal = false)
        {
            var result = new DataDisplaySvnInfo();
            using (var client = new SvnClient())
            {
                // Drops the client's registered authentication before setting the configured user
                // name and password as default credentials.
                client.Authentication.Clear();

                // The null-conditional reads give null user name and password when XmlAppConfig is
                // null.
                var credentials = new NetworkCredential(AppConfigInstance.XmlAppConfig?.SvnUserName, AppConfigInstance.XmlAppConfig?.SvnPassword);
                client.Authentication.DefaultCredentials = credentials;

                if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                {
                    // Asks for the working copy information of the base structures folder; the
                    // handler stores the revision it reports.
                    client.Info(new SvnPathTarget(AppConfigInstance.XmlAppConfig.BaseStructuresFolder), new EventHandler<SvnInfoEventArgs>(
                        (sender, args) =>
                        {
                            result.LocalRepositoryRevision = args.Revision;
                        }));
                    // The online check is skipped when onlyLocal is true, leaving
                    // OnLineRepositoryRevision at its default.
                    if (!onlyLocal)
                    {
                        // Fixed remote repository address; it does not come from the
                        // configuration.
                        var target = new Uri("https://svn.example/svnroot/datadisplay/exec");

                        client.Info(target, new EventHandler<SvnInfoEventArgs>(
                        (sender, args) =>
                        {
                            result.OnLineRepositoryRevision = args.Revision;
                        }));
                    }
                    return result;
                }
                else if (AppConfigInstance.DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.DataBase)
                {
                    // True when the database password handling is Integrated; passed as the third
                    // argument when opening the database.
                    var pass = AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                               DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
                    var resultsDataTable = new SqlLitePhyInterface.SqlLitePhyInterface(AppConfigInstance.DataBaseAppConfig.PathToTheDataBase, false, pass).GetDataTable(string.Format("SELECT * FROM {0}", "DataDisplayBaseVersionRevisionInfo"));

                    // Zero or several rows leave both revisions at their defaults.
                    if (resultsDataTable.Rows.Count == 1)
                    {
                        // Each column is optional; a missing one leaves that revision unset.
                        if (resultsDataTable.Rows[0].Table.Columns.Contains("LocalDbRevision"))
                        {
                            // Convert.ToInt64 throws on a DBNull cell, so a present but empty
                            // column makes the call fail.
                            result.LocalRepositoryRevision = Convert.ToInt64(resultsDataTable.Rows[0]["LocalDbRevision"]);
                        }
                        if (resultsDataTable.Rows[0].Table.Columns.Contains("OnLineDbRevision"))
                        {
                            result.OnLineRepositoryRevision = Convert.ToInt64(resultsDataTable.Rows[0]["OnLineDbRevision"]);
                        }                        
                    }
                    return result;
                }
            }
            // Reached only when LoadingTarget is neither XmlFiles nor DataBase.
            return null;
        }

        /// <summary>
        /// Returns true only when the path was unversioned and Add succeeded; a path already under
        /// version control gives false.
        /// </summary>
        public bool SvnAddToRepository(string pathToAdd)
        {
            var result = false;
            using (var client = new SvnClient())
            {
                // Empty depth limits the status to the path itself, so the first entry describes
                // that path.
                var args = new SvnStatusArgs() {Depth = SvnDepth.Empty};
                Collection<SvnStatusEventArgs> statusCollection;
                client.GetStatus(pathToAdd, args, out statusCollection);
                if (SvnStatus.NotVersioned == statusCollection[0].LocalContentStatus)
                {
                    result = client.Add(pathToAdd);
                }
            }
            return result;
        }

        /// <summary>
        /// Commits the path with a fixed log message and returns the success flag from SharpSvn.
        /// </summary>
        public bool SvnCommitToRepository(string pathToAdd)
        {
            bool result;
            using (var client = new SvnClient())
            {
                result = client.Commit(pathToAdd, new SvnCommitArgs() {LogMessage = "AutoCommiting path for export reference"});
            }
            return result;
        }

        /// <summary>
        /// Handles only names containing "SharpSvn"; the folder comes from process bitness and
        /// version, e.g. a 64-bit process with version 18 loads x64\V18\SharpSvn.dll under the
        /// current directory.
        /// </summary>
        private static Assembly SharpSvnPlatformSpecificResolve(object sender, ResolveEventArgs args, int version)
        {
            if (args.Name.Contains("SharpSvn"))
            {
                if (version == 17)
                {
                    // Based on Environment.CurrentDirectory, so the result depends on the working
                    // directory at resolve time, not on where the program is installed.
                    var path = Environment.Is64BitProcess ? @"x64\V17" : @"x86\V17";
                    var dir = Path.Combine(Environment.CurrentDirectory, path,
                                           "SharpSvn.dll");
                    TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Using {0} SharpSvn platform", path);
                    return Assembly.LoadFrom(dir);
                }
                if (version == 18)
                {
                    var path = Environment.Is64BitProcess ? @"x64\V18" : @"x86\V18";
                    var dir = Path.Combine(Environment.CurrentDirectory, path,
                                           "SharpSvn.dll");
                    TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Using {0} SharpSvn platform", path);
                    return Assembly.LoadFrom(dir);
                }
            }
            // Other names or versions return null, which tells the runtime this handler did not
            // resolve the assembly.
            return null;

        }

        /// <summary>
        /// Shared loader for the list getters: picks the source by LoadingTarget, raises start and
        /// finish events with one GUID, and traces the elapsed time.
        /// </summary>
        private void LoadList<TList>(TList list, string loadingPath)
            where TList:ILoadFromTheList
        {
            var loadGuid = Guid.NewGuid().ToString();
            var listFullName = list.GetType().ToString();
            var listNameTable = listFullName.Split('.');
            // Keeps the part after the last dot, e.g. "InterLayer.Fuses.FuseTypes" becomes
            // "FuseTypes".
            var listName = listNameTable[listNameTable.Length - 1];
            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("LoadStarted: {0}", listName);
            var stopwatch = new Stopwatch();

            if (LoadingListStarted != null)
            {
                LoadingListStarted(listName,loadGuid);
            }
            // Started after the start event so the handlers' time is not counted.
            stopwatch.Start();

            // If LoadingTarget is neither mode, nothing loads, but both events still fire with a
            // near-zero time.
            if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
            {
                list.LoadList(loadingPath);
            }
            else if (AppConfigInstance.DataContainerInfo.LoadingTarget ==
                DataContainerInfo.DataBaseSchemaLoadingFile.DataBase)
            {
                list.LoadFromSqLite(AppConfigInstance.DataBaseAppConfig.PathToTheDataBase);
            }

            // Stopped before the finish event so its handlers are not timed either.
            stopwatch.Stop();
          
            if (LoadingListFinished != null)
            {
                LoadingListFinished(listName, loadGuid, stopwatch.Elapsed);
            }
            // The "g" format gives the short general form of the time span, e.g. "0:00:01.5".
            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Loaded: {0} in Time: {1}", listName,stopwatch.Elapsed.ToString("g"));
        }


        /// <summary>
        /// Chooses the SharpSvn folder when the runtime resolves it; only 17 and 18 are handled,
        /// and internal code must change it before SharpSvn is first loaded.
        /// </summary>
        internal static int _svnVersion = 17;
    }
}
