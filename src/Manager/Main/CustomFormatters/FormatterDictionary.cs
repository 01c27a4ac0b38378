/*
 * Provides a dictionary of named format providers and a custom formatter that sends string
 * arguments through StoredValue formatting while other values format as usual.
 */
using System;
using System.Collections.Generic;

namespace Manager.Main.CustomFormatters
{
    public class FormatterDictionary : Dictionary<String, IFormatProvider>
    {
        public void Add(String key)
        {
            Add(key, null);
        }
    }
    /// <summary>
    /// Format description for fields that hold a stored value
    /// </summary>
    public class StoredValueInfo : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Creates StoreValueInfo
        /// </summary>
        public static StoredValueInfo Create()
        {
            return new StoredValueInfo();
        }

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            // Answers only requests for ICustomFormatter, so String.Format given this provider
            // calls Format below for every argument.
            if (typeof(ICustomFormatter).Equals(formatType))
                return this;
            else
                return null;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Strings go to StoredValue.Format with the current culture; IFormattable values such as
        /// numbers use their own ToString with the given format; anything else uses ToString, and
        /// null gives an empty string.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Check whether this is an appropriate callback            
            if (arg is String)
                return Util.StoredValue.Format(arg.ToString(), System.Globalization.CultureInfo.CurrentCulture);
            else if (arg is IFormattable)
            {
                return ((IFormattable)arg).ToString(format, formatProvider);
            }
            else
                return arg == null ? String.Empty : arg.ToString();
        }

        #endregion
    }

}
