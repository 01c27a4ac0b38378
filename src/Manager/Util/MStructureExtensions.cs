namespace Manager.Util
{
    /// <summary>
    /// The names under which the project and wizard code reads the tag text of an MStructure.
    /// All give StringValue; ToLower gives it in lower case.
    /// </summary>
    public static class MStructureExtensions
    {
        public static string XStr(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string Str(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string ToStr(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string Value(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string GetString(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string ToName(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string ToDescription(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string ToAttributteString(this MStructure tag)
        {
            return tag.StringValue;
        }

        public static string ToLower(this MStructure tag)
        {
            return tag.StringValue.ToLowerInvariant();
        }
    }
}
