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
        }

        public enum Mode
        {
            Allow = 0,
            Denied = 1,
        }
    }
}
