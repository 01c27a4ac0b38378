/*
 * A list of items of type T that also carries a group identity (GroupGuId), a name, and a caption
 * and description held both as base text and as per-language translations keyed by language code.
 * GroupCaption and GroupDescription read and write whichever copy matches IntLayer.LockedLanguage,
 * while GetGroupCaption, GetGroupDescription and the SetTranslated methods address a given
 * language directly. ToXML, FromXML and FromSqLite move only the group's metadata, not its list
 * items, and a missing GUID on load is replaced by a random 32-character string. Tree view nodes
 * are keyed by the GUID.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using SmartHelpers.Randomizer;
using System;
using static InterLayer.InterLayer;

namespace InterLayer.BaseClasses
{
    using LanguageSupport;
    using System.Data;

    [Serializable()]
    public class GenericNamedGroup<T>:List<T>
    {
        /// <summary>
        /// Translations keyed by Language.LanguageCode; base-language text lives in the separate
        /// fields below.
        /// </summary>
        readonly Dictionary<string, string> _captionLanguageDictionary = new Dictionary<string, string>();
        readonly Dictionary<string, string> _descriptionLanguageDictionary = new Dictionary<string, string>();

        public GenericNamedGroup(string gui):base()
        {
            GroupGuId = gui;
        }

        public string GroupGuId { get; private set; }
        public string GroupName { get; set; }

        #region Captions and Values
        private string _groupCaption;
        /// <summary>
        /// This one should be used only in case of the XML root contains a
        /// Caption node. But only for the base language!!!!
        /// </summary>
        public string GroupCaption
        {
            // A stored translation is returned only when a locked language exists, is not the base
            // language, is translatable and has an entry; every other case falls back to the base
            // caption, or to GroupName when that is empty.
            get { 
                if(IntLayer.LockedLanguage != null && 
                    (!IntLayer.LockedLanguage
                        .IsBaseLanguage &&
                        IntLayer.LockedLanguage.IsTranslatable))
                        if(_captionLanguageDictionary.ContainsKey(IntLayer.LockedLanguage.LanguageCode))
                            return  _captionLanguageDictionary[IntLayer.LockedLanguage.LanguageCode];
                return !string.IsNullOrEmpty(_groupCaption) ? _groupCaption: GroupName;
            }
            // Mirrors the getter: with a translatable non-base language locked, the value becomes
            // that language's translation and the base caption is untouched; otherwise it
            // overwrites the base caption.
            set
            {
                if(IntLayer.LockedLanguage == null || 
                    IntLayer.LockedLanguage.IsBaseLanguage || 
                    !IntLayer.LockedLanguage.IsTranslatable)
                {
                    _groupCaption = value;
                }
                else
                {
                    this._captionLanguageDictionary[IntLayer.LockedLanguage.LanguageCode] = value;
                }
                    
            }
        }

        /// <summary>
        /// For a non-translatable language this gives the base caption or GroupName. For a
        /// translatable one it gives the stored translation or string.Empty, with no fallback to
        /// the base text; IsBaseLanguage is not consulted here.
        /// </summary>
        public string GetGroupCaption(Language language)
        {
            if (!language.IsTranslatable)
            {
                return string.IsNullOrEmpty(_groupCaption) ? GroupName : _groupCaption;
            }
            return _captionLanguageDictionary.ContainsKey(language.LanguageCode) ? _captionLanguageDictionary[language.LanguageCode] : string.Empty;
        }

        private string _groupDescription;
        /// <summary>
        /// This one should be used only in case of the XML root contains a
        /// Description node. But only for the base language!!!!
        /// </summary>
        public string GroupDescription
        {
            get
            {
                if (IntLayer.LockedLanguage != null && 
                    (!IntLayer.LockedLanguage
                        .IsBaseLanguage &&
                        IntLayer.LockedLanguage.IsTranslatable))
                            if (_descriptionLanguageDictionary.ContainsKey(IntLayer.LockedLanguage.LanguageCode))
                                return _descriptionLanguageDictionary[IntLayer.LockedLanguage.LanguageCode];
                // Unlike GetGroupDescription, this fallback does not substitute GroupName, so it
                // may return null.
                return _groupDescription;
            }
            set
            {
                if (IntLayer.LockedLanguage == null || 
                    IntLayer.LockedLanguage.IsBaseLanguage || 
                    !IntLayer.LockedLanguage.IsTranslatable)
                    _groupDescription = value;
                else
                    this._descriptionLanguageDictionary[IntLayer.LockedLanguage.LanguageCode] = value;
            }
        }

        public string GetGroupDescription(Language language)
        {
            if (!language.IsTranslatable)
            {
                return string.IsNullOrEmpty(_groupDescription) ? GroupName : _groupDescription;
            }
            return _descriptionLanguageDictionary.ContainsKey(language.LanguageCode) ? _descriptionLanguageDictionary[language.LanguageCode] : string.Empty;
        }
        #endregion

        #region XMLHandler

        /// <summary>
        /// Caption and description are read through the locked-language getters, so the written
        /// text depends on IntLayer.LockedLanguage at call time; pIndex records the group's
        /// position.
        /// </summary>
        internal XElement ToXML(int possitionIndex)
        {
            var element = new XElement("GenericGroup");

            element.Add(new XAttribute("pIndex", possitionIndex));

            element.Add(new XElement("GroupGuId", this.GroupGuId));
            element.Add(new XElement("GroupName", this.GroupName));
            element.Add(new XElement("GroupCaption", this.GroupCaption));
            element.Add(new XElement("GroupDescription", this.GroupDescription));

            return element;
        }

        /// <summary>
        /// GroupName must be present, since its Value is read without a null check. A missing
        /// caption or description is set to GroupName, and both go through the setters, so with a
        /// translatable non-base language locked they are stored as that language's translation
        /// rather than the base text.
        /// </summary>
        internal static GenericNamedGroup<T> FromXML(XElement xElement)
        {
            string guidKey;

            if (xElement.Element("GroupGuId") != null)
                guidKey = xElement.Element("GroupGuId").Value;
            else
                guidKey = StringRandomizer.RandomStringUpperLower(32, true);

            var group = new GenericNamedGroup<T>(guidKey);
            group.GroupName = xElement.Element("GroupName").Value;

            if (xElement.Element("GroupCaption") != null)
                group.GroupCaption = xElement.Element("GroupCaption").Value; 
            else
                group.GroupCaption = group.GroupName;

            if (xElement.Element("GroupDescription") != null)
                group.GroupDescription = xElement.Element("GroupDescription").Value;
            else
                group.GroupDescription = group.GroupName;

            return group;
        }

        /// <summary>
        /// The group name comes from the Name column, which must exist. An absent or empty Caption
        /// or Description column falls back to GroupName through the same language-aware setters as
        /// FromXML.
        /// </summary>
        internal static GenericNamedGroup<T> FromSqLite(DataRow row)
        {
            string guidKey;
            if (row.Table.Columns.Contains("GroupGuId"))
                guidKey = row["GroupGuId"].ToString();
            else
                guidKey = StringRandomizer.RandomStringUpperLower(32, true);


            var group = new GenericNamedGroup<T>(guidKey) { GroupName = row["Name"].ToString() };


            if (row.Table.Columns.Contains("Caption") &&
                !string.IsNullOrEmpty(row["Caption"].ToString()))
                group.GroupCaption = row["Caption"].ToString();
            else
                group.GroupCaption = group.GroupName;

            if (row.Table.Columns.Contains("Description") &&
                !string.IsNullOrEmpty(row["Description"].ToString()))
                group.GroupDescription = row["Description"].ToString();
            else
                group.GroupDescription = group.GroupName;

            return group;
        }
        #endregion


        #region TreeViewHandler
        /// <summary>
        /// The node key joins arg and GroupGuId, so it stays distinct per group even when names
        /// repeat. With a locked language whose Id is 0 or more, the text shows the caption in
        /// brackets, e.g. Sizes [Tailles]; otherwise only GroupName.
        /// </summary>
        public CTreeNode ToTreeViewStructure(string arg)
        {
            var nodeName = $"GeneralGroup.{arg}.{GroupGuId}";

            var node = new CTreeNode($"GeneralGroup.{"DataBaseParametersGroups"}.{GroupName}")
            {
                Name = nodeName,
                ForeColor = System.Drawing.Color.SlateGray,
                Tag = this
            };

            if(IntLayer.LockedLanguage != null && IntLayer.LockedLanguage.Id > -1)
            {
                node.Text = GroupName + $" [{GroupCaption}]";
            }
            else
            {
                node.Text = GroupName;
            }
            return node;
        }
        #endregion

        /// <summary>
        /// Builds an empty group under the given key, named NewGroup plus the current second (0 to
        /// 59) plus the source name, e.g. NewGroup7Sizes at second 7 for Sizes. Caption and
        /// description pass through the locked-language getters and setters, and no list items are
        /// copied.
        /// </summary>
        public static GenericNamedGroup<T> CreateNewEmptyGenericNamedGroup(string gui, GenericNamedGroup<T> group)
        {
            return new GenericNamedGroup<T>(gui)
            {
                GroupName = $"NewGroup{DateTime.Now.Second}{@group.GroupName}",
                GroupCaption = group.GroupCaption,
                GroupDescription = group.GroupDescription
            };
        }

        public override string ToString()
        {
            return $"Group Name: {GroupName}";
        }

        /// <summary>
        /// Returns without storing only when the language is both non-translatable and has a
        /// negative Id; otherwise it adds or overwrites the entry, empty values included.
        /// </summary>
        public void SetTranslatedCaption(Language language, string value)
        {
            if (!language.IsTranslatable && language.Id < 0)
                return;
            if (!_captionLanguageDictionary.ContainsKey(language.LanguageCode))
                _captionLanguageDictionary.Add(language.LanguageCode,value);
            else
                _captionLanguageDictionary[language.LanguageCode] = value;
        }

        /// <summary>
        /// Same rule as SetTranslatedCaption, applied to the description dictionary.
        /// </summary>
        public void SetTranslatedDescription(Language language, string value)
        {
            if (!language.IsTranslatable && language.Id < 0)
                return;
            if( !_descriptionLanguageDictionary.ContainsKey(language.LanguageCode))
                _descriptionLanguageDictionary.Add(language.LanguageCode, value);
            else
                _descriptionLanguageDictionary[language.LanguageCode] = value;
        }
    }
}
