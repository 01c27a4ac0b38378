/*
 * Gathers the database's table names as string constants, together with the enumerations whose
 * integer values are stored in those tables. SqLiteTableNames names the tables of the general
 * database. SqLiteTranslationsTableNames names those of the language translation database,
 * matching the two database kinds the connection class can open. The names are passed as the
 * tableName argument of the insert, update, delete, clear and create helpers, which place them
 * into SQL text unchanged. Each constant must therefore match the table's stored name exactly.
 */
namespace SqlLitePhyInterface
{
    /// <summary>
    /// These are const fields, so their text is copied at compile time into every assembly that
    /// uses them. A changed name takes effect in another assembly only after that assembly is
    /// rebuilt.
    /// </summary>
    public class SqLiteTableNames
    {
        #region Table names

        #region data base general information
        public const string dataBaseVersionInfo = "DataDisplayBaseVersionRevisionInfo";
        public const string rawDataTypeTableName = "RawDataType";
        public const string rawDataTypeDefaultValuesTableName = "RawDataTypeDefaultValues";
        public const string rawDataTypePredefinedValuesTableName = "RawDataTypePredefinedValues";
        public const string rawDataTypePredefinedConnectionsTableName = "RawDataTypePredefinedConnections";
        public const string unitPrefixesTableName = "UnitPrefixes";
        public const string unitsTableName = "Units";
        public const string regionsTableName = "DataBaseRegions";
        #endregion

        #region fromFile

        public const string DataFromFileTableName = "DataFromFile";
        public const string AffiliationFromFileTableName = "AffiliationFromFile";
        public const string AffiliationFromFileValuesTableName = "AffiliationFromFileValues";

        #endregion
        #region parameter tables

        public const string parameterFamilyTableName = "ParameterFamily";
        public const string parametersTableName = "Parameters";
        public const string parameterValuesTableName = "ParametersValues";
        public const string parameterValueReferenceTypesTableName = "ParametersValueReferenceTypes";

        #endregion
        #region VLAB

        public const string baseObjectsTableName = "BaseObjects";
        public const string baseObjectParentConnectionTableName = "BaseObjectsParentConnections";
        public const string baseObjectParameterConnectionsTableName = "BaseObjectsParameterConnections";
        public const string baseObjectParameterConnectionTypesTableName = "BaseObjectsParameterConnectionTypes";
        #endregion
        #region fuse tables
        public const string fuseStandardValueTypeTableName = "FuseStandardValueTypes";
        public const string fuseStandardsTableName = "FuseStandards";
        public const string fusesTableName = "Fuses";
        public const string measurementLimitsTableName = "MeasurementLimits";
        public const string measurementLimitsValuesTableName = "MeasurementLimitValues";
        #endregion
        #region measurement tables

        public const string measurementResultTableName = "MeasurementResults";
        public const string measurementResultLimitConnectionTableName = "MeasurementResultsLimitsConnections";
        public const string measurementGeneralTableName = "Measurements";
        public const string measurementMeasurementsParametersConnectionTableName = "MeasurementsParametersConnections";
        public const string measurementMeasurementsResultsConnectionTableName = "MeasurementsResultsConnections";
        public const string measurementMeasurementsStreamAxisName = "MeasurementsSteamAxis";
        public const string measurementMeasurementsStreamsName = "MeasurementsStreams";
        public const string measurementMeasurementsGraphsName = "MeasurementsGraphs";
        public const string measurementMeasurementsGraphsStreamsConnectionName = "MeasurementsGraphsStreamsConnection";

        #endregion
        #region report tables

        public const string certificateTableName = "ReportCertificates";
        public const string certificateParametersTableName = "ReportCertificateParameters";
        public const string certificateParameterValuesTableName = "ReportCertificateParametersValues";
        public const string certificateGeneralGroupTableName = "ReportCertificateNamedGroups";
        public const string certificateGeneralPointers = "ReportCertificatePointers";

        #endregion


        #region general table

        public const string generalReferenceTableName = "GeneralReferenceTypes";
        public const string generalGroupTableName = "GeneralNamedGroups";

        #endregion

        #region Profile tables
        public const string headerDataTableName = "HeaderDatas";
        public const string instrumentsTableName = "Instruments";
        public const string instrumentProfileTableName = "InstrumentProfiles";
        public const string instrumentAndInstrumentProfilesConnectionTableName = "ConnectionsProfilesInstruments";
        public const string instrumentAndProfileKopaDataTableName = "InstrumentAndProfilesKopaData";
        #endregion

        #region area group tables
        public const string areaGroupsTableName = "AreaGroups";

        public const string measurementAreaGroupsConnectionTableName = "MeasurementsAreaGroupsConnections";
        #endregion

        #region Measurement graph table
        public const string measurementGraphConnectionTableName = "MeasurementsGraphConnections";
        #endregion
        #region language and translation table

        public const string languagesTableName = "Languages";
        public const string reservedWordsTableName = "ReservedWords";

        #endregion

        #region inspection tables

        public const string inspectionsTableName = "InspectionTests";
        public const string inspectionsBaseTableName = "InspectionBaseTests";
        #endregion

        #region custom formula tables

        public const string customFormulasTableName = "CustomFormulas";
        public const string customFormulasTableContent = "CustomFormulasContent";
        public const string customFormulasConnections = "CustomFormulasConnections";


        #endregion

        #endregion

    }

    /// <summary>
    /// Every name here carries a Table prefix except generalGroupTableName. That one holds the same
    /// text as SqLiteTableNames.generalGroupTableName, so both classes address a table called
    /// GeneralNamedGroups in whichever database the connection points to.
    /// </summary>
    public class SqLiteTranslationsTableNames
    {
        #region Table names
        #region language
        public const string exportedLanguagesTableName = "TableExportedLanguages";
        public const string generalGroupTableName = "GeneralNamedGroups";
        public const string baseObjectsTableName = "TableBaseObjects";
        public const string parametersTableName = "TableParameters";
        public const string parameterValuesTableName = "TableParametersValues";
        public const string reservedWordsTableName = "TableReservedWords";
        public const string regionsTableName = "TableWorkingRegions";
        public const string areaGroupsTranslationTableName = "TableAreaGroups";
        #endregion
        #endregion
    }
    /// <summary>
    /// Numbering starts at 1, so a stored 0 matches no member: DataBaseParameter is 1,
    /// MeasurementParameter 2 and ProfileParameter 3.
    /// </summary>
    public enum ParameterFamilies
    {
        DataBaseParameter = 1,
        MeasurementParameter,
        ProfileParameter,
    }
    /// <summary>
    /// Only the first member is set explicitly and the rest follow by one: Parameter 1, Comment 2,
    /// Attachment 3, Result 4.
    /// </summary>
    public enum ItemsConnectedToBaseBaseObjects
    {
        Parameter = 1,
        Comment,
        Attachment,
        Result,
    }

    /// <summary>
    /// Shares values 1 and 2 with ParameterFamilies but inserts WizardParameter as 3, so
    /// ProfileParameter is 4 here against 3 there. Casting an integer between the two enums maps by
    /// number, not by name.
    /// </summary>
    public  enum ParameterPointerType
    {
        DataBaseParameter = 1,
        MeasurementParameter,
        WizardParameter,
        ProfileParameter,
    }
    /// <summary>
    /// Agrees with ParameterPointerType for values 1 to 3. Value 4 is AttributePointer here but
    /// ProfileParameter there, and GeneralParameterPointer is 5.
    /// </summary>
    public enum WizardPointerType
    {
        DataBaseParameter = 1,
        MeasurementParameter,
        WizardParameter,
        AttributePointer,
        GeneralParameterPointer,
    }
    /// <summary>
    /// Has no explicit starting value, so numbering begins at 0: ParameterToParameterReference 0,
    /// ParameterToValueParameterReference 1, FuseToValueParameterReference 2. The other enums in
    /// this file start at 1.
    /// </summary>
    public enum ParameterReferenceTypes
    {
        ParameterToParameterReference,
        ParameterToValueParameterReference,
        FuseToValueParameterReference
    }
}
