/*
 * Finds the settings file and reads its ContainerInfo section. Depending on the loading target in
 * that section, it then loads either the XML-file settings or the database settings. The
 * constructors only store paths, and nothing is read until Load is called. A load sets only the
 * config object that matches the target, and the paths given to the constructor become the base
 * for relative paths in that section. If the file is missing, the failure is only traced, and the
 * properties keep whatever they held before.
 */
using TraceAndConsoleHelper;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;

namespace InterLayer.AppConfiguration 
{
    public class GeneralApplicationConfig
    {
        public DataContainerInfo DataContainerInfo { get; private set; }
        public DataBaseAppConfig DataBaseAppConfig { get; private set; }
        public XmlAppConfig XmlAppConfig { get; private set; }

        private string _overridenFileName = "InterLayerConfig.xml";
        private string _pathToFiles = null;
        private string _pathToConfig = null;


        public GeneralApplicationConfig(string pathToFiles, string pathToConfig, string fileName = null)
        {
            _pathToFiles = pathToFiles;
            _pathToConfig = pathToConfig;

            // A name that does not end in ".xml" (a case-sensitive check) is ignored, and the
            // default file name is kept.
            if (!string.IsNullOrEmpty(fileName))
            {
                if (fileName.EndsWith(".xml"))
                    _overridenFileName = fileName;
            }
        }

        /// <summary>
        /// With no paths, Load looks for the default file name relative to the current directory,
        /// and paths from the XML are used as written.
        /// </summary>
        public GeneralApplicationConfig()
        {

        }

        public void Load()
        {
            LoadInitSettings();
        }

        private void LoadInitSettings()
        {
            FileInfo initialiSettingFile = null;
            string fileResult = _overridenFileName;

            if (!string.IsNullOrEmpty(_pathToConfig))
            {
                // The separator is appended to the field itself, so a repeated Load does not add
                // it twice; for example, C:\cfg resolves to C:\cfg\InterLayerConfig.xml.
                if (!_pathToConfig.EndsWith("\\"))
                {
                    _pathToConfig += "\\";
                }
                fileResult = _pathToConfig + fileResult;
            }

            initialiSettingFile = new FileInfo(fileResult);


            if (initialiSettingFile.Exists)
            {
                // The stream is closed in the finally block, so the file is released even when
                // parsing throws; the sections are then read from the parsed element in memory.
                FileStream stream = new FileStream(fileResult, FileMode.Open);
                XElement elementInstance;
                try
                {
                    elementInstance = XElement.Load(stream);
                }
                finally
                {
                    stream.Close();
                }
                DataContainerInfo = new DataContainerInfo(elementInstance.Element("ContainerInfo"));

                // Any target other than XmlFiles, including the DataBase fallback for unparsable
                // text, takes the database branch.
                if (DataContainerInfo.LoadingTarget == DataContainerInfo.DataBaseSchemaLoadingFile.XmlFiles)
                {
                    XmlAppConfig = new XmlAppConfig();
                    XmlAppConfig.Load(elementInstance.Element("XmlSettings"), _pathToFiles);
                }
                else
                {
                    DataBaseAppConfig = new DataBaseAppConfig();
                    DataBaseAppConfig.Load(elementInstance.Element("DataBaseSettings"), _pathToFiles);
                }
                stream.Close();

                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Initial Setting file loaded, using: {0}!", initialiSettingFile.FullName);


            }
            else
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Initial Setting file not found! Looking for: {0}", initialiSettingFile.FullName);
            }
        }
    }
}
