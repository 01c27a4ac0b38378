/*
 * Holds a list of languages that starts with one built-in base entry, and moves the list between
 * XML, a SQLite table and a tree view. Loading from XML or SQLite appends to whatever the list
 * already holds. XML and tree output skip entries with a negative Id, so the base entry is never
 * written or shown. SaveList writes the XML file only when IsSavable reports no errors.
 */
#region

using System.Data;
using System.Drawing;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using static InterLayer.InterLayer;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using SmartHelpers;
using SqlLitePhyInterface;

#endregion

namespace InterLayer.LanguageSupport
{
    public class Languages : DataSetsBaseList<Language, Languages>
    {
        public const string c_root = "Languages";
        public const string c_element = "Languange";
        public Languages()
        {
            // The base language gets Id -100, a negative Id, so it lives only in memory and each
            // new instance recreates it.
            Language baseLanguage = new Language(-100, "BASE", true, false)
            {
                Caption = "English(BASE)", Description = "Base database language", LanguageCode = "EN-BA", Parrent = null
            };
            Add(baseLanguage);
        }

        #region Input/Output

        public override void LoadFromXml(XElement element)
        {
            LoadHeaderAndGroupDataFromXml(element);
            // Expects a child element named by c_root whose language entries are named by
            // c_element.
            XElement treeNode = element.Element(c_root);
           
            foreach (XElement subGroupXElement in treeNode.Elements(c_element))
            {

                // Entries are appended after the base language; duplicates are not checked here.
                Add(Language.FromXml(subGroupXElement));
            }
        }
        public override XElement ToXml()
        {
            XElement result = CreateBaseXmlNode(ObjectHeaderDataValues, "LanguageSupportObjects");
            XElement dataNode = new XElement(c_root);
            foreach (var setOperation in this)
            {
                // Negative Ids mark entries that are not persisted, such as the base language at
                // -100.
                if (setOperation.Id >= 0)
                {
                    dataNode.Add(setOperation.ToXml(c_element));
                }
            }
            // The data node must be attached before the checksum is computed, or the stored hash
            // would not cover the language entries.
            result.Add(dataNode);
            //update Md5
            UpdateMd5ChechSumInXmlHeader(result, Md5Calculations.CalculateHash(result));
            return result;
        }

        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            //structure base element
            Language rootElement = new Language(-1, c_root);
            CTreeNode result = new CTreeNode(rootElement.Name) { Tag = rootElement };
            foreach (Language column in this)
            {
                if (column.Id >= 0)
                {
                    CTreeNode columnNode = new CTreeNode(string.Format("{0} [{1}]", column.Name, column.LanguageCode));
                    columnNode.Name = column.TreeViewName;
                    // Argument {1} is the name and {0} the Id, so the text reads like "Name [Id =
                    // 3, langCode = XX]".
                    CTreeNode idNode = new CTreeNode(string.Format("{1} [Id = {0}, langCode = {2}]", column.Id,  column.Name, column.LanguageCode));
                    // Embedding the Id keeps child node names distinct for each language.
                    idNode.Name = string.Format("LanguageTag.{0}", column.Id);
                    idNode.Tag = null;
                    columnNode.Nodes.Add(idNode);
                    

                    CTreeNode fileName = new CTreeNode(string.Format("File: [{0}]", column.LanguageCodeForFiles));
                    fileName.Name = string.Format("LanguageTag.FileName.{0}", column.Id);
                    fileName.Tag = null;
                    columnNode.Nodes.Add(fileName);

                    columnNode.Tag = column;
                    result.Nodes.Add(columnNode);
                }
                
            }
            return result;
        }

        public override SavableErrors SaveList()
        {
            SavableErrors saveResult = IsSavable();
            if (saveResult.Count == 0)
            {
                XElement mainNode = ToXml();
                mainNode.Save(AppConfigInstance.XmlAppConfig.LanguageSupport.XMLLanguageSupportFile);
            }
            return saveResult;
        }

        public static void GenerateEmptyLanguageFile(string fileName)
        {
            XElement root = new XElement("LanguageSupportObjects");
            // Writes a lone root element with no children.
            root.Save(fileName);
        }

        public override void LoadFromSqLite(string path)
        {
            // True only when password managing is set to Integrated; it is passed to the SQLite
            // interface as its third argument.
            bool copyImmediately = AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                                   DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            SqlLitePhyInterface.SqlLitePhyInterface sqLitePhyInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, copyImmediately);
            // Reads every row of the table named by c_root, and each row becomes a language
            // appended to the list.
            DataTable dt = sqLitePhyInterface.GetDataTable(string.Format("SELECT * FROM {0}", c_root));
      
            foreach (DataRow dataRow in dt.Rows)
            {
                Add(Language.FromDataRow(dataRow));
            }
            

        }

        #endregion
    }
}
