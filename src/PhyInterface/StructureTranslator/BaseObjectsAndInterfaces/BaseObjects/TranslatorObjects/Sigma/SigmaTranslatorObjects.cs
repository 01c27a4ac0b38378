/*
 * Plain data holders for the Sigma instrument's test codes, units and quantities. TestCodesTables
 * holds a TestCodeData per test code name. Each TestCodeData has Tables for its digit positions,
 * each Table lists Digits by character, and each Digit lists the ParameterLimit entries it sets.
 * Every list starts empty at construction, so builders can add to it without null checks.
 */
using System.Collections.Generic;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma
{
    public class UnitElement
    {
        public int UnitId { get; set; }
        public string Unit { get; set; }

        public UnitElement(int unitId, string unit)
        {
            UnitId = unitId;
            Unit = unit;
        }
    }

    public class QuantityElement
    {
        public int QuantityId { get; set; }
        public string Quantity { get; set; }

        public QuantityElement(int quantityId, string quantity)
        {
            QuantityId = quantityId;
            Quantity = quantity;
        }
    }

    /// <summary>
    /// The test codes of the instrument, by name.
    /// </summary>
    public class TestCodesTables
    {
        /// <summary>
        /// Empty at construction; filled with one TestCodeData per test code name.
        /// </summary>
        public List<TestCodeData> TestCodeDataTables { get; set; }

        public TestCodesTables()
        {
            TestCodeDataTables = new List<TestCodeData>();
        }
    }

    public class TestCodeData
    {
        public string name;
        /// <summary>
        /// One Table per digit position that this test code uses.
        /// </summary>
        public List<Table> Table { get; set; }

        public TestCodeData(string name)
        {
            this.name = name;
            Table = new List<Table>();
        }
    }

    /// <summary>
    /// The meaning of one digit position of a test code: a function and, per digit character, its parameters and limits.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// The position in the test code this table describes, plus the function that position
        /// selects by name and id.
        /// </summary>
        public int digitIndex;
        public string functionName;
        public int functionId;
        public List<Digit> digitList = new List<Digit>();
    }

    public class Digit
    {
        public string digitChar;
        /// <summary>
        /// The parameters and limits that this digit character sets for the table's function.
        /// </summary>
        public List<ParameterLimit> parameterList = new List<ParameterLimit>();

        public Digit(string digitChar)
        {
            this.digitChar = digitChar;
        }
    }

    public class ParameterLimit
    {
        public enum ParameterLimitType
        {
            Parameter,
            Limit
        }

        public string name;
        public string value;
        /// <summary>
        /// The column the value belongs to; elementType says whether the entry is a parameter or a
        /// limit.
        /// </summary>
        public int columnnPosition;
        public ParameterLimitType elementType;

        public ParameterLimit(string name, string value, int columnnPosition, ParameterLimitType elementType)
        {
            this.name = name;
            this.value = value;
            this.columnnPosition = columnnPosition;
            this.elementType = elementType;
        }
    }
}
