namespace ResourceDealer
{
    /// <summary>
    /// Three-letter names of the program's languages, as a culture gives them
    /// (CultureInfo.ThreeLetterISOLanguageName; the regional variants by their Windows names).
    /// </summary>
    public static class LanguagesResources
    {
        public const string en_us = "eng";
        public const string ru_ru = "rus";
        public const string en_au = "ena";
        public const string de_de = "deu";
        public const string es_es = "spa";
        public const string es_mx = "esm";
        public const string fr_ca = "frc";
        public const string fr_fr = "fra";
        public const string pl_pl = "pol";
        public const string pt_br = "por";
        public const string sk_sk = "slk";
        public const string hr_hr = "hrv";
        public const string it_it = "ita";
        public const string hu_hu = "hun";
        public const string sv_se = "swe";
        public const string tr_tr = "tur";
    }

    /// <summary>
    /// Ids of the program's languages in the InterLayer language list (the Windows LCIDs).
    /// </summary>
    public static class LanguagesIntegerCodes
    {
        public const int code_en_us = 1033;
        public const int code_ru_ru = 1049;
        public const int code_en_au = 3081;
        public const int code_de_de = 1031;
        public const int code_es_es = 3082;
        public const int code_es_mx = 2058;
        public const int code_fr_ca = 3084;
        public const int code_fr_fr = 1036;
        public const int code_pl_pl = 1045;
        public const int code_pt_br = 1046;
        public const int code_sk_sk = 1051;
        public const int code_hr_hr = 1050;
        public const int code_it_it = 1040;
        public const int code_hu_hu = 1038;
        public const int code_sv_se = 1053;
        public const int code_tr_tr = 1055;
    }
}
