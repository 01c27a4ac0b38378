/*
 * Fills the database settings from an XElement: both database paths, the password handling mode,
 * the password and an optional icons folder. When a non-empty base path is given, the paths read
 * here are combined with it.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace InterLayer.AppConfiguration
{
    public class DataBaseAppConfig
    {

        public enum DataBaseSchemaPasswordManaging
        {
            Normal,
            Integrated,
            None
        }


        public string PathToTheDataBase { get; set; }
        public string PathToTheTranslatorDataBase { get; set; }
        public DataBaseSchemaPasswordManaging PasswordManaging { get; set; }
        public string Password { get; set; }
        public XmlAppConfig.AppIcons Icons { get; set; }

        public void Load(XElement xElement, string overridedPath)
        {
            // These four elements are read without null checks, so the section must contain each
            // of them.
            this.PathToTheDataBase = xElement.Element(nameof(this.PathToTheDataBase)).Value;
            this.PathToTheTranslatorDataBase = xElement.Element(nameof(this.PathToTheTranslatorDataBase)).Value;
            // Path.Combine keeps a rooted second argument unchanged, so absolute paths in the XML
            // are not affected; for example, base C:\App with Data\main.db gives
            // C:\App\Data\main.db.
            if (!string.IsNullOrEmpty(overridedPath))
            {
                this.PathToTheDataBase = Path.Combine(overridedPath, this.PathToTheDataBase);
                this.PathToTheTranslatorDataBase = Path.Combine(overridedPath, this.PathToTheTranslatorDataBase);

            }
            // An unrecognised value falls back to Normal, the zero member.
            System.Enum.TryParse(xElement.Element(nameof(this.PasswordManaging)).Value, out DataBaseSchemaPasswordManaging saveManaging);
            this.PasswordManaging = saveManaging;
            this.Password = xElement.Element(nameof(this.Password)).Value;

            // Icons is replaced on every load, so a missing Icons or XmlBaseIconsFolder element
            // leaves a fresh AppIcons instance instead of values from a previous load.
            Icons = new XmlAppConfig.AppIcons();
            if (xElement.Element(nameof(Icons)) != null &&
                    xElement.Element(nameof(Icons)).Element(nameof(Icons.XmlBaseIconsFolder)) != null)
            {
                Icons.XmlBaseIconsFolder = xElement.Element(nameof(Icons)).Element(nameof(Icons.XmlBaseIconsFolder)).Value;
                if (!string.IsNullOrEmpty(overridedPath))
                {
                    Icons.XmlBaseIconsFolder = Path.Combine(overridedPath, Icons.XmlBaseIconsFolder);
                }
            }
        }
    }
}
