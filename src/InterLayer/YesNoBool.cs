/*
 * Wraps three two-valued enums (Yes/No, Pass/Fail, True/False) in small classes that convert
 * implicitly to and from bool and print as their English word. Each class also parses back from
 * exactly that word and can give a translated caption. The shared base holds the enum Value and
 * looks up a reserved word named after that value, either in the locked language or in a given
 * language. Each wrapper's TryParse accepts only a string object and forwards it to the matching
 * extension method in BooleanDataTypeParsers.
 */
using System;
using InterLayer.LanguageSupport;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer
{
    /// <summary>
    /// The enum member name of Value, obtained through ToString, is the key used for the
    /// translation lookup.
    /// </summary>
    public class BaseSpecialBool<T> where T : struct, IConvertible
    {
        public string Caption
        {
            get
            {
                // With no locked language the raw enum name is returned. Otherwise the translation
                // is used when one exists, with the enum name as the fallback.
                if (IntLayer.LockedLanguage != null)
                {
                    LanguageReservedWord word = IntLayer.ReservedWordsInTranslation.GetByName(this.Value.ToString(), true);
                    if (word.HasCaptionTranslation(IntLayer.LockedLanguage))
                    {
                        return word.GetCaptionTranslation(IntLayer.LockedLanguage);
                    }
                    else
                    {
                        return this.Value.ToString();
                    }
                }
                else
                {
                    return this.Value.ToString();
                }
            }
        }

        /// <summary>
        /// When nullableWhenMissing is false, the language argument is ignored and the
        /// locked-language Caption is returned. When it is true, the given language is looked up,
        /// and null, rather than the enum name, signals a missing translation.
        /// </summary>
        public string GetCaption(Language language, bool nullableWhenMissing = false)
        {
            if (nullableWhenMissing == false)
            {
                return Caption;
            }
            else
            {

                LanguageReservedWord word = IntLayer.ReservedWordsInTranslation.GetByName(this.Value.ToString(), true);
                if (word.HasCaptionTranslation(language))
                {
                    return word.GetCaptionTranslation(language);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Derived constructors always assign this. Until then it holds default(T), which for the
        /// shown enums is member 0.
        /// </summary>
        public T Value { get; set; }

    }

    public class DedicatedBoolVariants
    {
        /// <summary>
        /// Each enum lists its false-like value first, so that value is 0 and equals default(T).
        /// </summary>
        public enum PassFailEnum { Fail, Pass };
        public enum TrueFalseEnum { False, True };
        public enum YesNoBoolEnum { No, Yes };
    }

    public class YesNoBool : BaseSpecialBool<DedicatedBoolVariants.YesNoBoolEnum>
    {
        public YesNoBool()
        {
            this.Value = DedicatedBoolVariants.YesNoBoolEnum.No;
        }

        public YesNoBool(DedicatedBoolVariants.YesNoBoolEnum x)
        {
            this.Value = x;
        }

        /// <summary>
        /// Any value other than No converts to true, including a cast out-of-range number. A null x
        /// throws NullReferenceException here.
        /// </summary>
        public static implicit operator Boolean(YesNoBool x)
        {
            if (x.Value == DedicatedBoolVariants.YesNoBoolEnum.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Each conversion creates a new instance, so two conversions of the same bool give
        /// distinct objects.
        /// </summary>
        public static implicit operator YesNoBool(Boolean x)
        {
            if (x == true)
            {
                return new YesNoBool(DedicatedBoolVariants.YesNoBoolEnum.Yes);
            }
            else
            {
                return new YesNoBool(DedicatedBoolVariants.YesNoBoolEnum.No);
            }
        }

        /// <summary>
        /// Prints fixed English words rather than Caption, so the output parses back through
        /// TryParse whatever the language.
        /// </summary>
        public override String ToString()
        {
            if (this.Value == DedicatedBoolVariants.YesNoBoolEnum.No)
            {
                return "No";
            }
            else
            {
                return "Yes";
            }
        }

        /// <summary>
        /// Only an object whose runtime type is exactly String is accepted. A boxed bool or any
        /// other type fails with a null result, even when its ToString would parse.
        /// </summary>
        public static bool TryParse(Object obj, out YesNoBool result)
        {
            if (obj == null || obj.GetType() != typeof(String))
            {
                result = null;
                return false;
            }
            return BooleanDataTypeParsers.TryParse(obj.ToString(), out result);
        }
    }

    /// <summary>
    /// Follows the YesNoBool pattern, with Fail as the false value and the default.
    /// </summary>
    public class PassFailBool : BaseSpecialBool<DedicatedBoolVariants.PassFailEnum>
    {
        public PassFailBool()
        {
            this.Value = DedicatedBoolVariants.PassFailEnum.Fail;
        }

        public PassFailBool(DedicatedBoolVariants.PassFailEnum x)
        {
            this.Value = x;
        }

        public static implicit operator Boolean(PassFailBool x)
        {
            if (x.Value == DedicatedBoolVariants.PassFailEnum.Fail)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        public static implicit operator PassFailBool(Boolean x)
        {
            if (x == true)
            {
                return new PassFailBool(DedicatedBoolVariants.PassFailEnum.Pass);
            }
            else
            {
                return new PassFailBool(DedicatedBoolVariants.PassFailEnum.Fail);
            }
        }

        public override String ToString()
        {
            if (this.Value == DedicatedBoolVariants.PassFailEnum.Fail)
            {
                return "Fail";
            }
            else
            {
                return "Pass";
            }
        }

        public static bool TryParse(Object obj, out PassFailBool result)
        {
            if (obj == null || obj.GetType() != typeof(String))
            {
                result = null;
                return false;
            }
            return BooleanDataTypeParsers.TryParse(obj.ToString(), out result);
        }
    }

    public class TrueFalseBool : BaseSpecialBool<DedicatedBoolVariants.TrueFalseEnum>
    {
        /// <summary>
        /// The new Value only forwards to the base property, so access through the base type and
        /// through this type reads the same stored value.
        /// </summary>
        public new DedicatedBoolVariants.TrueFalseEnum Value { get { return base.Value; } set { base.Value = value; } }


        public TrueFalseBool()
        {
            this.Value = DedicatedBoolVariants.TrueFalseEnum.False;
        }

        public TrueFalseBool(DedicatedBoolVariants.TrueFalseEnum x)
        {
            this.Value = x;
        }

        public static implicit operator Boolean(TrueFalseBool x)
        {
            if (x.Value == DedicatedBoolVariants.TrueFalseEnum.False)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        public static implicit operator TrueFalseBool(Boolean x)
        {
            if (x == true)
            {
                return new TrueFalseBool(DedicatedBoolVariants.TrueFalseEnum.True);
            }
            else
            {
                return new TrueFalseBool(DedicatedBoolVariants.TrueFalseEnum.False);
            }
        }

        public override String ToString()
        {
            if (this.Value == DedicatedBoolVariants.TrueFalseEnum.False)
            {
                return "False";
            }
            else
            {
                return "True";
            }
        }

        public static bool TryParse(Object obj, out TrueFalseBool result)
        {
            if (obj == null || obj.GetType() != typeof(String))
            {
                result = null;
                return false;
            }
            return BooleanDataTypeParsers.TryParse(obj.ToString(), out result);
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "yes" or " Yes" fail. Null or empty input fails
    /// early, and every failure sets result to null.
    /// </summary>
    public static class BooleanDataTypeParsers
    {
        /// <summary>
        /// As extension methods these can be called as "Yes".TryParse(out YesNoBool r), and the out
        /// parameter's type picks the overload.
        /// </summary>
        public static bool TryParse(this String value, out YesNoBool result)
        {
            if (String.IsNullOrEmpty(value))
            {
                result = null;
                return false;
            }
            if (value == "No")
            {
                result = new YesNoBool(DedicatedBoolVariants.YesNoBoolEnum.No);
                return true;
            }
            if (value == "Yes")
            {
                result = new YesNoBool(DedicatedBoolVariants.YesNoBoolEnum.Yes);
                return true;
            }
            result = null;
            return false;
        }

        public static bool TryParse(this String value, out PassFailBool result)
        {
            if (String.IsNullOrEmpty(value))
            {
                result = null;
                return false;
            }
            if (value == "Fail")
            {
                result = new PassFailBool(DedicatedBoolVariants.PassFailEnum.Fail);
                return true;
            }
            if (value == "Pass")
            {
                result = new PassFailBool(DedicatedBoolVariants.PassFailEnum.Pass);
                return true;
            }
            result = null;
            return false;
        }

        public static bool TryParse(this String value, out TrueFalseBool result)
        {
            if (String.IsNullOrEmpty(value))
            {
                result = null;
                return false;
            }
            if (value == "False")
            {
                result = new TrueFalseBool(DedicatedBoolVariants.TrueFalseEnum.False);
                return true;
            }
            if (value == "True")
            {
                result = new TrueFalseBool(DedicatedBoolVariants.TrueFalseEnum.True);
                return true;
            }
            result = null;
            return false;

        }
    }
}
