/*
 * Defines a closed set of instrument tag names, built the same way as MStructure: a private
 * constructor, static read-only instances, and the text exposed through StringValue and ToString.
 */
namespace Manager.Util
{
    public sealed class MInstrumentStructure
    {
        // ccommon contants
        public static readonly MInstrumentStructure Serial = new MInstrumentStructure("Serial");

        public static readonly MInstrumentStructure LastCalibrationDate = new MInstrumentStructure("LCD");

        public string StringValue { get; private set; }

        private MInstrumentStructure(string value)
        {
            this.StringValue = value;
        }

        public override string ToString()
        {
            return StringValue;
        }
    }
}
