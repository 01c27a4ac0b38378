namespace Manager.Util
{
    /// <summary>
    /// A value with the caption shown for it in a list.
    /// </summary>
    public class CaptionValuePair<T>
    {
        public CaptionValuePair(string caption, T value)
        {
            Caption = caption;
            Value = value;
        }

        public string Caption { get; set; }

        public T Value { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
