/*
 * Describes one language the application can be translated into and moves it between XML, database
 * rows and a save check. ToXml and FromXml form a pair: an element written by one is read back by
 * the other, and IsBaseLanguage is written only when it is true. FromDataRow builds on the DataRow
 * constructor and then fills the code and both flags from their own columns. IsSavable compares
 * the language with the global IntLayer.Languages list, so that list must already hold the other
 * languages for the uniqueness check to work.
 */
using InterLayer.BaseClasses;
using InterLayer.Common.Errors;
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using SmartHelpers;

namespace InterLayer.LanguageSupport
{
  public class Language : DataSetsBaseObject<Language>
  {
    public const string TAG = "Language";
    public string LanguageCode { get; set; }
    public string LanguagePackFolder { get; set; }

    public bool IsBaseLanguage { get; private set; }

    /// <summary>
    /// Builds file names by turning hyphens into underscores, so "en-US" gives "en_US". A null
    /// LanguageCode throws here.
    /// </summary>
    public string LanguageCodeForFiles => LanguageCode.Replace("-", "_");
    /// <summary>
    /// Starts true under every constructor, so a language counts as translatable unless a
    /// constructor argument, XML or a data row says otherwise.
    /// </summary>
    private bool _isTranslatable = true;

    public bool IsTranslatable
    {
      get { return _isTranslatable; }
      private set { _isTranslatable = value; }
    }

    public Language(int id, string name) : base(id, name)
    { }
    public Language(int id, string name, bool isBase = false, bool isTraslatable = true) : base(id, name)
    { IsBaseLanguage = isBase; _isTranslatable = isTraslatable; }

    public Language(int id, string name, Language parrent) : base(id, name, parrent)
    { }

    public Language(XElement xElement) : base(xElement)
    { }

    public Language(DataRow sqlDataRow) : base(sqlDataRow)
    {
      IsTranslatable = Convert.ToBoolean(sqlDataRow["IsTranslatable"].ToString());
    }

    public XElement ToXml(string baseElement)
    {
      XElement xEl = new XElement(baseElement, new XAttribute("Id", Id));
      xEl.Add(new XElement("Name", Name));
      xEl.Add(new XElement("LanguageCode", LanguageCode));
      xEl.Add(new XElement("LanguagePackFolder", LanguagePackFolder));
      xEl.Add(new XElement("Caption", Caption));
      xEl.Add(new XElement("Description", Description));

      // Written only when true, and FromXml treats a missing element as false.
      if (IsBaseLanguage)
        xEl.Add(new XElement("IsBaseLanguage", true));

      xEl.Add(new XElement("IsTranslatable", IsTranslatable));

      return xEl;
    }

    /// <summary>
    /// Reads the Id attribute and the Name, Caption, Description, LanguageCode and
    /// LanguagePackFolder elements directly, so all of them must exist. The parent is always
    /// cleared.
    /// </summary>
    public static Language FromXml(XElement xElement)
    {
      int xid = Convert.ToInt32(xElement.Attribute("Id").Value);

      var name = xElement.Element("Name").Value;

      Language lang = new Language(xid, name);
      lang.Caption = xElement.Element("Caption").Value;
      lang.Description = xElement.Element("Description").Value;
      lang.LanguageCode = xElement.Element("LanguageCode").Value;
      lang.LanguagePackFolder = xElement.Element("LanguagePackFolder").Value;
      lang.Parrent = null;

      // IsBaseLanguage and IsTranslatable are optional and keep their defaults, false and true,
      // when absent.
      if (!xElement.Element("IsBaseLanguage").IsObjNullOrEmpty())
      {
        lang.IsBaseLanguage = Convert.ToBoolean(xElement.Element("IsBaseLanguage").Value);
      }

      if (!xElement.Element("IsTranslatable").IsObjNullOrEmpty())
      {
        lang.IsTranslatable = Convert.ToBoolean(xElement.Element("IsTranslatable").Value);
      }

      return lang;
    }

    public static Language FromDataRow(DataRow sqlDataRow)
    {
      return new Language(sqlDataRow)
      {
        LanguageCode = sqlDataRow["Code"].ToString(),
        IsTranslatable = Convert.ToBoolean(sqlDataRow["IsTranslatable"].ToString()),
        IsBaseLanguage = Convert.ToBoolean(sqlDataRow["IsBaseLanguage"].ToString())
      };
    }

    #region Overrided Methods
    /// <summary>
    /// Runs every check and collects each failure, so an empty list means the language may be
    /// saved.
    /// </summary>
    public override SavableErrors IsSavable()
    {
      SavableErrors retList = new SavableErrors();

      if (string.IsNullOrEmpty(Name)) retList.Add(new SavableError(TAG, string.Empty, Id, -1, SavableErrorEnum.MissingOrNull, "Name"));
      if (string.IsNullOrEmpty(Caption)) retList.Add(new SavableError(TAG, string.Empty, Id, -1, SavableErrorEnum.MissingOrNull, "Caption"));
      if (string.IsNullOrEmpty(LanguageCode)) retList.Add(new SavableError(TAG, string.Empty, Id, -1, SavableErrorEnum.MissingOrNull, "LanguageCode"));

      // Unique language code
      if (InterLayer.IntLayer.Languages.Any((x) => (string.CompareOrdinal(x.LanguageCode, LanguageCode) == 0) && (x.Id != Id)))
      {
        // A code counts as a duplicate only when a language with a different Id has an
        // ordinal-equal code. A language already in the list therefore does not flag itself, and
        // "en" and "EN" count as different codes.
        retList.Add(new SavableError(TAG, string.Empty, Id, -1, SavableErrorEnum.WrongValue, "LanguageCode not eunique!"));
      }
      // ansi chars availability check
      if (!SmartHelpers.RegexMatch.TextContainsOnlyCharachters(LanguageCode, "a-z", "A-Z", "0-9", "-"))
      {
        retList.Add(new SavableError(TAG, string.Empty, Id, -1, SavableErrorEnum.WrongValue, "Text (LanguageCode) contains illegal chars!"));
      }
      if (!SmartHelpers.RegexMatch.TextContainsOnlyAnsiCcharachters(Name))
      {
        retList.Add(new SavableError(TAG, string.Empty, Id, -1, SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));
      }
      return retList;
    }
    #endregion
  }
}
