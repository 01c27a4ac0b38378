/*
 * Converts values between the program and the InterLayer library: data-type ids, status elements,
 * cultures and regions. SetInterlayerLanguage is the one member that changes state outside its
 * return value. ParseLang turns a culture's three-letter language name into a library Language,
 * and the library loads and locks it only when the name is known and differs from the locked
 * language.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.BaseClasses.Regions;
using InterLayer.LanguageSupport;
using Manager.Util;

namespace Manager.AppUtility
{
    public static class InterlayerUtils
    {
        /// <summary>
        /// True only for the three listed WellKnownDataType members; any other id, known or not,
        /// gives false.
        /// </summary>
        public static bool IsDateType(int typeId)
        {
            return (typeId == (int)WellKnownDataType.DateTimeFormat || typeId == (int)WellKnownDataType.DateTimeAndFormat || typeId == (int)WellKnownDataType.NetTimeAndFormat);
        }

        /// <summary>
        /// A null element, or text that TryParse cannot match to a GenStatus member, gives
        /// GenStatus.Ok. Numeric text such as "99" still parses, even when no member has that
        /// value.
        /// </summary>
        public static GeneralStatus GetGeneralStatus(XElement status)
        {
            if (status == null)
            {
                return GenStatus.Ok;
            }
            var genStatus = GenStatus.Ok;
            if (Enum.TryParse(status.Value, out genStatus))
            {
                return genStatus;
            }
            return GenStatus.Ok;
        }

        /// <summary>
        /// True when the culture maps to a known language, even if nothing had to be loaded. False
        /// for an unknown name, or when any step throws, including a null cInfo.
        /// </summary>
        public static bool SetInterlayerLanguage(CultureInfo cInfo)
        {
            bool result = false;
            try
            {
                Language lang = ParseLang(cInfo.ThreeLetterISOLanguageName, out result);
                if (result)
                {
                    // Cultures that share a three-letter name, e.g. de-DE and de-AT both giving
                    // "deu", map to the same Language, so switching from one to the other loads
                    // nothing.
                    if (lang != global::InterLayer.InterLayer.IntLayer.LockedLanguage)
                    {
                        global::InterLayer.InterLayer.IntLayer.LoadAndLockLanguage(lang);
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the 16-entry name-to-code map on every call, then resolves the code through the
        /// library's language list. An unknown or null name sets parsed to false and returns the
        /// en_us language instead, which SetInterlayerLanguage then ignores.
        /// </summary>
        private static Language ParseLang(string inpteLanguageName, out bool parsed)
        {
            var dict = new System.Collections.Generic.Dictionary<string, int>();
            dict.Add(ResourceDealer.LanguagesResources.en_us, ResourceDealer.LanguagesIntegerCodes.code_en_us);
            dict.Add(ResourceDealer.LanguagesResources.ru_ru, ResourceDealer.LanguagesIntegerCodes.code_ru_ru);
            dict.Add(ResourceDealer.LanguagesResources.en_au, ResourceDealer.LanguagesIntegerCodes.code_en_au);
            dict.Add(ResourceDealer.LanguagesResources.de_de, ResourceDealer.LanguagesIntegerCodes.code_de_de);
            dict.Add(ResourceDealer.LanguagesResources.es_es, ResourceDealer.LanguagesIntegerCodes.code_es_es);
            dict.Add(ResourceDealer.LanguagesResources.es_mx, ResourceDealer.LanguagesIntegerCodes.code_es_mx);
            dict.Add(ResourceDealer.LanguagesResources.fr_ca, ResourceDealer.LanguagesIntegerCodes.code_fr_ca);
            dict.Add(ResourceDealer.LanguagesResources.fr_fr, ResourceDealer.LanguagesIntegerCodes.code_fr_fr);
            dict.Add(ResourceDealer.LanguagesResources.pl_pl, ResourceDealer.LanguagesIntegerCodes.code_pl_pl);
            dict.Add(ResourceDealer.LanguagesResources.pt_br, ResourceDealer.LanguagesIntegerCodes.code_pt_br);
            dict.Add(ResourceDealer.LanguagesResources.sk_sk, ResourceDealer.LanguagesIntegerCodes.code_sk_sk);
            dict.Add(ResourceDealer.LanguagesResources.hr_hr, ResourceDealer.LanguagesIntegerCodes.code_hr_hr);
            dict.Add(ResourceDealer.LanguagesResources.it_it, ResourceDealer.LanguagesIntegerCodes.code_it_it);
            dict.Add(ResourceDealer.LanguagesResources.hu_hu, ResourceDealer.LanguagesIntegerCodes.code_hu_hu);
            dict.Add(ResourceDealer.LanguagesResources.sv_se, ResourceDealer.LanguagesIntegerCodes.code_sv_se);
            dict.Add(ResourceDealer.LanguagesResources.tr_tr, ResourceDealer.LanguagesIntegerCodes.code_tr_tr);
            try
            {
                parsed = true;
                return global::InterLayer.InterLayer.IntLayer.Languages.GetById(dict[inpteLanguageName]);
            }
            catch
            {
                parsed = false;
                return global::InterLayer.InterLayer.IntLayer.Languages.GetById(ResourceDealer.LanguagesIntegerCodes.code_en_us);
            }
        }

        public static TypedBindingList<SimpleNode> ToTypedBindingList(this SimpleNodes source)
        {
            string[] names = new string[1];
            names[0] = "CheckedState";
            return new TypedBindingList<SimpleNode>(source, names, "Id");
        }

        /// <summary>
        /// The key is the plain sum of the region's Id and its scheme's Id, e.g. region 3 in scheme
        /// 10 gives 13. A region with no scheme throws ArgumentNullException, and a null
        /// childRegion fails on the GetScheme call.
        /// </summary>
        public static Int32 ToRegionKey(this DataBaseRegion childRegion)
        {
            if (childRegion.GetScheme() == null)
            {
                throw new ArgumentNullException("childRegion is null");
            }
            return childRegion.Id + childRegion.GetScheme().Id;
        }
    }
}
