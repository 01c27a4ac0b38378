/*
 * Groups the enumerations that classify a feature set by type and regional profile, plus the Mode
 * of each feature.
 */
namespace AppUtility.Licenses
{
    public class FeatureSetEnums
    {
        public enum FeatureSetType
        {
            Demo = 0,
            Basic = 1,
            Pro = 2,
            Enterprise = 3,
            FeatureReady = 4,
            ERP = 5,
            OEM = 6,
            CB = 7,
        }

        public enum FeatureSetProfil
        {
            Demo = 0,
            UK = 1,
            UK_NICEIC = 2,
            EU = 3,
            ZALVITRO = 4,
            HUN = 5,
            FIN = 6,
            DEU = 7,
            SLO = 8,
            CH = 9,
            AUT = 10,
            ERP4 = 11,
            RotorWing = 12,
            Standard = 13,
        }

        public enum Mode
        {
            Allow = 0,
            Denied = 1,
            /// <summary>
            /// Mode has two distinct values: On, Enabled and Included equal Allow (0), Disabled
            /// equals Denied (1), so a check against Allow also matches those aliases.
            /// </summary>
            On = Allow,
            Enabled = Allow,
            Included = Allow,
            Disabled = Denied,
        }
    }
}
