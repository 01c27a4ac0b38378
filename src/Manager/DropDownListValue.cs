/*
 * Pairs a display string with a typed value, set through the two-argument constructor or
 * afterwards.
 */
namespace Manager
{
    public class DropDownListValue<TVal>
    {
        public string Text { get; set; }

        public TVal Value { get; set; }

        public DropDownListValue()
        {
        }

        public DropDownListValue(string text, TVal val)
        {
            Text = text;
            Value = val;
        }
    }
}
