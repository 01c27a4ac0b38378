/*
 * Display pairs for combo boxes and property editors: the caption is what the user sees (and what
 * ToString gives), the name or object is what is stored.
 */
using System.Collections.Generic;

namespace Manager.Util
{
    public class CaptionNamePair
    {
        public CaptionNamePair(string caption, string name)
        {
            Caption = caption;
            Name = name;
            Visible = true;
        }

        public string Caption { get; set; }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public bool Show
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class CaptionNamePairCollection : List<CaptionNamePair>
    {
    }

    public class CaptionObjectPair
    {
        public CaptionObjectPair()
            : this(string.Empty, null)
        {
        }

        public CaptionObjectPair(string caption, object obj)
        {
            Caption = caption;
            Object = obj;
        }

        public string Caption { get; set; }

        public object Object { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>
    /// A yes/no answer that may also be left open (none).
    /// </summary>
    public enum ConditionalBool
    {
        yes,
        no,
        none
    }
}
