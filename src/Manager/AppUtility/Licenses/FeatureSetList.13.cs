/*
 * Builds the base feature set for the Alnofen profile. A FeatureSet of type Base gets a localized
 * description and long name, then 25 features, each constructed with a name and a number and
 * switched to Mode.Limited before it is added. After the features, the set receives two entries in
 * its VRNummerList and two localized messages. Each call creates a new set with the same features
 * and numbers; only the texts can vary with localization.
 */
namespace Manager.AppUtility.Licenses {
    using System.Collections.Generic;
    using System.Text;
    using AppUtility.Licenses;
    using AppUtility.Licenses.FeatureSetEnums;
    using ResourceDealer;
    using ResourceDealer.I18n;
    using NLog;

    /// <summary>
    /// Das Policy-Management-System.
    /// </summary>
    public class FeatureSetList {

        /// <summary>
        /// Gibt die Alnofen-Policies zurück.
        /// </summary>
        /// <returns>Ergibt die Alnofen-Policies.</returns>
        private FeatureSet CreateDefaultFeatureSet3() {
            // Profile and type are fixed in the constructor. Every later line only sets properties
            // on or adds to this one instance, which is also the return value.
            FeatureSet ret = new FeatureSet(FeatureSetProfil.Alnofen, FeatureSetType.Base);
            // Description and LongName are looked up through Global.LocalStringDealer with
            // resource keys 6421 and 6434 each time the method runs. The texts therefore depend on
            // the dealer at that moment rather than being stored in this class.
            ret.Description = Global.LocalStringDealer.GetString(LocalText.I18n(6421));
            ret.LongName = Global.LocalStringDealer.GetString(LocalText.I18n(6434));
            // Each gruppeN local is just a fresh read of ret.Features. All 25 additions go to the
            // collection that property returns, and the numbering of the locals carries no meaning
            // of its own.
            Features gruppe1 = ret.Features;
            // AdminInstall is the only feature here built with -1; all others use 19 or 100. Mode
            // is assigned before Add, so the entry handed to the collection already carries
            // Limited.
            Feature adminInstall = new Feature(FeatureName.AdminInstall, -1);
            adminInstall.Mode = Mode.Limited;
            gruppe1.Add(adminInstall);
            Features gruppe2 = ret.Features;
            // The numbers below follow a pattern: Alnofen-prefixed names get 19, while unprefixed
            // counterparts such as Dokumentationseintrag, Stammdatum, Suchresultat, Suchauftrage
            // and the Erledigung entries get 100. TabellenausgabeTagstotalproPerson,
            // Technikprofildaten and Funktionsprofildaten also get 19.
            Feature AlnofenDokumentationErsterallerDokumentationseintrag = new Feature(FeatureName.AlnofenDokumentationErsterallerDokumentationseintrag, 19);
            AlnofenDokumentationErsterallerDokumentationseintrag.Mode = Mode.Limited;
            gruppe2.Add(AlnofenDokumentationErsterallerDokumentationseintrag);
            Features gruppe3 = ret.Features;
            Feature Dokumentationseintrag = new Feature(FeatureName.Dokumentationseintrag, 100);
            Dokumentationseintrag.Mode = Mode.Limited;
            gruppe3.Add(Dokumentationseintrag);
            Features gruppe4 = ret.Features;
            Feature Stammdatum = new Feature(FeatureName.Stammdatum, 100);
            Stammdatum.Mode = Mode.Limited;
            gruppe4.Add(Stammdatum);
            Features gruppe5 = ret.Features;
            Feature TabellenausgabeTagstotalproPerson = new Feature(FeatureName.TabellenausgabeTagstotalproPerson, 19);
            TabellenausgabeTagstotalproPerson.Mode = Mode.Limited;
            gruppe5.Add(TabellenausgabeTagstotalproPerson);
            Features gruppe6 = ret.Features;
            Feature AlnofenSuche = new Feature(FeatureName.AlnofenSuche, 19);
            AlnofenSuche.Mode = Mode.Limited;
            gruppe6.Add(AlnofenSuche);
            Features gruppe7 = ret.Features;
            Feature Suchresultat = new Feature(FeatureName.Suchresultat, 100);
            Suchresultat.Mode = Mode.Limited;
            gruppe7.Add(Suchresultat);
            Features gruppe8 = ret.Features;
            Feature Technikprofildaten = new Feature(FeatureName.Technikprofildaten, 19);
            Technikprofildaten.Mode = Mode.Limited;
            gruppe8.Add(Technikprofildaten);
            Features gruppe9 = ret.Features;
            Feature AlnofenGespeicherteSuchauftrage = new Feature(FeatureName.AlnofenGespeicherteSuchauftrage, 19);
            AlnofenGespeicherteSuchauftrage.Mode = Mode.Limited;
            gruppe9.Add(AlnofenGespeicherteSuchauftrage);
            Features gruppe10 = ret.Features;
            Feature Suchauftrage = new Feature(FeatureName.Suchauftrage, 100);
            Suchauftrage.Mode = Mode.Limited;
            gruppe10.Add(Suchauftrage);
            Features gruppe11 = ret.Features;
            Feature AlnofenStammdatumeines_Eintrags = new Feature(FeatureName.AlnofenStammdatumeines_Eintrags, 19);
            AlnofenStammdatumeines_Eintrags.Mode = Mode.Limited;
            gruppe11.Add(AlnofenStammdatumeines_Eintrags);
            Features gruppe12 = ret.Features;
            Feature Funktionsprofildaten = new Feature(FeatureName.Funktionsprofildaten, 19);
            Funktionsprofildaten.Mode = Mode.Limited;
            gruppe12.Add(Funktionsprofildaten);
            Features gruppe13 = ret.Features;
            Feature AlnofenErledigungAnnahme = new Feature(FeatureName.AlnofenErledigungAnnahme, 19);
            AlnofenErledigungAnnahme.Mode = Mode.Limited;
            gruppe13.Add(AlnofenErledigungAnnahme);
            Features gruppe14 = ret.Features;
            Feature ErledigungAnnahme = new Feature(FeatureName.ErledigungAnnahme, 100);
            ErledigungAnnahme.Mode = Mode.Limited;
            gruppe14.Add(ErledigungAnnahme);
            Features gruppe15 = ret.Features;
            Feature AlnofenErledigungAllocation = new Feature(FeatureName.AlnofenErledigungAllocation, 19);
            AlnofenErledigungAllocation.Mode = Mode.Limited;
            gruppe15.Add(AlnofenErledigungAllocation);
            Features gruppe16 = ret.Features;
            Feature ErledigungAllocation = new Feature(FeatureName.ErledigungAllocation, 100);
            ErledigungAllocation.Mode = Mode.Limited;
            gruppe16.Add(ErledigungAllocation);
            Features gruppe17 = ret.Features;
            Feature AlnofenErledigungBearbeitung = new Feature(FeatureName.AlnofenErledigungBearbeitung, 19);
            AlnofenErledigungBearbeitung.Mode = Mode.Limited;
            gruppe17.Add(AlnofenErledigungBearbeitung);
            Features gruppe18 = ret.Features;
            Feature ErledigungBearbeitung = new Feature(FeatureName.ErledigungBearbeitung, 100);
            ErledigungBearbeitung.Mode = Mode.Limited;
            gruppe18.Add(ErledigungBearbeitung);
            Features gruppe19 = ret.Features;
            Feature AlnofenErledigungErledigung = new Feature(FeatureName.AlnofenErledigungErledigung, 19);
            AlnofenErledigungErledigung.Mode = Mode.Limited;
            gruppe19.Add(AlnofenErledigungErledigung);
            Features gruppe20 = ret.Features;
            Feature ErledigungErledigung = new Feature(FeatureName.ErledigungErledigung, 100);
            ErledigungErledigung.Mode = Mode.Limited;
            gruppe20.Add(ErledigungErledigung);
            Features gruppe21 = ret.Features;
            // Bestatigung, Auswertung and, further down, Erledigungsstatistik appear only in their
            // Alnofen-prefixed form with 19, without a 100 counterpart in this set.
            Feature AlnofenErledigungBestatigung = new Feature(FeatureName.AlnofenErledigungBestatigung, 19);
            AlnofenErledigungBestatigung.Mode = Mode.Limited;
            gruppe21.Add(AlnofenErledigungBestatigung);
            Features gruppe22 = ret.Features;
            Feature AlnofenErledigungAuswertung = new Feature(FeatureName.AlnofenErledigungAuswertung, 19);
            AlnofenErledigungAuswertung.Mode = Mode.Limited;
            gruppe22.Add(AlnofenErledigungAuswertung);
            Features gruppe23 = ret.Features;
            Feature AlnofenErledigungErledigungsdokumentation = new Feature(FeatureName.AlnofenErledigungErledigungsdokumentation, 19);
            AlnofenErledigungErledigungsdokumentation.Mode = Mode.Limited;
            gruppe23.Add(AlnofenErledigungErledigungsdokumentation);
            Features gruppe24 = ret.Features;
            Feature ErledigungErledigungsdokumentation = new Feature(FeatureName.ErledigungErledigungsdokumentation, 100);
            ErledigungErledigungsdokumentation.Mode = Mode.Limited;
            gruppe24.Add(ErledigungErledigungsdokumentation);
            Features gruppe25 = ret.Features;
            // This is the last feature. Adding another one means repeating the construct, set
            // Mode, Add sequence, because nothing in this method applies Limited to the collection
            // as a whole.
            Feature AlnofenErledigungErledigungsstatistik = new Feature(FeatureName.AlnofenErledigungErledigungsstatistik, 19);
            AlnofenErledigungErledigungsstatistik.Mode = Mode.Limited;
            gruppe25.Add(AlnofenErledigungErledigungsstatistik);
            #region Set-Optionale-Settings
            // VRNummerList is read from the set and extended in place, so the numbers land on the
            // returned instance.
            List<int> gruppe53 = ret.VRNummerList;
            int[] lst = new int[] {
                4012,
                4012
            };
            // AddRange appends both array elements in order, so after this step the value 4012
            // appears twice more in the list.
            gruppe53.AddRange(lst);

            // Message is extended the same way, with two texts looked up by keys 3352 and 6454
            // when the method runs.
            List<string> gruppe54 = ret.Message;
            string[] lst55 = new string[] {
                Global.LocalStringDealer.GetString(LocalText.I18n(3352)),
                Global.LocalStringDealer.GetString(LocalText.I18n(6454))
            };
            // The array order is the order in which the two texts are appended to Message.
            gruppe54.AddRange(lst55);

            #endregion
            // The caller receives the fully populated instance itself. No copy is made here, so
            // later changes by the caller affect this same object.
            return ret;
        }

    }
}
