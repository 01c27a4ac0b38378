/*
 * Base record for identifiable objects: an integer Id, a Name, an optional KeyString, display
 * flags, regions, and a caption and description each with per-language translations keyed by
 * language code. It is built from XML, reading Id, Name and KeyString from an attribute or else a
 * child element, or from a DataRow with Id and Name columns. The Name, Caption and Description
 * setters mark the object dirty only on a real change, and Loading resets the new and dirty flags,
 * so values filled during construction leave it dirty until Loading(true) runs. Caption lookup
 * tries IntLayer's reserved-words table, then this object's translations, then the base text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using InterLayer.Common;
using InterLayer.LanguageSupport;
using SmartHelpers;
using System.Xml.Linq;
using InterLayer.BaseClasses.Regions;
using static InterLayer.InterLayer;

namespace InterLayer.BaseClasses
{
    /// <summary>
    /// Class hold the most nessesary datastructure (Id, Name, KeyString). For the serialisation. 
    /// </summary>
    [Serializable()]
    public class RawDataSetsBaseObject
    {
        #region -Sturtup parameters
        public RawDataSetsBaseObject()
        {
  
        }

        public RawDataSetsBaseObject(int id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Id and Name are required, and an attribute wins over a child element of the same name.
        /// Id text must convert with Convert.ToInt32, otherwise a FormatException is thrown.
        /// KeyString is optional.
        /// </summary>
        public RawDataSetsBaseObject(XElement xElement)
        {
            if (StringExtension.IsObjNullOrEmpty(xElement.Attribute("Id"))
                && StringExtension.IsObjNullOrEmpty(xElement.Element("Id")))
                throw new Exception($"Id-Name XML error -> parsing type:{GetType()}");

            if (StringExtension.IsObjNullOrEmpty(xElement.Attribute("Name"))
                && StringExtension.IsObjNullOrEmpty(xElement.Element("Name")))
                throw new Exception($"Name-Name XML error -> parsing type:{GetType()}");

            if (!StringExtension.IsObjNullOrEmpty(xElement.Attribute("Id")))
                Id = Convert.ToInt32(xElement.Attribute("Id").Value);
            else if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Id")))
                Id = Convert.ToInt32(xElement.Element("Id").Value);

            if (StringExtension.IsObjNullOrEmpty(xElement.Attribute("Name"))
                && StringExtension.IsObjNullOrEmpty(xElement.Element("Name")))
                throw new Exception($"Id-Name XML error -> parsing type:{GetType()}");
            if (!StringExtension.IsObjNullOrEmpty(xElement.Attribute("Name")))
                Name = xElement.Attribute("Name").Value;
            else if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Name")))
                Name = xElement.Element("Name").Value;

            if (!StringExtension.IsObjNullOrEmpty(xElement.Attribute("KeyString")))
            {
                KeyString = xElement.Attribute("KeyString").Value;
            }
            else if (!StringExtension.IsObjNullOrEmpty(xElement.Element("KeyString")))
            {
                KeyString = xElement.Element("KeyString").Value;
            }
        }

        /// <summary>
        /// Id and Name columns must exist or an exception naming the runtime type is thrown;
        /// KeyString is optional.
        /// </summary>
        public RawDataSetsBaseObject(DataRow row)
        {
            if (!row.Table.Columns.Contains("Id"))
                throw new Exception($"Id-Name DataRow error -> parsing type:{GetType()}");
            if (!row.Table.Columns.Contains("Name"))
                throw new Exception($"Name-Name DataRow error -> parsing type:{GetType()}");
            Id = Convert.ToInt32(row["Id"]);
            Name = row["Name"].ToString();
            if (row.Table.Columns.Contains("KeyString"))
            {// Column KeyString has been added to duplicate the names of the kind of files that can run the dll functions
                KeyString = row["KeyString"].ToString();
            }
        }

        #endregion
        #region Management

        private bool _visible;
        /// <summary>
        /// isNew and isDirty together drive IsDirty; isNew changes only through Loading and SetNew.
        /// </summary>
        public bool isNew { get; private set; }
        private bool isDirty { get; set; }

        #endregion

        public bool Showable
        {
            get { return _visible; }
            set { _visible = value; }
        }
        public bool AllowCustomValues { get; set; }
        public bool AllowCustomDropDownValues { get; set; }

        public string groupGuIdCode { get; set; }

        public string ObsoleteFromVersion { get; set; }

        public string KeyString { get; set; }

        /// <summary>
        /// Falls back to Name when KeyString is null or empty.
        /// </summary>
        public string KeyStringName
        {
            get
            {
                return !string.IsNullOrEmpty(KeyString) ? KeyString : Name;
            }
        }
           
        #region Id

        /// <summary>
        /// Internal code to faster data management , later upgrades would take advantage on such
        /// codes to faster identify the object , rather than searching via large string comapres.
        /// </summary>
        public int Id { get; private set; }

        #endregion

        #region Name

        private string _name;

        /// <summary>
        /// Fiscal name of the object used as small input for program functionality and driven by standard
        /// accross diferent languages. Would be displayed only in development environments.
        /// </summary>
        public string Name
        {
            get { return _name; }
            // string.Compare treats two nulls as equal, so assigning the same text, or null over
            // null, leaves the dirty flag alone; any other change sets it, including the first
            // assignment in a constructor.
            set
            {
                if (string.Compare(_name, value) != 0)
                {
                    _name = value;
                    isDirty = true;
                }
            }
        }

        public string TreeViewNamePrefix { get; set; }
        public string TreeViewNamePostfix { get; set; }

        private string guidVal;
        /// <summary>
        /// The core is two new GUIDs joined by a hyphen, made on first read and reused afterwards.
        /// Prefix and postfix are applied on every read, so with prefix P_ the result is P_
        /// followed by that core; ClearTreeViewName drops the core so the next read makes a new
        /// one.
        /// </summary>
        public string TreeViewName
        {
            get
            {
                if (string.IsNullOrEmpty(guidVal))
                {
                    guidVal = Guid.NewGuid() + "-" + Guid.NewGuid();
                }
                var val = guidVal;
                if (!string.IsNullOrEmpty(TreeViewNamePrefix))
                {
                    val = TreeViewNamePrefix + val;
                }
                if (!string.IsNullOrEmpty(TreeViewNamePostfix))
                {
                    val = val + TreeViewNamePostfix;
                }
                return val;

            }
        }

        protected void ClearTreeViewName()
        {
            guidVal = null;
        }

        #endregion

        #region Caption

        private string _caption;
        /// <summary>
        /// Caption translations keyed by Language.LanguageCode, filled through SetTranslatedCaption
        /// and LoadTranslatedElement.
        /// </summary>
        readonly Dictionary<string, string> _captionLanguageDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Base-language caption, falling back to Name when no caption is set.
        /// </summary>
        public string CaptionBase
        {
            get
            {
                return !string.IsNullOrEmpty(_caption) ? _caption : Name;
            }
        }

        /// <summary>
        /// Can be displayed in views outside the development environment. Holds the Caption, or Name if Caption Empty
        /// </summary>
        public string Caption
        {
            // Translations are consulted only with a locked non-base language. If Name is in the
            // reserved-words table, that table's translation or CaptionBase is returned and this
            // object's own dictionary is ignored; otherwise a stored translation for a
            // translatable language is used. All other cases return the base caption or Name.
            get
            {
                if (IntLayer.LockedLanguage != null && (!IntLayer.LockedLanguage.IsBaseLanguage))
                {
                    if (IsReservedWord())
                    {
                       
                        var dictWord = IntLayer.ReservedWordsInTranslation.GetByName(Name, true);
                        if (dictWord.HasCaptionTranslation(IntLayer.LockedLanguage))
                            return dictWord.GetCaptionTranslation(IntLayer.LockedLanguage);
                        else
                            return CaptionBase;
                    }


                    if (IntLayer.LockedLanguage.IsTranslatable)
                        if (_captionLanguageDictionary.ContainsKey(IntLayer.LockedLanguage.LanguageCode))
                            return _captionLanguageDictionary[IntLayer.LockedLanguage.LanguageCode];
                }

                return !string.IsNullOrEmpty(_caption) ? _caption : Name;


            }
            // Always writes the base caption, whatever language is locked; translations are stored
            // only through SetTranslatedCaption.
            set
            {
                if (string.Compare(_caption, value) != 0)
                {
                    _caption = value;
                    isDirty = true;
                }

            }
        }

        /// <summary>
        /// Resolves the caption for an explicit language instead of the locked one. A reserved word
        /// returns its table translation when one exists. A base language gets the base text. For a
        /// non-base language with no entry, nullableWhenMissing false gives the base caption or
        /// Name, while true gives null, which is how TranslateElement tells a missing translation
        /// from a real one.
        /// </summary>
        public string GetCaption(Language language, bool nullableWhenMissing = false)
        {
            if (IsReservedWord())
            {

                var dictWord = IntLayer.ReservedWordsInTranslation.GetByName(Name, true);
                if (dictWord.HasCaptionTranslation(language))
                {
                    return dictWord.GetCaptionTranslation(language);
                }
                else
                {
                    return language.IsBaseLanguage == false && nullableWhenMissing ? null : CaptionBase;
                }

            }

            if (language.IsBaseLanguage || ((!_captionLanguageDictionary.ContainsKey(language.LanguageCode) && !nullableWhenMissing)))
                return !string.IsNullOrEmpty(_caption) ? _caption : Name;
            if (nullableWhenMissing)
            {
                if (!_captionLanguageDictionary.ContainsKey(language.LanguageCode))
                {
                    return null;
                }
            }
            return _captionLanguageDictionary[language.LanguageCode];
        }

        /// <summary>
        /// True when the reserved-words table has an entry for this object's Name.
        /// </summary>
        private bool IsReservedWord()
        {
            var dictWord = IntLayer.ReservedWordsInTranslation.GetByName(Name, true);
            if (dictWord != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static form that tests any given word, used by TranslateElement on caption and
        /// description text.
        /// </summary>
        public static bool IsReservedWord(string word)
        {
            var dictWord = IntLayer.ReservedWordsInTranslation.GetByName(word, true);
            if (dictWord != null)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Description

        private string _description;

        public string DescriptionBase
        {
            get { return _description; }
        }

        readonly Dictionary<string, string> _descriptionLanguageDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Can be displayed in views outside the development environment.
        /// </summary>
        public string Description
        {
            get
            {
                if (IntLayer.LockedLanguage != null &&
                    (!IntLayer.LockedLanguage
                        .IsBaseLanguage))
                    if (IntLayer.LockedLanguage.IsTranslatable)
                        if (_descriptionLanguageDictionary.ContainsKey(IntLayer.LockedLanguage.LanguageCode))
                            return _descriptionLanguageDictionary[IntLayer.LockedLanguage.LanguageCode];

                // No Name fallback here, so the base description may be null.
                return _description;
            }
            set
            {
                if (string.Compare(_description, value) != 0)
                {
                    _description = value;
                    isDirty = true;
                }
            }
        }

        /// <summary>
        /// Same rules as GetCaption without the reserved-word step: a base language gets the base
        /// description, and a missing translation gives the base text or null depending on
        /// nullableWhenMissing.
        /// </summary>
        public string GetDescription(Language language, bool nullableWhenMissing = false)
        {
            if (language.IsBaseLanguage || (!_descriptionLanguageDictionary.ContainsKey(language.LanguageCode) && !nullableWhenMissing))
                return _description;
            if (!_descriptionLanguageDictionary.ContainsKey(language.LanguageCode))
                return null;
            return _descriptionLanguageDictionary[language.LanguageCode];

        }

        public DataBaseRegions InRegions { get; set; }

        public SimplifiedRegions SimpleRegions { get; set; }



        #endregion

        /// <summary>
        /// Any non-empty ObsoleteFromVersion marks the object obsolete; the version text itself is
        /// not compared.
        /// </summary>
        public bool IsAbsolete()
        {
            if (string.IsNullOrEmpty(ObsoleteFromVersion))
                return false;
            return true;
        }

        #region Loading - Status Parameters

        /// <summary>
        /// Loading(true) marks the object as loaded from storage and clears both flags;
        /// Loading(false) sets both, so IsDirty reports true until a later call clears them.
        /// </summary>
        public void Loading(bool loading = true)
        {
            isNew = !loading;
            isDirty = !loading;
        }

        public bool IsDirty()
        {
            return isDirty || isNew;
        }

        public void SetDirty(bool dirty)
        {
            isDirty = dirty;
        }

        #endregion

        #region Interlayer links and status

        /// <summary>
        /// Id has a private setter, so ResetId and SetIdAndName are the only ways to change it
        /// after construction; SetIdAndName also goes through the Name setter and so marks the
        /// object dirty when the name changes.
        /// </summary>
        internal void ResetId(int id)
        {
            Id = id;
        }

        internal void SetNew(bool isNew)
        {
            this.isNew = isNew;
        }

        /// <summary>
        /// Skips storing when the language is both non-translatable and has a negative Id, and
        /// ignores null or empty values, so an existing translation cannot be cleared through this
        /// method; otherwise it adds or overwrites the entry.
        /// </summary>
        public void SetTranslatedCaption(Language language, string value)
        {
            if (!language.IsTranslatable && language.Id < 0)
                return;
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (!_captionLanguageDictionary.ContainsKey(language.LanguageCode))
            {

                _captionLanguageDictionary.Add(language.LanguageCode, value);
            }
            else
            {
                _captionLanguageDictionary[language.LanguageCode] = value;
            }
        }

        public void SetTranslatedDescription(Language language, string value)
        {
            if (!language.IsTranslatable && language.Id < 0)
                return;
            if (string.IsNullOrEmpty(value))
                return;
            if (!_descriptionLanguageDictionary.ContainsKey(language.LanguageCode))
            {
                _descriptionLanguageDictionary.Add(language.LanguageCode, value);
            }
            else
            {
                _descriptionLanguageDictionary[language.LanguageCode] = value;
            }
        }

        /// <summary>
        /// Builds one node with this object's texts for the given language, or null when there is
        /// nothing to write. Captions and descriptions are fetched with nullableWhenMissing true,
        /// so missing translations come back null. Null is returned only when the caption is empty
        /// or the current Caption text is a reserved word, and the description is also empty or
        /// reserved; otherwise the node holds the Id attribute and whichever texts are non-empty.
        /// </summary>
        internal virtual XElement TranslateElement(Language language, string elementName)
        {
            var caption = GetCaption(language, true);
            var description = GetDescription(language, true);
            if (string.IsNullOrEmpty(caption) ||
                IsReservedWord(this.Caption))
            {
                if (string.IsNullOrEmpty(description) ||
                    IsReservedWord(this.Description))
                {
                    return null;
                }
            }

            var basicNode = new XElement(elementName);

            basicNode.Add(new XAttribute("Id", Id));

            if (!string.IsNullOrEmpty(caption))
            {
                basicNode.Add(new XElement("Caption", caption));
            }

            if (!string.IsNullOrEmpty(description))
            {
                basicNode.Add(new XElement("Description", description));
            }

            return basicNode;



        }

        /// <summary>
        /// Reads a node shaped like TranslateElement's output. The Id attribute must be present and
        /// equal this object's Id, otherwise an exception is thrown; empty texts are skipped by the
        /// setters.
        /// </summary>
        internal virtual void LoadTranslatedElement(Language language, XElement xElement )
        {
            if(Convert.ToInt32(xElement.Attribute("Id").Value) != Id)
            {
                throw  new Exception("Id Missmatch while loading RawDataSetsBaseObject Language node!");
            }
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Caption")))
                SetTranslatedCaption(language,xElement.Element("Caption").Value);
            if (!StringExtension.IsObjNullOrEmpty(xElement.Element("Description")))
                SetTranslatedDescription(language,xElement.Element("Description").Value);
        }

        protected void SetIdAndName(int id, string name)
        {
            Id = id;
            Name = name;
        }

        #endregion
    }
}
