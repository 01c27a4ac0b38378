/*
 * Builds one column fragment of a SQLite table definition from a property description. The full
 * constructor records the name, CLR type, primary-key flag, nullability and an optional
 * hand-written type. The name-only constructor marks the entry as a raw command.
 * ConvertToSqliteString then emits either that name alone, or the name, a type and a NOT NULL
 * suffix.
 */
using System;
using System.Linq;
using System.Text;

namespace PhyInterface.StructureTranslator.SqliteManipulator
{
    public class ClassSqliteProperty
    {
        private bool isOnlyCommand; // indica si solo es un comando el que hay sin tipo o indicaciones de null
        public string Name { get; set; }

        public Type Type { get; set; }

        public string HandType { get; set; }

        public bool IsPrimaryAutoNumber { get; set; }

        public bool IsNull { get; set; }

        public ClassSqliteProperty(string name, Type type, bool isprimary = false, bool isNull = false, string handType = null)
        {
            Name = name;
            Type = type;
            IsPrimaryAutoNumber = isprimary;
            IsNull = isNull;
            HandType = handType;
        }

        /// <summary>
        /// In this form ConvertToSqliteString returns the name unchanged, with no type or NULL
        /// clause.
        /// </summary>
        public ClassSqliteProperty(string name)
        {
            isOnlyCommand = true;
            Name = name;
        }

        public string ConvertToSqliteString()
        {
            var stringValueToConvert = new StringBuilder();

            if (isOnlyCommand)
            {
                return Name;
            }

            stringValueToConvert.Append(Name);

            // The primary-key flag wins over HandType and Type; e.g. ("Id", typeof(int), true)
            // yields "Id INTEGER PRIMARY KEY NOT NULL", since IsNull defaults to false.
            if (IsPrimaryAutoNumber)
            {
                stringValueToConvert.Append(" INTEGER PRIMARY KEY");
            }
            else if (HandType != null)
            {
                stringValueToConvert.Append(" " + HandType);
            }
            else
            {
                // Types other than Int32, String or Boolean append no type, leaving only the name
                // plus any NOT NULL.
                if (Type == typeof (Int32))
                {
                    stringValueToConvert.Append(" INTEGER");
                }
                if (Type == typeof (String))
                {
                    stringValueToConvert.Append(" TEXT");
                }
                if (Type == typeof (Boolean))
                {
                    stringValueToConvert.Append(" BOOLEAN");
                }
            }

            if (!IsNull)
            {
                stringValueToConvert.Append(" NOT NULL");
            }
            return stringValueToConvert.ToString();
        }
    }
}
