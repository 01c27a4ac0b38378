/*
 * Holds one licensed bundle of features as a mutable data object: a profile and type pair, a name
 * and profile code, the Features list, and lists of certificate ids and names, licenses and
 * aircraft registrations. LicenseTable reads Features, SupportedCertificatesIds and
 * SupportedCertificateNames from a key's set, and uses the first certificate name as the expected
 * hash string for a serial and profile code.
 */
namespace AppUtility.Licenses
{
    using System.Collections.Generic;

    public class FeatureSet
    {
        private string _name;

        private string _profilCode;

        private FeatureSetEnums.FeatureSetType _type;

        private FeatureSetEnums.FeatureSetProfil _profil;

        private Features _features;

        /// <summary>
        /// The list fields start empty rather than null, so a fresh instance can be enumerated at
        /// once; the setters can still replace them with null.
        /// </summary>
        private List<int> _supportedCertificatesIds = new List<int>();

        private List<string> _supportedCertificateNames = new List<string>();

        private List<string> _licenses = new List<string>();

        private List<string> _aircraftRegistrations = new List<string>();

        private string _infoBulleSimple;

        private string _infoBullePlus;

        public FeatureSet()
        {
            // Only this constructor creates the Features list; the two-argument constructor chains
            // here so both start with an empty list.
            _features = new Features();
        }

        public FeatureSet(FeatureSetEnums.FeatureSetProfil featureSetProfil, FeatureSetEnums.FeatureSetType featureSetType)
            : this()
        {
            _profil = featureSetProfil;
            _type = featureSetType;
        }

        /// <summary>
        /// Static shorthand for the two-argument constructor; other members keep their defaults.
        /// </summary>
        public static FeatureSet New(FeatureSetEnums.FeatureSetProfil featureSetProfil, FeatureSetEnums.FeatureSetType featureSetType)
        {
            return new FeatureSet(featureSetProfil, featureSetType);
        }

        public string Name { get => _name; set => _name = value; }

        public string ProfilCode { get => _profilCode; set => _profilCode = value; }

        public FeatureSetEnums.FeatureSetType SetType { get => _type; set => _type = value; }

        public FeatureSetEnums.FeatureSetProfil Profil { get => _profil; set => _profil = value; }

        public Features Features { get => _features; set => _features = value; }

        public List<int> SupportedCertificatesIds { get => _supportedCertificatesIds; set => _supportedCertificatesIds = value; }

        public List<string> SupportedCertificateNames { get => _supportedCertificateNames; set => _supportedCertificateNames = value; }

        public List<string> Licenses { get => _licenses; set => _licenses = value; }

        public List<string> AircraftRegistrations { get => _aircraftRegistrations; set => _aircraftRegistrations = value; }

        public string InfoBulleSimple { get => _infoBulleSimple; set => _infoBulleSimple = value; }

        public string InfoBullePlus { get => _infoBullePlus; set => _infoBullePlus = value; }
    }
}
