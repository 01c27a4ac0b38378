/*
 * Display text for enum values. HumanReadableAttribute names the resource key of a value; the
 * converter looks the key up in a resource manager for the given culture and falls back to the key,
 * or to the value's own name when it has no attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Manager.Util
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HumanReadableAttribute : Attribute
    {
        public HumanReadableAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public string ResourceKey { get; private set; }
    }

    /// <summary>
    /// One enum value with its display text, as a data source row for look-up editors.
    /// </summary>
    public class HumanReadablePair
    {
        public HumanReadablePair(object value, string humanReadable)
        {
            Value = value;
            HumanReadable = humanReadable;
        }

        public object Value { get; private set; }

        public string HumanReadable { get; private set; }

        public override string ToString()
        {
            return HumanReadable;
        }
    }

    public static class EnumToHumanReadableConverter
    {
        /// <summary>
        /// All values of the enum type with their text; with asInt the values are given as their
        /// numbers instead of enum values.
        /// </summary>
        public static List<HumanReadablePair> Convert(Type enumType, ResourceManager resourceManager, CultureInfo culture = null, bool asInt = false)
        {
            var result = new List<HumanReadablePair>();
            foreach (object value in Enum.GetValues(enumType))
            {
                object listed = asInt ? System.Convert.ToInt32(value, CultureInfo.InvariantCulture) : value;
                result.Add(new HumanReadablePair(listed, StringFor(value, resourceManager, culture)));
            }
            return result;
        }

        public static string StringFor(object enumInstance, ResourceManager resourceManager, CultureInfo culture = null)
        {
            string name = enumInstance.ToString();
            FieldInfo field = enumInstance.GetType().GetField(name);
            HumanReadableAttribute attribute = field == null ? null : (HumanReadableAttribute)Attribute.GetCustomAttribute(field, typeof(HumanReadableAttribute));
            if (attribute == null)
                return name;
            return resourceManager.GetString(attribute.ResourceKey, culture ?? CultureInfo.CurrentUICulture) ?? attribute.ResourceKey;
        }
    }

    /// <summary>
    /// Display name of a property read from a resource class by key, in the current UI culture.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Method)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type resourceType;
        private readonly string resourceKey;

        public LocalizedDisplayNameAttribute(Type resourceType, string resourceKey)
        {
            this.resourceType = resourceType;
            this.resourceKey = resourceKey;
        }

        public override string DisplayName
        {
            get
            {
                PropertyInfo property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                ResourceManager resourceManager = property == null ? null : property.GetValue(null, null) as ResourceManager;
                return (resourceManager == null ? null : resourceManager.GetString(resourceKey, CultureInfo.CurrentUICulture)) ?? resourceKey;
            }
        }
    }
}
