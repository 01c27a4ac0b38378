/*
 * Finds report plugins by scanning the application's Reports folder for DLLs, loading each one and
 * creating an instance of the first public, non-abstract type that implements IReportPlugin. The
 * ReportPlugins property runs the scan on its first read and keeps the collection. Errors are
 * handled one file at a time: findAvailableReports logs the error and skips that file. A plugin is
 * accepted only if its DLL file version matches this assembly's file version exactly and it
 * provides a CertificateDefinition.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using NLog;
using Reports.Interfaces;

namespace Reports
{
    public class ReportPluginManager
    {
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private ReportPluginCollection reportsPlugins;
        private string reportPluginsFolder;

        public ReportPluginManager(string reportPluginsFolder)
        {
            this.reportPluginsFolder = reportPluginsFolder;
        }

        public ReportPluginManager()
        {
        }

        public ReportPluginCollection ReportPlugins
        {
            get
            {
                // findAvailableReports never returns null, so the scan runs only on the first read
                // and this instance never sees DLLs added later.
                reportsPlugins = reportsPlugins ?? findAvailableReports();
                return reportsPlugins;
            }
        }

        /// <summary>
        /// Find files in relative path search pattern *.dll
        /// Get assembly information
        /// Get instance of IReportPlugin
        /// Return all IReportPlugin as ReportPluginCollection
        /// </summary>
        /// <returns></returns>
        private ReportPluginCollection findAvailableReports()
        {
            ReportPluginCollection reportPluginCollection = new ReportPluginCollection();
            string[] files = getFiles();
            foreach (string filePath in files)
            {
                // Catches everything thrown for one file, such as load or GetTypes failures or a
                // missing CertificateDefinition, so one bad DLL does not stop the others.
                try
                {
                    IReportPlugin plugin = createReportPluginInstance(filePath);
                    if (plugin!=null)
                    {
                        reportPluginCollection.Add(plugin);
                    }
                }
                catch
                {
                    logger.Error("findAvailableReports-->Failed loading report plugin: " + filePath);
                }
            }
            return reportPluginCollection;
        }

        /// <summary>
        /// create instance of report plugin and return
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private IReportPlugin createReportPluginInstance(string fileName)
        {
            if (String.IsNullOrEmpty(fileName)) 
                return null;

            // fetch assembly version information from this assembly
            string reportInterpreterVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            // load assembly
            Assembly pluginAssembly = Assembly.LoadFrom(fileName);
            IReportPlugin plugin = null;
            foreach (Type type in pluginAssembly.GetTypes())
            {
                if (type == null)
                    return null;
                //make sure the type is public and not abstract
                if (!type.IsPublic)
                    continue;
                if (type.IsAbstract)
                    continue;
            
                // check report version
                string version = FileVersionInfo.GetVersionInfo(pluginAssembly.Location).FileVersion;
                if (!checkReportVersion(reportInterpreterVersion,version))
                {
                    logger.Error("Unsupported report version");
                    return null;
                }
                // if the plugin implemented the interface 
                // create an instance
                if (type.GetInterface(typeof(IReportPlugin).Name, true) != null) 
                {
                    // The interface is matched by name, ignoring case, so this cast can still
                    // fail; that failure, or a constructor exception, is logged and the next type
                    // is tried.
                    try
                    {
                        plugin = (IReportPlugin)Activator.CreateInstance(type);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Plugin {0} found, load failed, {1}",type.ToString(),ex.StackTrace);
                        continue;
                    }
                    // Only the first type that is created is kept, so any other plugin types in
                    // the same assembly are ignored.
                    break; // found plugin
                }
            }
            pluginAssembly = null;
            if (plugin == null)
                return null;
            // Thrown to findAvailableReports, which logs it and skips this file.
            if (plugin.CertificateDefinition == null)
                throw new ArgumentNullException("CertifiatDefinition");

            return plugin;
        }

        private bool checkReportVersion(string thisversion, string version)
        {
            // Plain text equality: versions must match character for character, with no ordering
            // or partial match.
            if (string.Compare(thisversion, version) == 0)  // report version must be the same as current version
                return true;

            return false;
        }

        /// <summary>
        /// Collect all files 
        /// </summary>
        /// <returns></returns>
        private string[] getFiles()
        {
            string[] files = new string[] { };
            try
            {
                 // Every DLL in this folder or any subfolder is tried as a plugin; a DLL with no
                 // matching type returns null.
                 files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Reports"), "*.dll", 
                    SearchOption.AllDirectories); // Search in all subfolders
            }
            catch(Exception ex)
            {
                // If the folder is missing or can't be read, the empty array is returned and the
                // plugin collection ends up empty.
                logger.Error("Failed loading plugins. "+ ex.Message);
            }
           
            return files;
        }
    }
}
