/*
 * LanguageReservedWord stores a caption and a description for each language, in two dictionaries
 * keyed by the language's code. Translations are written with the Add methods, probed with the Has
 * methods and read with the Get methods. The two internal XML helpers are a matching pair: one
 * writes a word's Id, caption and description into an element, and the other reads such an element
 * back into the dictionaries after checking that the Id matches. Construction passes the id and
 * name, XML or data row on to the base class.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using static InterLayer.InterLayer;
using InterLayer.BaseClasses;
using SmartHelpers;

#endregion

namespace InterLayer.LanguageSupport
{
    public class LanguageReservedWord : DataSetsBaseObject<LanguageReservedWord>
    {
        /// <summary>
        /// Keyed by Language.LanguageCode, so each language holds at most one caption, and a later
        /// add for the same code replaces the earlier one.
        /// </summary>
        private Dictionary<string,string> _captionDictionary = new Dictionary<string, string>();
        private Dictionary<string, string> _descriptionDictionary = new Dictionary<string, string>();

        public LanguageReservedWord(System.Int32 id, System.String name)
            : base(id, name)
        {
        }

        public LanguageReservedWord(Int32 id, String name, LanguageReservedWord parrent)
            : base(id, name, parrent)
        {
        }

        public LanguageReservedWord(XElement xElement)
            : base(xElement)
        {
        }

        public LanguageReservedWord(DataRow row)
            : base(row)
        {
        }

        public static LanguageReservedWord FromXML(XElement xElement)
        {
            // Only the Id and Name attributes are read, and the id-and-name constructor is used
            // rather than the XElement one. A missing attribute makes .Value throw
            // NullReferenceException, and a non-numeric Id makes Convert.ToInt32 throw
            // FormatException.
            int id = Convert.ToInt32(xElement.Attribute("Id").Value);
            string name = xElement.Attribute("Name").Value;
            return new LanguageReservedWord(id, name);
        }


        public void AddCaptionTranslation(Language lang, string value)
        {
            // The key is first added with an empty value, and the indexer then overwrites it. For
            // example, adding "Open" and then "Öffnen" for the same code leaves only "Öffnen".
            if(!_captionDictionary.ContainsKey(lang.LanguageCode))
            {
                _captionDictionary.Add(lang.LanguageCode, string.Empty);
            }
            _captionDictionary[lang.LanguageCode] = value;
        }

        public bool HasCaptionTranslation(Language lang)
        {
            if (!_captionDictionary.ContainsKey(lang.LanguageCode))
            {
                return false;
            }
            return true;
        }

        public string GetCaptionTranslation(Language lang)
        {
            // Throws KeyNotFoundException when no caption exists for this code, so callers should
            // check HasCaptionTranslation first.
            return _captionDictionary[lang.LanguageCode];
        }

        public void AddDescriptionTranslation(Language lang, string value)
        {
            if (!_descriptionDictionary.ContainsKey(lang.LanguageCode))
            {
                _descriptionDictionary.Add(lang.LanguageCode, string.Empty);
            }
            _descriptionDictionary[lang.LanguageCode] = value;
        }

        public bool HasDescriptionTranslation(Language lang)
        {
            if (!_descriptionDictionary.ContainsKey(lang.LanguageCode))
            {
                return false;
            }
            return true;
        }

        public string GetDescriptionTranslation(Language lang)
        {
            return _descriptionDictionary[lang.LanguageCode];
        }

        #region FromXML

        /// <summary>
        /// The element's Caption and Description children are exactly what
        /// LoadReservedWordsTranslatedElement reads back.
        /// </summary>
        internal XElement TranslateReservedWordsElements(Language language, string elementName)
        {
            XElement result = new XElement(elementName);
            result.Add(new XAttribute("Id", Id));
            result.Add(new XElement("Caption", GetCaption(language, false)));
            result.Add(new XElement("Description", GetDescription(language, false)));
            return result;
        }

        internal void LoadReservedWordsTranslatedElement(Language language, XElement xElement)
        {
            int checkId = Convert.ToInt32(xElement.Attribute("Id").Value);
            // The check runs before anything is stored, so an element meant for another word
            // throws and leaves both dictionaries unchanged.
            if (checkId != Id)
            {
                throw new Exception("Id Missmatch while loading RawDataSetsBaseObject Language node!");
            }
            AddCaptionTranslation(language, xElement.Element("Caption").Value);
            AddDescriptionTranslation(language, xElement.Element("Description").Value);
        }

        #endregion

        public static LanguageReservedWord FromDataRow(DataRow sqlDataRow)
        {
            return new LanguageReservedWord(sqlDataRow);
        }
    }
}
