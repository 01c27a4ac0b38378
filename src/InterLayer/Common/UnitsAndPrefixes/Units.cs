/*
 * Loads the list of units from an XML stream or file, or from a Units table in SQLite, and looks
 * units up by id, coded value or caption. Unit objects can only be made through the internal
 * CreateUnit, whose argument order differs from that of the private constructor it calls. Loading
 * appends to the list, so a second load yields duplicates that make the SingleOrDefault lookups
 * throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using SmartHelpers;
using static InterLayer.InterLayer;
namespace InterLayer.Common.UnitsAndPrefixes
{
    [Serializable]
    public class Units : List<Unit>, ILoadFromTheList
    {
        private const string root = "Units";

        private const string baseElement = "Unit";


        public void LoadFromStream(Stream strmIn)
        {
            try
            {
                XElement element = XElement.Load(strmIn);
                if (element != null)
                {
                    LoadFromXML(element);
                }
            }
            finally
            {
                strmIn.Close();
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



        /// <summary>
        /// Each Unit element needs an Id attribute and Name, DisplayValue, CodedValue and Caption
        /// children; DisplayValue and Caption are kept separately.
        /// </summary>
        public void LoadFromXML(XElement element)
        {
           foreach (XElement el in element.Element(root).Elements(baseElement))
            {
                int id = Convert.ToInt32(el.Attribute("Id").Value);
                string name = el.Element("Name").Value;
                string display = el.Element("DisplayValue").Value;
                string cVal = el.Element("CodedValue").Value;
                string capt = el.Element("Caption").Value;
                this.Add(Unit.CreateUnit(id, name, cVal, capt, display));
            }
        }
       public Unit GetById(int Id)
        {
            return this.SingleOrDefault(x => x.Id == Id);
        }
        /// <summary>
        /// Matching ignores case, unlike the prefix lookup; UnitAndPrefixes depends on this when it
        /// resolves a unit name.
        /// </summary>
        public Unit GetByCodedValue(string Name)
        {
            return this.SingleOrDefault(x => string.Compare(x.CodedValue, Name, StringComparison.OrdinalIgnoreCase) == 0);
        }
        /// <summary>
        /// Matches on Caption, not on DisplayValue, and ignores case.
        /// </summary>
        public Unit GetByDisplay(string Display)
        {
            return this.SingleOrDefault(x => string.Compare(x.Caption, Display, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void LoadList(string filePath)
        {
            FileStream fp = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            LoadFromStream(fp);
        }

        public void LoadFromSqLite(string path)
        {
            bool isIntegrated = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;

            SqlLitePhyInterface.SqlLitePhyInterface sqLite = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, isIntegrated);

            // The table name is the root constant. The coded value is read from the Name column,
            // so units loaded this way have CodedValue equal to Name; DisplayValue comes from the
            // Display column.
            foreach (System.Data.DataRow row in sqLite.GetDataTable("SELECT * FROM " + root).Rows)
            {
                int id = Convert.ToInt32(row["Id"].ToString());
                string name = row["Name"].ToString();
                string display = row["Display"].ToString();
                string cVal = row["Name"].ToString();
                string capt = row["Caption"].ToString();
                this.Add(Unit.CreateUnit(id, name, cVal, capt, display));
            }
        }
    }

    [Serializable]
    public class Unit
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string CodedValue { get; set; }
        public string DisplayValue { get; set; }
        public string Caption { get; set; }

        private Unit()
        {
        }
        private Unit(string name, string codedValue, string capt, int id, string displayValue)
        {
            Id = id;
            Name = name;
            CodedValue = codedValue;
            Caption = capt;
            DisplayValue = displayValue;
        }

        public override string ToString()
        {
            return this.Caption;
        }

        /// <summary>
        /// Reorders the arguments into the constructor's order: name, coded value, caption, id,
        /// display value.
        /// </summary>
        internal static Unit CreateUnit(int Id, string name, string codedValue, string caption, string displayValue)
        {
             return new Unit(name, codedValue, caption, Id, displayValue);
        }
    }
}
