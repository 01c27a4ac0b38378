/*
 * Loads the list of unit prefixes (each with an id, name, coded value, caption and numeric factor)
 * from an XML file or stream, or from a UnitPrefixes table in a SQLite database. The list can then
 * be searched by id or coded value. Loading appends to the list, so loading twice gives duplicate
 * ids, and the lookups, built on SingleOrDefault, then throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using SmartHelpers;
using SqlLitePhyInterface;
using static InterLayer.InterLayer;
namespace InterLayer.Common.UnitsAndPrefixes
{
    [Serializable]
    public class UnitPrefix
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string CodedValue { get; set; }
        public string Caption { get; set; }
        public double Factor { get; set; }
        public override string ToString()
        {
            return this.Caption;
        }


        public static UnitPrefix CreatePrefix(XElement xElement)
        {
            return new UnitPrefix
            {
                Id = Convert.ToInt32(xElement.Attribute("Id").Value),
                Name = xElement.Element("Name").Value,
                CodedValue = xElement.Element("CodedValue").Value,
                Caption = xElement.Element("DisplayValue").Value,
                Factor = (xElement.Element("Factor").Value).ToDouble()
            };
        }

        public static UnitPrefix CreatePrefix(System.Data.DataRow row)
        {
            return new UnitPrefix
            {
                Id = Convert.ToInt32(row["Id"].ToString()),
                Name = row["Name"].ToString(),
                CodedValue = row["CodedValue"].ToString(),
                Caption = row["DisplayValue"].ToString(),
                Factor = row["Factor"].ToString().ToDouble()
            };
        }
    }

    [Serializable]
    public class UnitPrefixes : List<UnitPrefix>, ILoadFromTheList
    {
        private const string root = "Prefixes";
        private const string baseElement = "Prefix";


        /// <summary>
        /// The finally block closes the stream even when parsing fails.
        /// </summary>
        public void LoadFromStream(Stream strmIn)
        {
            try
            {
                XElement element = XElement.Load(strmIn);
                if (element != null)
                {
                    LoadFromXml(element);
                }
            }
            finally
            {
                strmIn.Close();
            }
        }

        /// <summary>
        /// The given element must contain a Prefixes child holding the Prefix elements; the element
        /// passed in is not one of them itself.
        /// </summary>
        public void LoadFromXml(XElement element)
        {
            foreach (XElement itm in element.Element(root).Elements(baseElement))
            {
                Add(UnitPrefix.CreatePrefix(itm));
            }
        }

        public void LoadDataBase(string filePath)
        {
            LoadFromElsalixSchemaDb(filePath);
        }

        private void LoadFromElsalixSchemaDb(string filePath)
        {
            LoadFromSqLite(filePath);
        }

        public UnitPrefix GetById(int id)
        {
            return this.SingleOrDefault(x => x.Id == id);
        }
        /// <summary>
        /// The comparison is case-sensitive, so prefixes that differ only by case stay apart. A
        /// miss returns the prefix with id -1 if the list has one, otherwise null.
        /// </summary>
        public UnitPrefix GetByCodedValue(string codedValue)
        {
            UnitPrefix unit = this.SingleOrDefault(x => string.Compare(x.CodedValue, codedValue, StringComparison.InvariantCulture) == 0);
            if (unit == null)
            {
                unit = GetById(-1);
            }

            return unit;
        }

        public void LoadList(string filePath)
        {
            // The stream is handed to LoadFromStream, which closes it.
            FileStream fp = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            LoadFromStream(fp);
        }

        public void LoadFromSqLite(string path)
        {
            // Whether the app configuration uses integrated password handling is passed to the
            // SQLite wrapper.
            bool isIntegrated = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;

            SqlLitePhyInterface.SqlLitePhyInterface sqLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, isIntegrated);

            foreach (System.Data.DataRow row in sqLite.GetDataTable("SELECT * FROM " + "UnitPrefixes").Rows)
            {
                Add(UnitPrefix.CreatePrefix(row));
            }
        }
    }
}
