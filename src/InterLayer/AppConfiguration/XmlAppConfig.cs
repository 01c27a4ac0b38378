/*
 * Holds the paths of the program's XML data files, grouped into nested classes by area, plus a few
 * top-level strings. Load fills it from an XElement by reflection, matching each property to a
 * child element of the same name, and can prefix the nested paths with a base folder. Save writes
 * the whole object back with XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.Xml.Linq;
using System.IO;

namespace InterLayer.AppConfiguration
{
    public class XmlAppConfig
    {
        /// <summary>
        /// Top-level strings are read straight from child elements in Load and never get the
        /// override prefix.
        /// </summary>
        public string BaseStructuresFolder { get; set; }
        public string SvnUserName { get; set; }
        public string SvnPassword { get; set; }
        public DataBaseAppParameters BaseStructures { get; set; }
        public FunctionAppParameters Measurements { get; set; }
        public ApplicationUsersRules AppRules { get; set; }
        public AppCertificates Certificates { get; set; }
        public AppAutoTests AutoTests { get; set; }
        public AppLanguageSupport LanguageSupport { get; set; }
        public AppGeneralSupport GeneralSupport { get; set; }
        public AppFuses Fuses { get; set; }
        public AppInstruments Instruments { get; set; }
        public AppIcons Icons { get; set; }
        public AppSupportStructures SupportStructures { get; set; }
        public AppInspectionTests InspectionTests { get; set; }
        public AppFormulas Formulas { get; set; }

        public class DataBaseAppParameters
        {
            /// <summary>
            /// Each property names the file for one XML data set; Load fills them from the matching
            /// elements under the BaseStructures element.
            /// </summary>
            public string XMLDataBaseParametersFilePath { get; set; }
            public string XMLProfileParametersFilePath { get; set; }
            public string XMLDataBaseParentsFilePath { get; set; }
            public string XMLDataBaseDataTypeFilePath { get; set; }
            public string XMLDataBaseBaseFilePath { get; set; }
            public string XMLDataBaseRegionsFilePath { get; set; }
            public string XMLWizardReportObjectEnhancedDataTypesFilePath { get; set; }
            public string XMLParameterRawDataTypesFilePath { get; set; }
            public string XMLWizardParametersFilePath { get; set; }
        }

        public class FunctionAppParameters
        {
            public string XMLFunctionsParametersFilePath { get; set; }
            public string XMLFunctionsResultsFilePath { get; set; }
            public string XMLBaseFunctionFilePath { get; set; }
            public string XMLBaseFunctionLimitsFilePath { get; set; }
            public string XMLBaseFunctionGraphsFilePath { get; set; }
            public string XMLBaseFunctionGraphStreamsFilePath { get; set; }
        }

        public class AppCertificates
        {
            public string XMLCertificatesFolderPath { get; set; }
            public string XMLBaseCertificatesFilePath { get; set; }
        }

        public class AppAutoTests
        {
            public string XMLAllAutotestFolderPath { get; set; }
            public string XMLFlowCommandsFilePath { get; set; }
            public string XMLStepFilePath { get; set; }
            /// <summary>
            /// Starting from empty strings means Load leaves these empty, not null, when their
            /// elements are absent.
            /// </summary>
            public AppAutoTests()
            {
                XMLAllAutotestFolderPath = string.Empty;
                XMLFlowCommandsFilePath = string.Empty;
                XMLStepFilePath = string.Empty;
            }
        }

        public class ApplicationUsersRules
        {
            public string XMLAppRulesPath { get; set; }
        }

        public class AppFuses
        {
            public string XMLFusesFolderPath { get; set; }
            public string XMLBaseFusesFilePath { get; set; }
        }

        public class AppFormulas
        {
            public string XMLFormulasFolderPath { get; set; }
            public string XMLFormulasFile { get; set; }
        }

        public class AppInstruments
        {
            public string XMLInstrumentsFolderPath { get; set; }
            public string XMLBaseInstrumentsFilePath { get; set; }
            public string XmlInstrumentVariantsFilePath { get; set; }
            public string XMLInstrumentVariantsFolderPath { get; set; }
        }

        public class AppIcons
        {
            public string XmlBaseIconsFolder { get; set; }
        }

        public class AppLanguageSupport
        {
            public string XMLLanguageSupportFile { get; set; }
            public string XMLLanguageSupportFilesFolder { get; set; }
            public string XMLLanguageReservedWordsListFile { get; set; }
        }

        public class AppGeneralSupport
        {
            public string XMLReservedAttributesFile { get; set; }
        }

        public class AppSupportStructures
        {
            public string XMLAreaGroupsFilePath { get; set; }
        }

        public class AppInspectionTests
        {
            public string XMLInspectionTestsBaseFilePath { get; set; }
            public string XMLInspectionsFilePath { get; set; }
        }

        public void Save()
        {
            var xmlSerializer = new XmlSerializer(typeof(XmlAppConfig));
            // A relative name, so the file lands in the process's current working directory and
            // replaces any file already there.
            TextWriter writer = new StreamWriter("InterLayerConfig.xml");
            // XmlSerializer writes the public read-write properties, with each nested group as a
            // child element.
            xmlSerializer.Serialize(writer, this);
            writer.Close();
        }

        public void Load(XElement xElement, string overridedPath)
        {
            // GetProperties returns the public properties, so both the top-level strings and the
            // nested group properties are visited.
            foreach (var property in GetType().GetProperties())
            {
                if (property.PropertyType == typeof(string))
                {
                    // The element must exist: a missing one makes Element return null and reading
                    // Value throws, leaving the object partly loaded.
                    var val = xElement.Element(property.Name).Value;
                    property.SetValue(this, val, null);
                }
                else
                {
                    // Each group is created anew with its parameterless constructor, replacing
                    // whatever instance the property held before.
                    var substructureClass = Activator.CreateInstance(property.PropertyType);
                    property.SetValue(this, substructureClass, null);
                    // Every nested group here has only string properties, so each sub-value can be
                    // set as text.
                    foreach (var subproperty in substructureClass.GetType().GetProperties())
                    {
                        // A sub-property is set only when both its group element and its own
                        // element exist; otherwise it keeps the constructor's default.
                        if (xElement.Element(property.Name) != null && xElement.Element(property.Name).Element(subproperty.Name) != null)
                        {
                            var overridedValue = xElement.Element(property.Name).Element(subproperty.Name).Value;
                            if (!string.IsNullOrEmpty(overridedPath))
                            {
                                // With overridedPath "C:\Data" and value "Base\Params.xml" the
                                // result is "C:\Data\Base\Params.xml"; Path.Combine returns a
                                // rooted value unchanged, and a null or empty override leaves the
                                // value as read.
                                overridedValue = Path.Combine(overridedPath, overridedValue);
                            }
                            subproperty.SetValue(substructureClass, overridedValue, null);
                        }
                    }
                }
            }
        }
    }
}
