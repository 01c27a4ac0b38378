using System;

namespace Manager.AppUtility
{
    /// <summary>
    /// The text that stands for an enum value, such as the letter of a shortcut code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringPresentationAttribute : Attribute
    {
        public StringPresentationAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
