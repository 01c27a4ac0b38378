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
                if(((string)xElement.Element(MStructure.FileCreator.GetString())) == "Atomix3")
                {
                    this.LastSavedPCAssemblyVersion = new Version((string)xElement.Element(MStructure.AssemblyVersion.GetString()));
                }

                this.DatabaseRegion = RegionRegistry.Instance.Regions
                    .GetRegionByGuid(new Guid((string)xElement.Element(MStructure.RegionId.GetString())))
                    .ChildRegions
                    .GetRegionByGuid(new Guid((string)xElement.Element(MStructure.ChildRegionId.GetString())));

                if ((xElement.Element(MStructure.Guid.GetString())) != null)
                {
                    this.GUID = ((string)xElement.Element(MStructure.Guid.GetString()));
                }
                this.XHeader = xElement;
            }
            catch
            {
                throw new Exception("Could not construct Header from XML, b/c Header XML deviant from expected one!");
            }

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

            this.XHeader.SetElementValue(MStructure.RegionId.GetString(), this.DatabaseRegion.ParentRegion.GUID.ToString());

            this.XHeader.SetElementValue(MStructure.ChildRegionId.GetString(), this.DatabaseRegion.GUID.ToString());

            //ensures that the database guid is set

            if (!String.IsNullOrEmpty(GUID))
            {
                this.XHeader.SetElementValue(MStructure.Guid.GetString(), GUID);
            }

            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string vs = v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString() + "." + v.Revision.ToString();

            this.XHeader.SetElementValue(MStructure.FileCreator.GetString(), "Atomix3");
            this.XHeader.SetElementValue(MStructure.FileOwner.GetString(), Environment.UserName);
            this.XHeader.SetElementValue(MStructure.AssemblyVersion.GetString(), vs);
            this.XHeader.SetElementValue(MStructure.LastUsedDatabaseVersion.GetString(), this.DataDisplayVersion);
            this.XHeader.SetElementValue(MStructure.LastSavedDate.GetString(), DateTime.Now.ToString());

            return this.XHeader;
        }
    }
}
