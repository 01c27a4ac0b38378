/*
 * Carries the header of a saved data file: its save time, size, MD5 checksum, last parameter id
 * and version strings. Instances are built from a file on disk, from an XML header element or from
 * a SQLite row, and ToXml writes the element that FromXML reads back. isComptabileVersion compares
 * the stored interlayer version with the running assembly's version.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using SmartHelpers;

namespace InterLayer.Common
{
  [Serializable]
  public class ObjectHeaderData
  {
    public const string XmlMasterNodeName = "HeaderData";

    public string Version { get; private set; }
    public int LastCreatedParameterId { get; internal set; }

    public DateTime LastSavedDateTime { get; private set; }

    public long FileSize { get; private set; }

    public string Md5CheckSum { get; private set; }

    public string InterLayerVersion { get; private set; }

    public ObjectHeaderData()
    {
      // -1 stays the id whenever no source supplies one, as in FromFileInfo, FromSqLite, and
      // FromXML without that element.
      LastCreatedParameterId = -1;
    }

    public static ObjectHeaderData FromFileInfo(FileInfo fileInfo)
    {
      // DateTime.Today gives midnight of the current day, not the current time.
      var retVal = new ObjectHeaderData {LastSavedDateTime = DateTime.Today, FileSize = fileInfo.Length};
      retVal.Md5CheckSum = retVal.HashFile(fileInfo.FullName);
      return retVal;
    }

    public static ObjectHeaderData FromXML(XElement xElement)
    {
      var retVal = new ObjectHeaderData();
      if (xElement.Element("LastSavedDateTime") != null)
      {
        retVal.LastSavedDateTime = DateTime.Parse(xElement.Element("LastSavedDateTime").Value);
      }
      if (xElement.Element("FileSize") != null)
      {
        retVal.FileSize = Convert.ToInt64(xElement.Element("FileSize").Value);
      }
      if (xElement.Element("MD5CheckSum") != null)
      {
        retVal.Md5CheckSum = xElement.Element("MD5CheckSum").Value;
      }
      if (xElement.Element("LastCreatedParameterId") != null)
      {
        retVal.LastCreatedParameterId = Convert.ToInt32(xElement.Element("LastCreatedParameterId").Value);
      }
      if (xElement.Element("Version") != null)
      {
        retVal.Version = xElement.Element("Version").Value;
      }
      if (xElement.Element("InterLayerVersion") != null)
      {
        retVal.InterLayerVersion = xElement.Element("InterLayerVersion").Value;
      }
      // Headers lacking version elements get fixed default versions.
      if (string.IsNullOrEmpty(retVal.Version))
      {
        retVal.Version = "1.0.1.0";
      }
      if (string.IsNullOrEmpty(retVal.InterLayerVersion))
      {
        retVal.InterLayerVersion = "1.0.0.0";
      }
      return retVal;
    }

    public static ObjectHeaderData FromSqLite(DataRow dataRow)
    {
      var retVal = new ObjectHeaderData();
      if (dataRow.Table.Columns.Contains("LastSavedDateTime"))
      {
        // Only the save time is read from the row; every other value keeps its constructor
        // default.
        retVal.LastSavedDateTime = Convert.ToDateTime(dataRow["LastSavedDateTime"].ToString());
      }
      return retVal;
    }

    public XElement ToXml()
    {
      var retVal = new XElement(XmlMasterNodeName);
      // The current time is written, not LastSavedDateTime, in the sortable "s" format that
      // DateTime.Parse in FromXML reads back.
      retVal.Add(new XElement("LastSavedDateTime", DateTime.Now.ToString("s")));
      retVal.Add(new XElement("FileSize", FileSize));
      retVal.Add(new XElement("MD5CheckSum", Md5CheckSum));
      retVal.Add(new XElement("LastCreatedParameterId", LastCreatedParameterId.ToString()));
      retVal.Add(new XElement("Version", Version));
      var assembly = CoreAssembly.Reference;
      // InterLayerVersion is written from the running assembly, not from the stored property.
      retVal.Add(new XElement("InterLayerVersion", assembly.GetName().Version.ToString()));
      return retVal;
    }

    private string HashFile(string filePath)
    {
      // FileShare.Read lets other readers keep the file open while it is hashed.
      using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return Md5Calculations.CalculateHash(fs);
      }
    }

    public bool isComptabileVersion()
    {
      if (string.IsNullOrEmpty(InterLayerVersion))
      {
        return true;
      }
      var isVersion = new Version(InterLayerVersion);
      var assembly = CoreAssembly.Reference;
      if (assembly.GetName().Version.CompareTo(isVersion) >= 0)
      {
        return true;
      }
      return false;
    }
  }
}
