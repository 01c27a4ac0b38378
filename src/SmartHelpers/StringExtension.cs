/*
 * Emptiness test used on XML nodes, strings, collections and other objects read from the lists.
 * A missing object is empty; an element is empty when it has neither child elements nor text; an
 * attribute or a string when its text is empty; a collection when it has no items.
 */
using System.Collections;
using System.Xml.Linq;

namespace SmartHelpers
{
    public static class StringExtension
    {
        public static bool IsObjNullOrEmpty(this object obj)
        {
            if (obj == null)
                return true;
            if (obj is string text)
                return text.Length == 0;
            if (obj is XElement element)
                return !element.HasElements && string.IsNullOrEmpty(element.Value);
            if (obj is XAttribute attribute)
                return string.IsNullOrEmpty(attribute.Value);
            if (obj is IEnumerable items)
                return !items.GetEnumerator().MoveNext();
            return string.IsNullOrEmpty(obj.ToString());
        }

        /// <summary>
        /// English plural of an element name: Result gives Results, Category gives Categories,
        /// Box gives Boxes.
        /// </summary>
        public static string ToPlural(this string word)
        {
            if (string.IsNullOrEmpty(word))
                return word;
            if (word.Length > 1 && word.EndsWith("y") && "aeiou".IndexOf(word[word.Length - 2]) < 0)
                return word.Substring(0, word.Length - 1) + "ies";
            if (word.EndsWith("s") || word.EndsWith("x") || word.EndsWith("z") || word.EndsWith("ch") || word.EndsWith("sh"))
                return word + "es";
            return word + "s";
        }
    }
}
