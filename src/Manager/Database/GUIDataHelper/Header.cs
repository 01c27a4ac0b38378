using System;
using System.Reflection;
using System.Xml.Linq;
using Manager.Database.Interfaces;
using Manager.Util;
using InterLayer.BaseClasses.Regions;
using Ionic.Zip;
using Manager.Database.Exceptions;
using System.Linq;
using NLog;
using ResourceDealer;

namespace Manager.Database.GUIDataHelper
{
    [Serializable]
    public class Header : IHeader
    {
        private DataBaseRegion databaseRegion;

        public Header()
        { }

        public Header(DataBaseRegion dataBaseRegion)
        {
            databaseRegion = dataBaseRegion;
        }

         public Header(XElement xElement)
        {
            try{
                if (ReadValue(xElement, MStructure.AssemblyVersion) != null)
                {
                    this.LastSavedPCAssemblyVersion = new Version(ReadValue(xElement, MStructure.AssemblyVersion));
                }

                this.DatabaseRegion = InterLayer.InterLayer.IntLayer.DbRegions
                    .GetById(Int32.Parse(ReadValue(xElement, MStructure.RegionId)))
                    .ChildRegions
                    .GetById(Int32.Parse(ReadValue(xElement, MStructure.ChildRegionId)));

                if (ReadValue(xElement, MStructure.Guid) != null)
                {
                    this.GUID = ReadValue(xElement, MStructure.Guid);
                }
                this.XHeader = xElement;
            }
            catch
            {
                throw new Exception("Could not construct Header from XML, b/c Header XML deviant from expected one!");
            }

        }

        /// <summary>
        /// Header values are attributes; files written as elements are read too.
        /// </summary>
        private static string ReadValue(XElement xElement, MStructure name)
        {
            return (string)xElement.Attribute(name.GetString()) ?? (string)xElement.Element(name.GetString());
        }

        public DataBaseRegion DatabaseRegion
        {
            get { return databaseRegion; }
            set { databaseRegion = value; }
        }

        /// <summary>
        /// String representing the unique GUID that this header is assigned to
        /// </summary>
        public string GUID
        {
            get;
            set;
        }
        /// <summary>
        /// Version of the application that last saved the file
        /// </summary>
        public Version LastSavedPCAssemblyVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the file (autotest templates).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Program that made the file.
        /// </summary>
        public string FileCreator { get; set; }

        public string DataDisplayVersion
        {
            get
            {
                return "2015_1";
            }
        }

        /// <summary>
        /// This header is a node that defines various properties of a database file
        /// </summary>
        public XElement XHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Method to store database information into an XElement to be used
        /// as description inside the files
        /// </summary>
        public XElement ToXML()
        {
            //check if the xml-element is already created, if it is not existing so far create it
            if (XHeader == null)
            {
                this.XHeader = new XElement(MStructure.Header.GetString());
            }

            //write database description

            this.XHeader.SetAttributeValue(MStructure.RegionId.GetString(), this.DatabaseRegion.Parrent.Id.ToString());

            this.XHeader.SetAttributeValue(MStructure.ChildRegionId.GetString(), this.DatabaseRegion.Id.ToString());

            //ensures that the database guid is set

            if (!String.IsNullOrEmpty(GUID))
            {
                this.XHeader.SetAttributeValue(MStructure.Guid.GetString(), GUID);
            }

            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string vs = v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString() + "." + v.Revision.ToString();

            this.XHeader.SetAttributeValue(MStructure.FileCreator.GetString(), "Atomix3");
            this.XHeader.SetAttributeValue(MStructure.FileOwner.GetString(), AppUtility.Constants.FileOwners[AppSettings.Default.FileOwner]);
            this.XHeader.SetAttributeValue(MStructure.AssemblyVersion.GetString(), vs);
            this.XHeader.SetAttributeValue(MStructure.LastUsedDatabaseVersion.GetString(), this.DataDisplayVersion);
            this.XHeader.SetAttributeValue(MStructure.LastSavedDate.GetString(), DateTime.Now.ToString());

            return this.XHeader;
        }
    }
}
