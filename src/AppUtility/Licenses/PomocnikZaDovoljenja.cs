/*
 * Keeps the program's license list in static fields and moves it between memory and an XML file in
 * the application data folder. GetLicenseCollection rebuilds the list from the file,
 * StoreLicenses(serial, key) checks a new key and adds it to the list in memory, and
 * StoreLicenses(collection) writes a list back as one element per key. All methods share licColl,
 * which stays null until GetLicenseCollection, FindLicenseKeys or a StoreLicenses overload that
 * takes a collection assigns it. The two events tell other code of added or removed licenses, with
 * instLicense as sender.
 */
namespace AppUtility.Licenses
{
    using App.Resources;
    using AppUtility;
    using Manager.AppUtility;
    using Manager.AppUtility.Licenses;
    using Manager.Client.BusinessEntity;
    using Manager.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Xml.Linq;

    public static class PomocnikZaDovoljenja
    {
        private const string LICENSE_FOLDER = "Licenses";
        private const string LICENSE_NAME = "License";
        private const string LICENSE_EXTENSION = ".nfo";
        private static EventHandler AddedLicensesEvent = delegate { };
        private static EventHandler RemovedLicensesEvent = delegate { };
        private static InstrumentLicense instLicense = null;
        /// <summary>
        /// Full path of the license file: the application data folder joined with a name read from
        /// the string table.
        /// </summary>
        private static string licensePath = Path.Combine(Constants.ApplicationDataFolder, StringTable.ReadString(258));
        private static LicenseCollection licColl = null;
        private static FeatureSetList fsl = null;

        public static event EventHandler AddedLicenses
        {
            add
            {
                // Lock-free update: read the current delegate, build the combined one, and swap it
                // in only if no other thread changed the field meanwhile; otherwise retry with the
                // value CompareExchange returned.
                EventHandler handler = AddedLicensesEvent;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref AddedLicensesEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler = AddedLicensesEvent;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref AddedLicensesEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public static event EventHandler RemovedLicenses
        {
            add
            {
                // Same compare-and-swap loop as AddedLicenses, applied to the removal event's
                // field.
                EventHandler handler = RemovedLicensesEvent;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref RemovedLicensesEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler = RemovedLicensesEvent;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref RemovedLicensesEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public static void OnAddedLicenses(EventArgs e)
        {
            if (AddedLicensesEvent != null)
            {
                // Handlers run first, then the instrument is added to the shared list.
                AddedLicensesEvent(instLicense, e);
                licColl.Add(instLicense);
            }
        }

        public static void OnRemovedLicenses(EventArgs e)
        {
            if (RemovedLicensesEvent != null)
            {
                RemovedLicensesEvent(instLicense, e);
                licColl.Remove(instLicense);
            }
        }

        public static void StoreLicenses(LicenseCollection _licenses)
        {
            try
            {
                // The given collection becomes the shared list that the other methods use, before
                // anything is written.
                licColl = _licenses;
                XDocument licenseInfo = new XDocument();
                licenseInfo.Add(new XElement(StringTable.ReadString(70)));
                foreach (InstrumentLicense instrumentLicense in licColl)
                {
                    foreach (LicenseKey key in instrumentLicense.Keys)
                    {
                        // Each key becomes one element whose text is the serial, a separator from
                        // the string table and the key, the same form StoreLicenses(serial, key)
                        // passes to the collection.
                        licenseInfo.Element(StringTable.ReadString(70)).Add(new XElement(StringTable.ReadString(87), string.Concat(instrumentLicense.Serial, StringTable.ReadString(102), key.Key)));
                    }
                }
                licenseInfo.Save(licensePath);
            }
            catch
            {
                // Write errors are logged and not rethrown, so the caller gets no sign that saving
                // failed.
                Debug.WriteError(StringTable.ReadString(105));
            }
        }

        public static BindingList<LicenseKey> FindLicenseKeys(string serial)
        {
            BindingList<LicenseKey> list;
            try
            {
                if (licColl == null)
                {
                    licColl = new LicenseCollection();
                }
                // The serial must match exactly; unlike the collection's indexer, no trimming is
                // done.
                InstrumentLicense license = licColl.FirstOrDefault<InstrumentLicense>(l => l.Serial == serial);
                if (license != null)
                {
                    return license.Keys;
                }
                list = null;
            }
            catch
            {
                list = null;
            }
            return list;
        }

        public static LicenseCollection GetLicenseCollection()
        {
            // The shared list is replaced by an empty one first, so earlier contents are dropped
            // even when the file is missing.
            licColl = new LicenseCollection();
            bool flag = false;
            try
            {
                if (fsl == null)
                {
                    // The feature set list is fetched once and kept for later calls.
                    fsl = FeatureSetList.Instance();
                }
                if (new FileInfo(licensePath).Exists)
                {
                    IEnumerable<string> enumerable = XDocument.Load(licensePath).Descendants().Select<XElement, string>(c => c.Value);
                    if (enumerable != null)
                    {
                        foreach (string key in enumerable)
                        {
                            try
                            {
                                // flag turns true once a key is stored, but a key that throws sets
                                // it back to false, so Update runs only if some key succeeded
                                // after the last one that threw.
                                flag |= licColl.StoreLicenses(key) == true;
                            }
                            catch
                            {
                                flag = false;
                                Debug.WriteError(StringTable.ReadString(156) + key);
                            }
                        }
                    }
                }
                if (flag)
                {
                    licColl.Update();
                }
            }
            catch
            {
                // Any other failure leaves an empty list as the result.
                licColl = new LicenseCollection();
            }
            return licColl;
        }

        public static bool StoreLicenses(string serial, string key, LicenseCollection lics, bool showMessages = true)
        {
            licColl = lics;
            return StoreLicenses(serial, key, showMessages);
        }

        public static bool StoreLicenses(string serial, string key, bool showMessages = true)
        {
            using (SysHashRoot root = new SysHashRoot())
            {
                try
                {
                    // A zero result from the key check, or a key already in the list, rejects the
                    // pair.
                    if (root.AliJeKljucPravilen(serial, key) == 0)
                    {
                        throw new Exception();
                    }
                    if (licColl.Contains(key))
                    {
                        throw new Exception();
                    }
                    licColl.StoreLicenses(string.Concat(serial, StringTable.ReadString(102), key));
                    licColl.Update();
                    return true;
                }
                catch
                {
                    // Every failure, including those from storing and updating, surfaces as one
                    // exception whose message comes from the string table; otherwise the method
                    // returns true, never false.
                    throw new Exception(StringTable.ReadString(207));
                }
            }
        }
    }
}
