/*
 * Holds the list of reserved words and moves it between an XML file, a SQLite table and
 * per-language translation files. The base list is loaded from XML or SQLite and written back by
 * SaveList through ToXml. Translations are then laid onto words already in the list, matched by
 * Id, either from a language pack XML file or from a translation database. Translated entries for
 * unknown Ids are dropped, so the base list must be loaded before any translation.
 */
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.LanguageSupport
{
  public class LanguageReservedWords : DataSetsBaseList<LanguageReservedWord, LanguageReservedWords>
  {
    public const string c_root = "ReservedWords";
    public const string c_element = "ReservedWord";

    #region Overrided Methods

    #region XML In - Out


    /// <summary>
    /// Reads header and group data first, then appends each ReservedWord element found under the
    /// ReservedWords root. The list is not cleared beforehand.
    /// </summary>
    public override void LoadFromXml(XElement element)
    {
      LoadHeaderAndGroupDataFromXml(element);

      foreach (var xElement in element.Element(c_root).Elements(c_element))
      {
        Add(LanguageReservedWord.FromXML(xElement));
      }
    }

    public override XElement ToXml()
    {
      var xRoot = CreateBaseXmlNode(ObjectHeaderDataValues, "ReservedWordsObjects");
      var xWords = new XElement(c_root);
      // Writes the words sorted by Id, with only their Id and Name attributes.
      foreach (var word in this.OrderBy(x => x.Id))
        xWords.Add(new XElement(c_element, new XAttribute("Id", word.Id), new XAttribute("Name", word.Name)));
      xRoot.Add(xWords);
      // The hash is taken over the finished root, so this must run after every child has been
      // added.
      UpdateMd5ChechSumInXmlHeader(xRoot, Md5Calculations.CalculateHash(xRoot));
      return xRoot;
    }

    /// <summary>
    /// Writes the file only when IsSavable reports no errors, and returns the errors either way.
    /// </summary>
    public override SavableErrors SaveList()
    {
      var result = IsSavable();
      if (result.Count == 0)
        ToXml().Save(AppConfigInstance.XmlAppConfig.LanguageSupport.XMLLanguageReservedWordsListFile);
      return result;
    }

    public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
    {
      // A placeholder word with Id -1 tags the root node. Children follow list order, not the Id
      // order that ToXml uses.
      var rootElement = new LanguageReservedWord(-1, c_root);
      var treeViewRoot = new CTreeNode(rootElement.Name) { Tag = rootElement };
      foreach (var word in this)
        treeViewRoot.Nodes.Add(word.ToTreeViewNodes(null, null, baseFont: baseFont));
      return treeViewRoot;
    }

    #endregion

    /// <summary>
    /// Writes BaseStructuresFolder/LanguageSupport/&lt;pack
    /// folder&gt;/&lt;code&gt;_ReservedWords.xml, creating the folder first; code "en-US" gives
    /// en_US_ReservedWords.xml.
    /// </summary>
    public override bool SaveTranslatedLanguage(Language language)
    {
      string languageFolder = System.IO.Path.Combine(InterLayer.AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);

      System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(languageFolder);
      if (!directoryInfo.Exists)
      {
        directoryInfo.Create();
      }

      var doc = new XElement("ReservedWordsTranslatedObjects");
      doc.Add(new XElement("DataDisplayVersion", ObjectHeaderDataValues.Version));
      doc.Add(new XElement("TranslateVersion", "1"));

      var groupNode = TranslateGroups(language);
      // The group node is added only when it has children.
      if (groupNode.Elements().Any())
      {
        doc.Add(groupNode);
      }
      
      var objsNodes = new XElement("ReservedWordsTranslated");
      foreach (LanguageReservedWord lang in this)
      {
        // A word is left out when this call returns null for it.
        var ret = lang.TranslateReservedWordsElements(language, "ReservedWordTranslated");
        if (ret != null)
          objsNodes.Add(ret);
      }

      // With nothing translated, returns true without writing a file, though the folder may
      // already have been created above.
      if (!objsNodes.Elements().Any() && !groupNode.Elements().Any())
      {
        return true;
      }
      
      doc.Add(objsNodes);

      try
      {
        string xmlFileNameToSave = System.IO.Path.Combine(languageFolder, $"{language.LanguageCodeForFiles}_ReservedWords.xml");
        doc.Save(xmlFileNameToSave);
      }
      catch (Exception)
      {
        // A failed save is reported as false instead of being thrown.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns false when the language folder or its file is missing, and otherwise returns true
    /// after applying what it read.
    /// </summary>
    public override bool LoadTranslatedLanguage(Language language)
    {
      string languageFolder = System.IO.Path.Combine(InterLayer.AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);

      var directoryInfo = new System.IO.DirectoryInfo(languageFolder);
      if (!directoryInfo.Exists)
      {
        return false;
      }

      var fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(languageFolder, $"{language.LanguageCodeForFiles}_ReservedWords.xml"));
      if (!fileInfo.Exists)
      {
        return false;
      }

      var xDoc = LoadGenericXml(fileInfo);
      if (!xDoc.Element("GenericGroups").IsObjNullOrEmpty())
      {
        LoadTranlatedGroups(language, xDoc.Element("GenericGroups"));
      }

      // The ReservedWordsTranslated element must be present; SaveTranslatedLanguage always writes
      // it whenever it writes a file. Entries whose Id is not in the list are skipped.
      foreach (var xElement in xDoc.Element("ReservedWordsTranslated").Elements("ReservedWordTranslated"))
      {
        int xid = Convert.ToInt32(xElement.Attribute("Id").Value);
        var objToTranslate = GetById(xid);
        if (objToTranslate != null)
          objToTranslate.LoadReservedWordsTranslatedElement(language, xElement);
      }

      return true;
    }

    public override void LoadFromSqLite(string path)
    {
      // Integrated security is used only when the configured password handling is Integrated.
      bool useIntegratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
      var sqlLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, useIntegratedSecurity);
      DataTable dt = sqlLite.GetDataTable($"SELECT * FROM {c_root}");

      foreach (DataRow row in dt.Rows)
      {
        Add(LanguageReservedWord.FromDataRow(row));
      }
    }

    public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
    {
      bool useIntegratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
      var sqlLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, useIntegratedSecurity, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.LanguageTranslationDataBase);
      // Reads only the rows for this language's Id, and each one sets the caption and description
      // of the matching word. Unknown Ids are skipped, and the method returns true however many
      // rows matched.
      DataTable dt = sqlLite.GetDataTable($"SELECT * FROM {LanguageReservedWords.c_root} WHERE LangId = {language.Id}");

      foreach (DataRow row in dt.Rows)
      {
        int foundId = Convert.ToInt32(row["Id"]);
        LanguageReservedWord foundObj = GetById(foundId);
        if (foundObj != null)
        {
          foundObj.SetTranslatedCaption(language, row["Caption"].ToString());
          foundObj.SetTranslatedDescription(language, row["Description"].ToString());
        }
      }

      return true;
    }
    #endregion
  }

}
