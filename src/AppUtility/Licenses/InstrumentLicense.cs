/*
 * Exposes license keys of an InstrumentLicense through the System.ComponentModel type-description
 * system. LicenseKey ties one key string to its owning license and the feature set it belongs to.
 * LicenseTypeDescriptorProvider wraps the type descriptor already registered for InstrumentLicense
 * in a LicenseTypeDescriptor, which narrows the property list to one entry chosen by a
 * string-table name. LicensePropertyDescriptor, named after a feature set profile, reads a license
 * by searching its Keys for the key whose profile maps to that name.
 */
namespace AppUtility.Licenses
{
    using App.Resources;
    using AppUtility;
    using Manager.AppUtility.Licenses;
    using Manager.Client.BusinessEntity;
    using Manager.Util;
    using System;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Plain holder whose three fields are set by the full constructor or through the public
    /// setters.
    /// </summary>
    public class LicenseKey
    {
        private InstrumentLicense instrLicense;
        private string key;
        private Manager.AppUtility.Licenses.FeatureSet featureSet;

        public LicenseKey()
        {
        }

        public LicenseKey(InstrumentLicense instLicense, string licenseKey, Manager.AppUtility.Licenses.FeatureSet featureSet) : this()
        {
            this.instrLicense = instLicense;
            this.key = licenseKey.GetValueOrDefault(StringTable.ReadString(67), "");
            this.featureSet = featureSet;
        }

        public InstrumentLicense InstrLicense
        {
            get
            {
                return this.instrLicense;
            }
            set
            {
                this.instrLicense = value;
            }
        }

        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        public Manager.AppUtility.Licenses.FeatureSet FeatureSet
        {
            get
            {
                return this.featureSet;
            }
            set
            {
                this.featureSet = value;
            }
        }
    }

    /// <summary>
    /// The descriptor's Name acts as the profile label whose key GetValue reports.
    /// </summary>
    public class LicensePropertyDescriptor : PropertyDescriptor
    {
        public LicensePropertyDescriptor(string name) : base(name, null)
        {
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(InstrumentLicense);
            }
        }

        /// <summary>
        /// Walks license.Keys in order and returns the Key of the first entry whose profile label
        /// equals Name, or an empty string when Keys is empty or nothing matches. Example: for a
        /// descriptor named "uk" and keys with profiles Demo then UK, Demo maps to "free" and is
        /// skipped, and UK maps to "uk" and returns its key. UK_NICEIC maps to "uk_niceic", so it
        /// never matches "uk".
        /// </summary>
        public override object GetValue(object component)
        {
            InstrumentLicense license = (InstrumentLicense) component;
            string featureSetProfil = "";
            foreach (LicenseKey key in license.Keys)
            {
                switch (key.FeatureSet.Profil)
                {
                    case FeatureSetEnums.FeatureSetProfil.Demo:
                        featureSetProfil = "free";
                        break;

                    case FeatureSetEnums.FeatureSetProfil.UK:
                        featureSetProfil = "uk";
                        break;

                    case FeatureSetEnums.FeatureSetProfil.UK_NICEIC:
                        featureSetProfil = "uk_niceic";
                        break;

                    // Every other profile gets the same string-table label, so such keys only
                    // match a descriptor named with that entry.
                    default:
                        featureSetProfil = StringTable.ReadString(316);
                        break;
                }
                try
                {
                    // String equality here is ordinal and case-sensitive, so labels must match
                    // exactly.
                    if (featureSetProfil == this.Name)
                    {
                        return key.Key;
                    }
                }
                catch (Exception exception)
                {
                    Debug.WriteError(exception.ToString());
                    return "";
                }
            }
            return "";
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(int);
            }
        }

        /// <summary>
        /// Resetting has no effect on the license.
        /// </summary>
        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        /// <summary>
        /// Writes are ignored, in line with IsReadOnly returning true.
        /// </summary>
        public override void SetValue(object component, object value)
        {
        }
    }

    public class LicenseTypeDescriptor : CustomTypeDescriptor
    {
        public LicenseTypeDescriptor(ICustomTypeDescriptor parent) : base(parent)
        {
        }

        /// <summary>
        /// Takes the parent's properties and returns a collection whose first slot holds the one
        /// parent property looked up by a string-table name.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection parents = base.GetProperties();
            PropertyDescriptor[] array = new PropertyDescriptor[parents.Count];
            int num = 0;
            array[num++] = parents[StringTable.ReadString(337)];
            return new PropertyDescriptorCollection(array);
        }
    }

    public class LicenseTypeDescriptorProvider : TypeDescriptionProvider
    {
        private ICustomTypeDescriptor customTypeDescriptor;

        /// <summary>
        /// Chains to whichever provider is registered for InstrumentLicense at construction time,
        /// so base lookups go through it.
        /// </summary>
        public LicenseTypeDescriptorProvider() : this(TypeDescriptor.GetProvider(typeof(InstrumentLicense)))
        {
        }

        public LicenseTypeDescriptorProvider(TypeDescriptionProvider parent) : base(parent)
        {
        }

        /// <summary>
        /// Builds the wrapped descriptor on the first call and caches it in the field. Later calls
        /// return that same instance whatever objectType or instance they pass.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            if (this.customTypeDescriptor == null)
            {
                this.customTypeDescriptor = base.GetTypeDescriptor(objectType, instance);
                this.customTypeDescriptor = new LicenseTypeDescriptor(this.customTypeDescriptor);
            }
            return this.customTypeDescriptor;
        }
    }
}
