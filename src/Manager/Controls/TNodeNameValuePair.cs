namespace Manager.Controls
{
    /// <summary>
    /// A tree list row: its key, its parent's key, the caption shown and the object it stands for.
    /// </summary>
    public class TNodeNameValuePair
    {
        public TNodeNameValuePair(string id, string pid, string name, object value)
        {
            ID = id;
            PID = pid;
            Name = name;
            Value = value;
        }

        public string ID { get; set; }

        public string PID { get; set; }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
