/*
 * Models installed licenses as instruments, each identified by a serial number and owning a
 * BindingList of keys. Each key links back to its instrument and to the feature set it unlocks.
 * LicenseCollection turns "serial;key" text into these objects, grouping keys under an existing
 * instrument when the serial already appears. BindingList lets bound UI controls see additions as
 * they happen.
 */
using System.ComponentModel;
using System.Linq;
using Manager.AppUtility.Licenses;

namespace AppUtility.Licenses
{
    public class LicenseKey
    {
        private InstrumentLicense instrLicense;
        private string key;
        private FeatureSet featureSet;

        public LicenseKey()
        {
        }

        public LicenseKey(InstrumentLicense instLicense, string licenseKey, FeatureSet featureSet) : this()
        {
            this.instrLicense = instLicense;
            this.key = licenseKey;
            this.featureSet = featureSet;
        }

        public InstrumentLicense InstrLicense { get => instrLicense; set => instrLicense = value; }

        public string Key { get => key; set => key = value; }

        public FeatureSet FeatureSet { get => featureSet; set => featureSet = value; }

        public FeatureSet SetList { get => featureSet; }

        public string ProfilCode { get => key; }
    }

    public class InstrumentLicense
    {
        private string _SerialNumber;
        private BindingList<LicenseKey> _LicenseKeys = new BindingList<LicenseKey>();

        public InstrumentLicense(string licenseKey, string serialNumber, FeatureSet featureSet)
        {
            SerialNumber = serialNumber;
            // Every instrument starts with one key, which holds a reference back to this
            // instrument.
            this.LicenseKeys.Add(new LicenseKey(this, licenseKey, featureSet));
        }

        public BindingList<LicenseKey> LicenseKeys { get => _LicenseKeys; set => _LicenseKeys = value; }

        public string SerialNumber { get => _SerialNumber; set => _SerialNumber = value; }
    }

    public class LicenseCollection : BindingList<InstrumentLicense>
    {
        public LicenseCollection() : base() { }

        /// <summary>
        /// Adds a "serial;key" pair when one of the known feature sets matches the key.
        /// </summary>
        public bool Add(string serialLicenseCombo)
        {
            try
            {
                // With no ';' the split leaves one part, so reading serialLicense[1] throws and
                // the catch returns false; a null argument ends the same way.
                string[] serialLicense = serialLicenseCombo.Split(new char[] { ';' });
                string serial = serialLicense[0].Trim();
                // Spaces and dashes are removed from the key, so " 12-34 56" becomes "123456"
                // before any matching.
                string key = serialLicense[1].Trim().Replace(" ", "").Replace("-", "");

                // Picks the first feature set whose non-empty profile code occurs anywhere inside
                // the normalised key; with none, the pair is rejected and nothing is added.
                FeatureSet featureSet = FeatureSetList.Instance.FeatureSets.FirstOrDefault(p => !string.IsNullOrEmpty(p.ProfilCode) && key.Contains(p.ProfilCode));
                if (featureSet == null)
                {
                    return false;
                }

                InstrumentLicense license = this[serial];
                if (license != null)
                {
                    license.LicenseKeys.Add(new LicenseKey(license, key, featureSet));
                }
                else
                {
                    this.Add(new InstrumentLicense(key, serial, featureSet));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool ContainsLicenseKey(string licenseKey)
        {
            // Only spaces are removed from the argument, so a key given with dashes does not match
            // the dash-free keys that Add stores.
            return this.Any(item => item.LicenseKeys.Any(k => k.Key == licenseKey.Replace(" ", "")));
        }

        public InstrumentLicense this[string serialNumber]
        {
            // Both sides are trimmed before comparing; the first matching instrument is returned,
            // or null when none matches.
            get { return this.FirstOrDefault(inst => inst.SerialNumber.Trim() == serialNumber.Trim()); }
        }
    }
}
