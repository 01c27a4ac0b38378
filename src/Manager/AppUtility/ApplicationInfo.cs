using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace Manager.AppUtility
{
    /// <summary>
    /// This class contains the information for the Application Name, workflow information, and OEM specific Information.
    /// This is read from the file located in the build\AppInfo.Conf file 
    /// </summary>
    public class ApplicationInfo
    {

        public ApplicationInfo()
        {

        }
        /// <summary>
        /// Software Version Number
        /// </summary>
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// Tag for Inspiration , cdprog, auto update ,etc..
        /// </summary>
        public string Tag
        {
            get;
            set;
        }

        /// <summary>
        /// Software OEM Name
        /// </summary>
        public string Company
        {
            get;
            set;
        }

        /// <summary>
        /// Applications Name
        /// </summary>
        public string AppName
        {
            get;
            set;
        }

        public string AppShortName
        {
            get;
            set;
        }

        /// <summary>
        /// Publisher Name, currently it is same as company name
        /// </summary>
        public string Publisher
        {
            get;
            set;
        }

        /// <summary>
        /// URL of the OEM
        /// </summary>
        public string Url
        {
            get;
            set;
        }

        /// <summary>
        /// EXE File Name used Workflows
        /// </summary>
        public string ExeName
        {
            get;
            set;
        }

        /// <summary>
        /// ReleaseRevisionNumber
        /// </summary>
        public int Revision
        {
            get;
            set;
        }

        /// <summary>
        /// VersionEndorsedByOEM, needed for TestinWorkflowinterface
        /// </summary>
        public int OemVersion
        {
            get;
            set;
        }

    }

    public class ApplicationInfoMask
    {
        private static ApplicationInfo appInfo = null;

        /// <summary>
        /// Reads the AppInfo.Conf information.
        /// In case of reading issue, the information stays empty.
        /// </summary>
        private static void LoadConfig()
        {
            XElement doc = null;
            try
            {
                doc = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppInfo.conf")).Root;
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Unexpected reading issue, AppInfo.conf");
            }
            try
            {
                appInfo = new ApplicationInfo();
                appInfo.Version = doc.Element("Version").Value;
                appInfo.Tag = doc.Element("Tag").Value;
                appInfo.Company = doc.Element("Company").Value;
                appInfo.AppName = doc.Element("AppName").Value;
                appInfo.AppShortName = doc.Element("AppShortName").Value;
                appInfo.Publisher = doc.Element("Publisher").Value;
                appInfo.Url = doc.Element("Url").Value;
                appInfo.ExeName = doc.Element("ExeName").Value;
                appInfo.Revision = int.Parse(doc.Element("Revision").Value);
                appInfo.OemVersion = int.Parse(doc.Element("OemEndorsedVersion").Value);
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("Unexpected reading issue, AppInfo.conf");
            }
        }

        /// <summary>
        /// OEM Name Getter, this is used separately so job examiner and inspiration will not hardcode.
        /// </summary>
	    public static string GetOEMName()
        {
            return (string.Concat(ApplicationInfoMask.AppInfo.Company, appInfo.Tag));
        }

        /// <summary>
        /// Public Appliction Static Info, this is called in inspiration, and services.
        /// </summary>
        public static ApplicationInfo AppInfo
        {
            get
            {
                if (appInfo == null)
                {
                    LoadConfig();
                }
                return appInfo;
            }
        }
    }
}
