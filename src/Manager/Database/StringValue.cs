/*
 * Holds one string in the settable SValue property, set by either constructor.
 */
namespace Manager.Database
{
    public class StringValue
    {
        public StringValue() { }
        public StringValue(string p)
        {
            SValue = p;
        }
        
        public string SValue { get; set; }

    }
}
