
namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.PadfXml
{
    public class PadfXmlElemts
    {
        #region Constants

        public const string TEXT_EMPTY = "";
        public const string GENERAL_DATA = "Data";
        public const string GENERAL_HEADER = "Header";
        public const string GENERAL_DATABASE = "Database";
        public const string HEADER_VERSION = "Version";
        public const string GENERAL_ID = "Id";
        public const string GENERAL_NAME = "N";
        public const string GENERAL_VALUE = "V";
        public const string GENERAL_GENERIC_VALUE = "GV";
        public const string GENERAL_GENERIC_VALUE_TYPE_ATTRIBUTE = "GVTy";
        public const string GENERAL_GENERIC_VALUE_ATTRIBUTE_ID = "AtId";
        public const string GENERAL_COMMENT = "C";
        public const string GENERAL_STATUS = "S";
        public const string RAW_INSTRUMENT_VALUE = "RawIV";

        // Base structure object
        // Structure object element
        public const string BASE_ELEMENT = "SO";

        // Structure object base object id
        public const string BASE_OBJ_ID = "OID";

        // Parent id
        public const string BASE_PARENT_ID = "PID";

        // Structure object parameter element
        public const string BASE_ELEMENT_PARAMETER = "P";

        // Structure object parameters element
        public const string BASE_ELEMENT_PARAMETERS = "Ps";

        // Structure object attachment element
        public const string BASE_ELEMENT_ATTACHMENT = "A";

        // Structure object attachments element
        public const string BASE_ELEMENT_ATTACHMENTS = "As";

        // Structure object measurement element
        public const string BASE_ELEMENT_MEASUREMENT_MEASUREMENT = "M";

        // Structure object measurements element
        public const string BASE_ELEMENT_MEASUREMENT_MEASUREMENTS = "Ms";

        // Measurement function id
        public const string BASE_ELEMENT_MEASUREMENT_FUNCTION_ID = "MID";

        // Measurement function result element
        public const string BASE_ELEMENT_MEASUREMENT_FUNCTION_RESULT = "R";

        // Measurement function results element
        public const string BASE_ELEMENT_MEASUREMENT_FUNCTION_RESULTS = "Rs";

        // Measurement function parameter element
        public const string BASE_ELEMENT_MEASUREMENT_FUNCTION_PARAMETER = "MP";

        // Measurement function parameters element
        public const string BASE_ELEMENT_MEASUREMENT_FUNCTION_PARAMETERS = "MPs";

        // Instrument Guid used for mesurements (setted in instrument)
        public const string BASE_ELEMENT_INSTRUMENT_GUID = "IGuId";

        // Measurement limit element
        public const string BASE_ELEMENT_MEASUREMENT_LIMIT = "L";

        // Measurement limits element
        public const string BASE_ELEMENT_MEASUREMENT_LIMITS = "Ls";

        // Autotest element
        public const string BASE_ELEMENT_AUTOTEST = "AT";
        
        public const string BASE_ELEMENT_STEP_INDEX="Step";

        // Instrument elements
        // Instrument element
        public const string BASE_ELEMENT_INSTRUMENT = "I";

        // Instrument collection element
        public const string BASE_ELEMENT_INSTRUMENTS = "Is";

        // Instrument serial number element
        public const string BASE_ELEMENT_INSTRUMENT_SERIAL = "ISer";

        // Instrument name element
        public const string BASE_ELEMENT_INSTRUMENT_NAME = "INm";

        // Instrument minimal name an identifier element
        public const string BASE_ELEMENT_INSTRUMENT_MINAME = "IMiNm";

        // Instrument code element
        public const string BASE_ELEMENT_INSTRUMENT_INST_CODE = "ICode";

        // Instrument calibration date element
        public const string BASE_ELEMENT_INSTRUMENT_CAL_DATE = "ICalD";

        // Instrument firmware version
        public const string BASE_ELEMENT_INSTRUMENT_FIRMWARE_VER = "ISwV";

        // Instrument hardware version
        public const string BASE_ELEMENT_INSTRUMENT_HW_VER = "IHwV";

        // Instrument language element
        public const string BASE_ELEMENT_INSTRUMENT_LANG = "ILang";

        // Instrument firmware data element
        public const string BASE_ELEMENT_INSTRUMENT_FIRM_DATA = "IFiD";

        // Instrument user data element
        public const string BASE_ELEMENT_INSTRUMENT_USR_DATA = "IUsD";

        // Instrument document format version element
        public const string BASE_ELEMENT_INSTRUMENT_DOC_VER = "IDocV";
        #endregion
    }
}
