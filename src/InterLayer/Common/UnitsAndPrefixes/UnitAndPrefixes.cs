/*
 * Pairs a unit with a default prefix, a display flag and a list of allowed prefixes. Units and
 * prefixes are resolved by coded value or id from the shared IntLayer.Units and
 * IntLayer.UnitPrefixes lists. The constructors and static Create helpers differ only in how they
 * find the unit and prefix, and every one rejects a missing unit. Create reads either of two XML
 * shapes. ToXml writes the nested shape, which Create reads back once the written element is
 * placed inside a parent element.
 */
using System;
using System.Xml.Linq;
using SmartHelpers;
using static InterLayer.InterLayer;
namespace InterLayer.Common.UnitsAndPrefixes
{
    [Serializable]
    public class UnitAndPrefixes
    {
        public Unit Unit { get; set; }
        public UnitPrefix DefaultPrefix { get; set; }

        public bool DisplayUnitAndPrefix { get; set; }

        /// <summary>
        /// Starts empty; Create fills it from XML, and callers can fill it directly.
        /// </summary>
        public System.Collections.Generic.List<UnitPrefix> AllowedPrefixes
        {
            get { return _allowedPrefixes; }
            set { _allowedPrefixes = value; }
        }

        private System.Collections.Generic.List<UnitPrefix> _allowedPrefixes =new System.Collections.Generic.List<UnitPrefix>();
        /// <summary>
        /// A null or empty unit name is looked up as N/A. The unit lookup ignores case, and an
        /// unknown prefix falls back to the prefix with id -1.
        /// </summary>
        public UnitAndPrefixes(string unitName, string prefix = "", bool display = false)
        {
            Unit = IntLayer.Units.GetByCodedValue(string.IsNullOrEmpty(unitName)?"N/A":unitName);
            if (Unit == null)
            {
                throw new Exception("Unit null > CreateFromUnitName");
            }
            DefaultPrefix = IntLayer.UnitPrefixes.GetByCodedValue(prefix);
            DisplayUnitAndPrefix = display;
            _allowedPrefixes.Clear();
        }

        public UnitAndPrefixes(int unitId, string prefix = "", bool display = false)
        {
            Unit = IntLayer.Units.GetById(unitId);
            if (Unit == null)
            {
                throw new Exception("Unit null > CreateFromUnitName");
            }
            DefaultPrefix = IntLayer.UnitPrefixes.GetByCodedValue(prefix);
            DisplayUnitAndPrefix = display;
            _allowedPrefixes.Clear();
        }


        /// <summary>
        /// The prefix is looked up by id here, so an unknown id leaves DefaultPrefix null instead
        /// of falling back.
        /// </summary>
        public UnitAndPrefixes(int unitId, int prefixId, bool display = false)
        {
            Unit = IntLayer.Units.GetById(unitId);
            if (Unit == null)
            {
                throw new Exception("Unit null > CreateFromUnitName");
            }
            DefaultPrefix = IntLayer.UnitPrefixes.GetById(prefixId);
            DisplayUnitAndPrefix = display;
            _allowedPrefixes.Clear();
        }

        /// <summary>
        /// Takes the objects as given; the prefix may be null.
        /// </summary>
        public UnitAndPrefixes(Unit unit, UnitPrefix prefix, bool display = false)
        {
            Unit = unit;
            if (Unit == null)
            {
                throw new Exception("Unit null > CreateFromUnitName");
            }
            DisplayUnitAndPrefix = display;
            DefaultPrefix = prefix;
            _allowedPrefixes.Clear();
        }

        public static UnitAndPrefixes CreateFromUnitName(string unitName, string prefix = "",bool display = false)
        {
            return new UnitAndPrefixes(unitName, prefix, display);
        }

        public static UnitAndPrefixes CreateFromUnitId(int unitId, string prefix = "", bool display = false)
        {
            return new UnitAndPrefixes(unitId, prefix, display);
        }

        /// <summary>
        /// Unlike the other overloads, display defaults to true here.
        /// </summary>
        public static UnitAndPrefixes CreateFromUnitId(int unitId, int prefixId, bool display = true)
        {
            return new UnitAndPrefixes(unitId,prefixId,display);
        }

        /// <summary>
        /// The parent element must carry either a flat Unit child and no UnitAndPrefixes child, or
        /// a UnitAndPrefixes child and no flat Unit. Both or neither fall through to the exception.
        /// The display flag is read only from the nested shape, so the flat shape yields false.
        /// </summary>
        internal static UnitAndPrefixes Create(XElement xElement)
        {


            bool display = false;
            if (!(xElement.Element("UnitAndPrefixes")).IsObjNullOrEmpty() &&
                !(xElement.Element("UnitAndPrefixes").Element("DisplayUnitAndPrefix")).IsObjNullOrEmpty())
            {
                // Convert.ToBoolean accepts True or False in any letter case.
                display =
                    Convert.ToBoolean (xElement.Element("UnitAndPrefixes").Element("DisplayUnitAndPrefix").Value);

            }

            if (!(xElement.Element("Unit")).IsObjNullOrEmpty() && (xElement.Element("UnitAndPrefixes")).IsObjNullOrEmpty())
            {
                return CreateFromUnitName(xElement.Element("Unit").Value, string.Empty, display);
            }
            if (!(xElement.Element("UnitAndPrefixes")).IsObjNullOrEmpty() && (xElement.Element("Unit")).IsObjNullOrEmpty())
            {

                // The nested shape needs Unit, UnitPrefix and AllowedPrefixes children. If one is
                // missing, .Value or .Elements is called on null and throws
                // NullReferenceException.
                UnitAndPrefixes unitAndPrefix =
                    CreateFromUnitName(xElement.Element("UnitAndPrefixes").Element("Unit").Value
                        , xElement.Element("UnitAndPrefixes").Element("UnitPrefix").Value, display);

                foreach (XElement ap in xElement.Element("UnitAndPrefixes").Element("AllowedPrefixes").Elements("AllowedPrefix"))
                {
                    // Each allowed prefix is resolved by coded value, so an unknown one gets the
                    // same id -1 fallback as the default prefix.
                    unitAndPrefix._allowedPrefixes.Add (IntLayer.UnitPrefixes.GetByCodedValue (ap.Value));
                }


                return unitAndPrefix;

            }
            throw new Exception("error state > UnitAndPrefixes Create");
        }

        /// <summary>
        /// Units and prefixes built from SQL ids always get display true.
        /// </summary>
        internal static UnitAndPrefixes CreateFromSql(int unitId, int prefixId)
        {
            return CreateFromUnitId(unitId, prefixId, true);
        }

        /// <summary>
        /// A null unit or prefix is written as an empty string. Reading it back maps an empty unit
        /// to N/A and sends an empty prefix through the coded-value fallback.
        /// </summary>
        internal XElement ToXml()
        {
            var unitAndPrefixesElement = new XElement("UnitAndPrefixes");

            string tmpUnit = string.Empty;
            string tmpUnitPrefix = string.Empty;

            if (this.Unit != null)
            { 
                tmpUnit = this.Unit.CodedValue; 
            }
            
            unitAndPrefixesElement.Add(new XElement("Unit", tmpUnit));
            if (this.DefaultPrefix != null)
            { 
                tmpUnitPrefix = this.DefaultPrefix.CodedValue; 
            }
          
            unitAndPrefixesElement.Add(new XElement("UnitPrefix", tmpUnitPrefix));
            unitAndPrefixesElement.Add(new XElement("DisplayUnitAndPrefix", this.DisplayUnitAndPrefix));
            var allowedPrefixesElement = new XElement("AllowedPrefixes");
            foreach (var allowedPrefix in this._allowedPrefixes)
            {
               allowedPrefixesElement.Add(new XElement("AllowedPrefix", allowedPrefix.CodedValue));
            }
            unitAndPrefixesElement.Add(allowedPrefixesElement);


            return unitAndPrefixesElement;
        }
    }
}
