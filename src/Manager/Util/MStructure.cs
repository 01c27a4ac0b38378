/*
 * Defines a fixed set of string constants used as XML element and attribute names for the stored
 * database file, reports, instruments, wizard data, autotests and inspection tests. Each constant
 * is one shared instance, created once when the type is first used. Code reads its text through
 * StringValue or ToString when building or querying XML. Because the constructor is private, no
 * other values of the type can exist, so code can pass these instances around as a closed set of
 * tag names instead of loose strings.
 */
using System;

namespace Manager.Util
{
    /// <summary>
    /// Sealed with a private constructor, so the static fields below are the only instances. Equals
    /// is not overridden, so == between two of them compares references, not text.
    /// </summary>
    public sealed class MStructure
    {
        // tags - strings        

        public static readonly MStructure Database = new MStructure("Database");
        /// <summary>
        /// The text Data is also used by AT_DataTag. The two fields are different instances with
        /// equal StringValue, so code that compares text rather than references cannot tell them
        /// apart.
        /// </summary>
        public static readonly MStructure Data = new MStructure("Data");
        /// <summary>
        /// The same Header text is reused by Wizard_Header, WizardHeader and AT_Template_Header, so
        /// an element with this name can be produced through any of the four fields.
        /// </summary>
        public static readonly MStructure Header = new MStructure("Header");
        public static readonly MStructure RegionId = new MStructure("RegionId");
        public static readonly MStructure ChildRegionId = new MStructure("ChildRegionId");
        public static readonly MStructure AssemblyVersion = new MStructure("AssemblyVersion");
        public static readonly MStructure DatabaseVersion = new MStructure("DatabaseVersion");
        public static readonly MStructure LastUsedDatabaseVersion = new MStructure("LastUsedDatabaseVersion");
        public static readonly MStructure FileCreator = new MStructure("FileCreator");
        public static readonly MStructure FileOwner = new MStructure("FileOwner");
        public static readonly MStructure LastSavedDate = new MStructure("LastSavedDate");
        public static readonly MStructure Guid = new MStructure("Guid");

        public static readonly MStructure StructureObject = new MStructure("SO");
        public static readonly MStructure ChildrenId = new MStructure("ChildrenId");
        /// <summary>
        /// Parent id given to the top objects of a downloaded structure; they are hung under the
        /// root of the project they are merged into.
        /// </summary>
        public static readonly MStructure ROOT_DIRECTORY = new MStructure("-1");
        /// <summary>
        /// Separator of folder and file in entry names of the project archive, and the sign
        /// before the counter of an alternative entry name.
        /// </summary>
        public static readonly MStructure Backslash_ = new MStructure("\\");
        public static readonly MStructure DollarSign_ = new MStructure("$");

        // project history
        public static readonly MStructure ReportAuthor = new MStructure("ReportAuthor");
        public static readonly MStructure ReportUpdate = new MStructure("ReportUpdate");
        public static readonly MStructure UpdateEntry = new MStructure("UpdateEntry");
        public static readonly MStructure UpdateId = new MStructure("UpdateId");
        public static readonly MStructure UpdateTime = new MStructure("UpdateTime");
        public static readonly MStructure UpdateAuthor = new MStructure("UpdateAuthor");
        public static readonly MStructure UpdateDetail = new MStructure("UpdateDetail");
        /// <summary>
        /// Id has the same text as AT_UniqueId, Name gives N like AT_Name, and ParentID gives PID
        /// like AT_ParentId.
        /// </summary>
        public static readonly MStructure Id = new MStructure("Id");
        public static readonly MStructure Name = new MStructure("N");                
        public static readonly MStructure ObjectID = new MStructure("OID");
        public static readonly MStructure ParentID = new MStructure("PID");
        public static readonly MStructure BaseID = new MStructure("BID");
        public static readonly MStructure MainWizardStructureObjectId = new MStructure("MWSOId");
        /// <summary>
        /// Collections follow a plural-then-singular pattern: the container text ends in s (Ps, Ms,
        /// Rs, Ls, As) and each child uses the stem (P, M, R, L, A).
        /// </summary>
        public static readonly MStructure Parameters = new MStructure("Ps");
        public static readonly MStructure Parameter = new MStructure("P");
        public static readonly MStructure ParameterId = new MStructure("ParameterId");
        public static readonly MStructure Measurements = new MStructure("Ms");
        public static readonly MStructure Measurement = new MStructure("M");
        public static readonly MStructure MeasurementID = new MStructure("MID");
        public static readonly MStructure MeasurementParameters = new MStructure("MPs");
        public static readonly MStructure MeasurementParameter = new MStructure("MP");
        public static readonly MStructure Results = new MStructure("Rs");
        public static readonly MStructure Result = new MStructure("R");
        public static readonly MStructure Status = new MStructure("S");
        public static readonly MStructure Value = new MStructure("V");
        public static readonly MStructure Limits = new MStructure("Ls");
        public static readonly MStructure Limit = new MStructure("L");
        public static readonly MStructure Attachments = new MStructure("As");
        public static readonly MStructure Attachment = new MStructure("A");

        public static readonly MStructure Comment = new MStructure("C");

        public static readonly MStructure GenericValue = new MStructure("GV");
        public static readonly MStructure GenericValueType = new MStructure("GVTy");

        public static readonly MStructure AttributeID = new MStructure("AtId");

        public static readonly MStructure AffiliationFromFile = new MStructure("AffiliationFromFile");

        // report
        public static readonly MStructure Reports = new MStructure("RPTs");
        public static readonly MStructure Report = new MStructure("RPT");

        public static readonly MStructure Graphs = new MStructure("Gs");
        public static readonly MStructure Graph = new MStructure("G");
        public static readonly MStructure GraphID = new MStructure("GID");

        /// <summary>
        /// Stream is declared before Streams, the reverse of the other pairs, but the texts still
        /// follow the s-suffix rule: ST and STs.
        /// </summary>
        public static readonly MStructure Stream = new MStructure("ST");
        public static readonly MStructure Streams = new MStructure("STs");

        public static readonly MStructure Axis = new MStructure("AX");
        public static readonly MStructure Axiss = new MStructure("AXs");
        /// <summary>
        /// AxisMax and AxisMin use the bare words Max and Min, without the AX prefix the other axis
        /// tags carry.
        /// </summary>
        public static readonly MStructure AxisMax = new MStructure("Max");
        public static readonly MStructure AxisMin = new MStructure("Min");
        public static readonly MStructure AxisType = new MStructure("AXType");

        public static readonly MStructure Points = new MStructure("PTs");
        public static readonly MStructure Point = new MStructure("PT");

        public static readonly MStructure Culture = new MStructure("Culture");

        //Instrument
        public static readonly MStructure Instrument = new MStructure("I");
        public static readonly MStructure InstrumentGuid = new MStructure("IGuId");
        //list of instruments
        public static readonly MStructure Instruments = new MStructure("Is");

        public static readonly MStructure InstrumentCode = new MStructure("ICode");
        public static readonly MStructure InstrumentName = new MStructure("INm");
        public static readonly MStructure InstrumentMIName = new MStructure("IMiNm");
        public static readonly MStructure InstrumentSW = new MStructure("ISwV");
        public static readonly MStructure InstrumentHW = new MStructure("IHwV");
        public static readonly MStructure InstrumentsLanguage = new MStructure("ILang");
        public static readonly MStructure InstrumentsSerial = new MStructure("ISer");
        public static readonly MStructure InstrumentManufacturer = new MStructure("IFiD");
        public static readonly MStructure InstrumentUserName = new MStructure("IUsD");
        public static readonly MStructure InstrumentsDocVersion = new MStructure("IDocV");
        public static readonly MStructure InstrumentsCalDate = new MStructure("ICalD");
        public static readonly MStructure InstrumentProfilCode = new MStructure("IPCode"); //Install.xml

        // Wizard
        //      structure Element
        public static readonly MStructure Wizard_StructureDataSource = new MStructure("StructureDataSource");
        public static readonly MStructure Wizard_ReportCreationDate = new MStructure("CreationDate");
        //      structure formatting
        public static readonly MStructure Wizard_ROOTElement = new MStructure("WizardData");
        public static readonly MStructure Wizard_Header = new MStructure("Header");
        public static readonly MStructure Wizard_ParameterData = new MStructure("StoredParameterData");
        public static readonly MStructure Wizard_ObjectData = new MStructure("WizardObjectData");
        public static readonly MStructure Wizard_StoredDataGroup = new MStructure("WizardStoredData");
        public static readonly MStructure Wizard_StoredData = new MStructure("StoredData");

        // Wizard - structure file
        public static readonly MStructure Wizard_CertificateName = new MStructure("CertificateName");
        public static readonly MStructure Wizard_CertificateId = new MStructure("CertificateId");
        public static readonly MStructure WizardHeader = new MStructure("Header");
        public static readonly MStructure Wizard_CertificateCreatorId = new MStructure("CertificateCreatorId");
        public static readonly MStructure Wizard_GuiSettings = new MStructure("GuiSettings");
        public static readonly MStructure Wizard_GlobalParameters = new MStructure("GlobalParameters");
        public static readonly MStructure Wizard_GuiSetting = new MStructure("GuiSetting");
        public static readonly MStructure Wizard_TreeStructure = new MStructure("TreeStructure");
        public static readonly MStructure Wizard_ResultTable = new MStructure("ResultTable");
        public static readonly MStructure RowData = new MStructure("RowData");
        /// <summary>
        /// Names of the wizard properties whose change is announced.
        /// </summary>
        public static readonly MStructure Wizard_WizardStructureObjectList = new MStructure("WizardStructureObjectList");
        public static readonly MStructure ObjectData = new MStructure("WizardObjectData");
        public static readonly MStructure CannotPrintThe = new MStructure("Cannot print the document: ");

        // autotest XML
        public static readonly MStructure AT_CommandType = new MStructure("type");

        public static readonly MStructure AT_RootTemplates = new MStructure("AT_templates");
        public static readonly MStructure AT_Template_Header = new MStructure("Header");

        //autotest serial
        public static readonly MStructure AT_DataTag = new MStructure("Data");
        public static readonly MStructure AT_Folder = new MStructure("F");
        public static readonly MStructure AT_ParentId = new MStructure("PID");         
        public static readonly MStructure Autotests = new MStructure("ATs");
        public static readonly MStructure Autotest = new MStructure("AT");
        public static readonly MStructure AT_Name = new MStructure("N");
        
        //autotest treeview
        public static readonly MStructure AT_TreeVIew = new MStructure("TreeView");
        public static readonly MStructure AT_Node = new MStructure("Node");
        public static readonly MStructure AT_Type = new MStructure("Type");        
        public static readonly MStructure AT_Link = new MStructure("Link");
        public static readonly MStructure AT_Properties = new MStructure("Props");        
        public static readonly MStructure AT_Property = new MStructure("Prop");
        public static readonly MStructure ATProp_Lock = new MStructure("Lock");
        public static readonly MStructure ATProp_Readonly = new MStructure("Readonly");
        public static readonly MStructure ATProp_ShortcutCode = new MStructure("Shortcut");

        // autotest basic data - for autotest and test folder
        public static readonly MStructure AT_Header = new MStructure("AT_Header");
        public static readonly MStructure AT_Footer = new MStructure("AT_Footer");
        public static readonly MStructure AT_Description = new MStructure("Description");
        public static readonly MStructure AT_Image = new MStructure("Image");
        public static readonly MStructure AT_Commands = new MStructure("Commands");
        public static readonly MStructure AT_Command = new MStructure("Command");
        /// <summary>
        /// AT_Index and StepIndex both produce Index, and IT_Type below has the same Type text as
        /// AT_Type.
        /// </summary>
        public static readonly MStructure AT_Index = new MStructure("Index");
        public static readonly MStructure AT_UniqueId = new MStructure("Id");
        public static readonly MStructure AT_CommandParameters = new MStructure("CPs");
        public static readonly MStructure AT_CommandParameter = new MStructure("CP");

        // autotest steps
        public static readonly MStructure AT_step = new MStructure("Step");
        public static readonly MStructure AT_Steps = new MStructure("Steps");
        public static readonly MStructure AT_uBasicCode = new MStructure("Code");
        public static readonly MStructure StepIndex = new MStructure("Index");
        public static readonly MStructure StepCount = new MStructure("Count");

        // inspection test info
        public static readonly MStructure InspectionTest = new MStructure("IT");
        public static readonly MStructure IT_Type = new MStructure("Type");
        public static readonly MStructure IT_ObjectID = new MStructure("IID");
        public static readonly MStructure IT_DateTime = new MStructure("DT");
        public static readonly MStructure IT_BaseTests = new MStructure("IBs");
        public static readonly MStructure IT_BaseTest = new MStructure("IB");
        public static readonly MStructure IT_CustomBaseTest = new MStructure("IBC");

        // backward compatibility structure object for instrument user data
        //      - some instruments can change user data (only one for now)
        public static readonly MStructure UserGuid = new MStructure("UGuid");
        public static readonly MStructure UserData = new MStructure("UData");
        public static readonly MStructure UserDataCol = new MStructure("UDatas");

        /// <summary>
        /// The tag text given at construction. The setter is private, so the text cannot change
        /// after the static field is initialised.
        /// </summary>
        public string StringValue { get; private set; }

        /// <summary>
        /// Only reached from the static field initialisers above, which run once when the type is
        /// first used.
        /// </summary>
        private MStructure(string value)
        {
            this.StringValue = value;
        }

        /// <summary>
        /// Returns the raw tag text, so an instance can be used directly in concatenation or
        /// formatting, e.g. "/" + Measurement yields "/M".
        /// </summary>
        public override string ToString()
        {
            return StringValue;
        }

        /// <summary>
        /// A tag converts to its text wherever a name or string is expected.
        /// </summary>
        public static implicit operator string(MStructure tag) { return tag == null ? null : tag.StringValue; }
        public static implicit operator System.Xml.Linq.XName(MStructure tag) { return tag == null ? null : (System.Xml.Linq.XName)tag.StringValue; }
    }
}
