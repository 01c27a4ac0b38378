using System;
using InterLayer.LanguageSupport;
using static InterLayer.InterLayer;

namespace InterLayer.Common.Statuses
{
    /// <summary>
    /// GlobalEnum for check when we want to know if main oject doesnt have some issues during
    /// rollback or next same operation, since here we are using external objects which can
    /// have circular references.
    /// </summary>
    public class BaseSpecialEnums<T> where T : struct, IConvertible
    {
        ///<summary> Name of the check </summary>
        public T Value { get; set; }

        ///<summary> Caption shown when it fails </summary>
        public string Caption
        {
            get
            {

                if (IntLayer.LockedLanguage != null && IntLayer.LockedLanguage.IsTranslatable)
                {
                    var result = IntLayer.ReservedWordsInTranslation.GetByName(Value.ToString(), true);

                    return result.HasCaptionTranslation(IntLayer.LockedLanguage)
                        ? result.GetCaptionTranslation(IntLayer.LockedLanguage)
                        : Value.ToString();
                }

                return Value.ToString();
            }
        }

        /// <summary>
        /// Converts global enum to local language caption
        /// </summary>
        public string GetCaption(Language language, bool nullableWhenMissing = false)
        {
            if (!nullableWhenMissing)
                return language != null && language.IsTranslatable
                    ? GetCaption(language, true) ?? Value.ToString()
                    : Value.ToString();

            var result = IntLayer.ReservedWordsInTranslation.GetByName(Value.ToString(), true);

            return result.HasCaptionTranslation(language)
                ? result.GetCaptionTranslation(language)
                : null;
        }
    }
}
