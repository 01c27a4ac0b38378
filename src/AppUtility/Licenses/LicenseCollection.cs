/*
 * Keeps licenses grouped by instrument serial number. LicenseCollection.Add parses a "key|serial"
 * string and removes the spaces from the key. It cuts a segment from the key using an offset and
 * length read from resources. It matches that segment against the string form of each feature set
 * in the FeatureSetList instance. On a match it appends a LicenseKey to the first instrument with
 * that serial, or creates a new instrument. Lookups and counts scan the list linearly by serial.
 */
using System;
using System.ComponentModel;
using System.Linq;
using App.Resources;
using Manager.AppUtility.Licenses;

namespace AppUtility.Licenses
{
    public class InstrumentLicense
    {
        private string _SerialNumber;
        /// <summary>
        /// Starts empty, but the constructor always adds one key; as a BindingList, additions raise
        /// list-change notifications.
        /// </summary>
        private BindingList<LicenseKey> _LicenseKeys = new BindingList<LicenseKey>();

        public InstrumentLicense(string licenseKey, string serialNumber, FeatureSet featureSet)
        {
            SerialNumber = serialNumber;
            this.LicenseKeys.Add(new LicenseKey(this, licenseKey, featureSet));
        }
        public BindingList<LicenseKey> LicenseKeys
        {
            get { return _LicenseKeys; }
            set { _LicenseKeys = value; }
        }

        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// With the flag set, returns one "key, serial" string per key, in list order; otherwise a
        /// one-element array holding just the serial number.
        /// </summary>
        internal string[] ExportKeys(bool bIncludeFeatureSets)
        {
            if (bIncludeFeatureSets)
            {// each array element holds a key and the serial number of this instrument
                string[] infoStr = new string[this.LicenseKeys.Count];

                int i = 0;
                foreach (LicenseKey lk in this.LicenseKeys)
                {
                    infoStr[i++] = lk.Key.ToString() + ", " + this.SerialNumber;
                }
                return infoStr;
            }
            else
            {
                return new string[] { SerialNumber };
            }
        }
    }

    public class LicenseCollection : BindingList<InstrumentLicense>
    {
        public LicenseCollection() : base() { }

        /// <summary>
        /// Expects "key|serial", and any text after a second '|' is ignored. Returns false when no
        /// feature set matches or when any step throws, such as on input without '|' or a key
        /// shorter than the offset plus length.
        /// </summary>
        public bool Add(string licenseSerialCombo)
        {
            bool flag;
            try
            {
                string str = "";
                string serial = "";
                string[] licenseSerial = licenseSerialCombo.Split(new char[] { '|' });
                str = licenseSerial[0].Trim();
                serial = licenseSerial[1].Trim();
                // For example, "AB CD" becomes "ABCD" before Substring, while str, which is stored
                // as the key, keeps its inner spaces.
                string licenseKey = str.Trim().Replace(" ", "").Substring(ResourceReader.ReadInt32(128), ResourceReader.ReadInt32(132));

                FeatureSetList list = FeatureSetList.Instance;
                // Only the first feature set whose string equals the cut segment is used.
                FeatureSet featureSet = list.FeatureSets.FirstOrDefault<FeatureSet>(p => p.ToString() == licenseKey);
                if (featureSet != null)
                {
                    // this code makes sure that the instrument has all the features enabled that the key unlocks.
                    foreach (InstrumentLicense il in this)
                    {
                        // The first instrument with this exact serial receives the key, and an
                        // identical key already present is not checked for.
                        if (il.SerialNumber == serial)
                        {
                            il.LicenseKeys.Add(new LicenseKey(il, str, featureSet));
                            return true;
                        }
                    }
                    // Because the argument is an InstrumentLicense, this resolves to the inherited
                    // BindingList Add, not the string overload.
                    this.Add(new InstrumentLicense(str, serial, featureSet));
                    return true;

                }
                return false;
            }
            catch
            {
                flag = false;
            }
            return flag;
        }


        public bool ContainsLicenseKey(string licenseKey)
        {
            foreach (InstrumentLicense item in this)
            {
                // Spaces are removed from the argument only, and stored keys are compared as
                // stored.
                if (item.LicenseKeys.Any<LicenseKey>(k => k.Key == licenseKey.Replace(" ", "")))
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// This indexer gets a license by serial number
        /// </summary>
        public InstrumentLicense this[string serialNumber]
        {
            get
            {
                foreach (InstrumentLicense inst in this)
                {
                    // Both sides are trimmed, so " 123" matches "123"; the first match wins, and
                    // null is returned when there is none.
                    if (inst.SerialNumber.Trim() == serialNumber.Trim())
                        return inst;
                }
                return null;
            }
        }



        /// <summary>
        /// This indexer returns the first Instrument License with the provided serial number; the feature set is not checked
        /// </summary>
        public InstrumentLicense this[string serialNumber, FeatureSet featureSet]
        {
            get
            {
                return (this.Where(il => il.SerialNumber.Trim() == serialNumber).FirstOrDefault());
            }
        }

        /// <summary>
        /// Counts every match instead of stopping at the first, since instruments added through the
        /// inherited Add can repeat a serial.
        /// </summary>
        public int getNumberOfSameSerial(String serialNumber)
        {
            int counter = 0;
            foreach (InstrumentLicense lic in this)
            {
                if (lic.SerialNumber.Trim() == serialNumber.Trim())
                {
                    counter += 1;
                }
            }
            return counter;
        }
    }
}
