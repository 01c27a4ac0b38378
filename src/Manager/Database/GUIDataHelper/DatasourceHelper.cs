using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using System.Windows.Forms;
using Manager.Util;
using Ionic.Zip;
using System.IO;
using InterLayer.BaseClasses.Regions;

namespace Manager.Database.GUIDataHelper
{
    public static partial class DatasourceHelper
    {
        /// <summary>
        /// Creates a new datasource and saves to ZipFileInfo object
        /// </summary>
        /// <param name="zipFI"></param>
        /// <returns></returns>
        public static ZipFileInfo createNewDatasource(ZipFileInfo zipFI)
        {
            ZipFile zipFile = new ZipFile(zipFI.FileInfo.FullName); //open the ZipFile
            zipFile.AlternateEncodingUsage = ZipOption.Always; //always use the alternate encoding
            zipFile.AlternateEncoding = Encoding.UTF8; //set the encoding for the zip file

            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                 new object[] { new XElement(MStructure.Database.XStr(), new object[]{ 
                        DatasourceHelper.createNewHeader(),
                        new XElement(MStructure.Data.XStr(), null)
                    })
                });

            StringWriter XMLContentWriter = new StringWriter();
            XElement element = doc.Root;
            CRCheck checker = new CRCheck();
            String CRC = checker.CRCForString(element.ToString());

            element.SetAttributeValue(MStructure.Id.XStr(), checker.StringForString(CRC));
            doc.Save(XMLContentWriter, SaveOptions.DisableFormatting); //save the content to the string writer

            //add to the zip file
            ZipEntry zipEntry = zipFile.AddEntry(Enum.GetName(typeof(Folder), Folder.FileStructure), XMLContentWriter.ToString(), Encoding.UTF8);
                        zipFI.setZipFile(zipFile);
            zipFI.RefreshVirtualFlag();
            return zipFI;
        }

        public static XDocument createNewXDocument()
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),new object[] {
                new XElement(MStructure.StructureObject.XStr())
            });

            return doc;
        }

        public static XElement createNewHeader()
        {
            XElement XHeader = new XElement(MStructure.Header.XStr());
            int writtenInt = AppUtility.Constants.CurrentChildRegion.Parrent.Id;
            XHeader.SetAttributeValue(MStructure.RegionId.XStr(), writtenInt.ToString());
            writtenInt = AppUtility.Constants.CurrentChildRegion.Id;
            XHeader.SetAttributeValue(MStructure.ChildRegionId.XStr(), writtenInt.ToString()); //add the child region ID

            string assemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            //body
            XHeader.SetAttributeValue(MStructure.FileCreator.XStr(), "RalleLia"); //set the author
            XHeader.SetAttributeValue(MStructure.AssemblyVersion.XStr(), assemblyVersion); //set the program version
            XHeader.SetAttributeValue(MStructure.FileOwner.XStr(), AppUtility.Constants.FileOwners[AppSettings.Default.FileOwner]); //set the owner
            XHeader.SetAttributeValue(MStructure.DatabaseVersion.XStr(), "1.0"); //set the database version

            return XHeader;
        }

        /// <summary>
        /// Creates a new datasource and saves to ZipFileInfo object
        /// </summary>
        /// <param name="zipFI"></param>
        /// <returns></returns>
        public static ZipFileInfo createNewDatasource(ZipFileInfo zipFI, DataBaseRegion instrumentRegion)
        {
            ZipFile zipFile = new ZipFile(zipFI.FileInfo.FullName); //open the ZipFile
            zipFile.AlternateEncodingUsage = ZipOption.Always; //always use the alternate encoding
            zipFile.AlternateEncoding = Encoding.UTF8; //set the encoding for the zip file
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),new object[] {
                new XElement(MStructure.Database.XStr(), new object[]{
                    DatasourceHelper.createNewHeader(instrumentRegion),
                    new XElement(MStructure.Data.XStr(), null)
                })
            });

            StringWriter XMLContentWriter = new StringWriter();
            XElement element = doc.Root;
            CRCheck checker = new CRCheck();
            String CRC = checker.CRCForString(element.ToString());
            element.SetAttributeValue(MStructure.Id.XStr(), checker.StringForString(CRC));
            doc.Save(XMLContentWriter, SaveOptions.DisableFormatting); //save the content to the string writer

            //add to the zip file
            ZipEntry zipEntry = zipFile.AddEntry(Enum.GetName(typeof(Folder), Folder.FileStructure), XMLContentWriter.ToString(), Encoding.UTF8);
                        zipFI.setZipFile(zipFile);
            zipFI.RefreshVirtualFlag();
            return zipFI;
        }

        /// <summary>
        /// Creates a new datasource and saves to ZipFileInfo object
        /// </summary>
        /// <param name="zipFI"></param>
        /// <returns></returns>
        public static ZipFileInfo createNewDatasource(ZipFileInfo zipFI, System.String xmlContent)
        {
            ZipFile zipFile = new ZipFile(zipFI.FileInfo.FullName); //open the ZipFile
            zipFile.AlternateEncodingUsage = ZipOption.Always; //always use the alternate encoding
            zipFile.AlternateEncoding = Encoding.UTF8; //set the encoding for the zip file
            try
            {
                XDocument doc = XDocument.Parse(xmlContent);
                StringWriter XMLContentWriter = new StringWriter();
                XElement element = doc.Root;
                CRCheck checker = new CRCheck();
                String CRC = checker.CRCForString(element.ToString());
                element.SetAttributeValue(MStructure.Id.XStr(), checker.StringForString(CRC));
                doc.Save(XMLContentWriter, SaveOptions.DisableFormatting); //save the content to the string writer

                //add to the zip file
                ZipEntry zipEntry = zipFile.AddEntry(Enum.GetName(typeof(Folder), Folder.FileStructure), XMLContentWriter.ToString(), Encoding.UTF8);
                                zipFI.setZipFile(zipFile);
            }
            catch
            {
                zipFile.Dispose();
            }
            zipFI.RefreshVirtualFlag();
            return zipFI;
        }

        /// <summary>
        /// Creates a new header for the given region
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public static XElement createNewHeader(DataBaseRegion region)
        {
            XElement XHeader = DatasourceHelper.createNewHeader();
            XAttribute regionIdAttribute = XHeader.Attribute(MStructure.RegionId.XStr());
            int writtenInt = region.Parrent.Id;
            regionIdAttribute.Value = writtenInt.ToString();
            XAttribute childRegionIdAttribute = XHeader.Attribute(MStructure.ChildRegionId.XStr());
            writtenInt = region.Id;
            childRegionIdAttribute.Value = writtenInt.ToString();
            return XHeader;
        }

        /// <summary>
        /// Creates a new header taking the region IDs from an existing header
        /// </summary>
        /// <param name="XHeader"></param>
        /// <returns></returns>
        public static object createNewHeader(XElement XHeader)
        {
            XElement newHeader = DatasourceHelper.createNewHeader();
            newHeader.Attribute(MStructure.RegionId.XStr()).SetValue((string)XHeader.Attribute(MStructure.RegionId.XStr()));
            newHeader.Attribute(MStructure.ChildRegionId.XStr()).SetValue((string)XHeader.Attribute(MStructure.ChildRegionId.XStr()) ?? (string)newHeader.Attribute(MStructure.ChildRegionId.XStr()));
            return newHeader;
        }


        /// <summary>
        /// Creates an XElement representing the root of the linkedlist for structure collection
        /// </summary>
        /// <returns></returns>
        public static XElement createROOTXElement()
        {
            return new XElement(MStructure.StructureObject.XStr(),
                new XElement(MStructure.ChildrenId.XStr(), Guid.NewGuid()),
                new XAttribute(XName.Get(MStructure.ObjectID.XStr()), Guid.Empty),
                new XAttribute(XName.Get(MStructure.Name.XStr()), "ROOT"),
                new XAttribute(XName.Get(MStructure.ParentID.XStr()), Guid.Empty)
            );
        }

        /// <summary>
        /// Provides the necessary representation of values to a sring
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ValueToString(this object value)
        {
            if (value != null)
            {
                if (value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    return date.ToString();
                }
                if (value is CaptionNamePair)
                {
                    return (value as CaptionNamePair).Caption;
                }
                return value.ToString();
            }
            else return string.Empty;
        }

        /// <summary>
        /// Finds an alternative file name if the original exists
        /// </summary>
        /// <param name="zipFile"></param>
        /// <param name="originalName"></param>
        /// <returns></returns>
        public static string FindAlternativeName(ZipFile zipFile, string directory, string originalName)
        {
            int counter = 1;
            string alternativeName = "";

            if (zipFile[string.Concat(directory, MStructure.Backslash_, originalName)] == null) //first check if any changes are needed to be made
                return string.Concat(directory, MStructure.Backslash_, originalName); //return the original if no other option is needed

            do //follow this sequence until there is a new file found
            {
                counter++; //increment the counter
                if (zipFile[string.Concat(new string[] { directory, MStructure.Backslash_, originalName, MStructure.DollarSign_, counter.ToString() })] == null)
                    alternativeName = string.Concat(originalName, MStructure.DollarSign_, counter.ToString());
            } while (string.IsNullOrEmpty(alternativeName)); //repeat until there is a alternative name

            return string.Concat(directory, MStructure.Backslash_, alternativeName); //return the alternative name as a new file
        }

        /// <summary>
        /// Finds an alternative file name if the original exists
        /// </summary>
        /// <param name="zipFile"></param>
        /// <param name="originalName"></param>
        /// <returns></returns>
        public static string FindAlternativeName(ZipFile zipFile, string originalName)
        {
            int counter = 1;
            string alternativeName = "";

            if (zipFile[originalName] == null) //first check if any changes are needed to be made
                return originalName; //return the original if no other option is needed

            do //follow this sequence until there is a new file found
            {
                counter++; //increment the counter
                if (zipFile[string.Concat(originalName, MStructure.DollarSign_, counter.ToString())] == null)
                    alternativeName = string.Concat(originalName, MStructure.DollarSign_, counter.ToString());
            } while (string.IsNullOrEmpty(alternativeName)); //repeat until there is a alternative name

            return alternativeName;
        }


        /// <summary>
        /// Creates a new datasource for the tree view
        /// </summary>
        public static ListTreeViewData NewDatasource()
        {
            ListTreeViewData zipInfo = new ListTreeViewData(DatasourceHelper.createNewDatasource(new ZipFileInfo(AppUtility.CommonData.GetTempDatabaseFileInfo(), true)));
            zipInfo.Header = new Header(AppUtility.Constants.CurrentChildRegion);
            return zipInfo;
        }
    }
}
