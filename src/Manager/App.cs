/*
 * Runs the program as a single-instance Windows Forms application that shuts down when its main
 * form closes. When the framework asks for the main form, it shows a splash screen, sets up
 * DevExpress skins, reloads settings, picks the culture from an ini file, makes sure default
 * folders and region settings exist, and only then builds MainForm and hands it to the splash
 * screen. Any failure during that sequence is logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

// Manager.App realizes the common static parameters

namespace Manager {
	using AppUtility;
    using Helpers;
	using ResourceDealer.Properties;
	using Util;
	using Microsoft.VisualBasic.ApplicationServices;
    
    class App : WindowsFormsApplicationBase
    {
        private MainForm applicationMainForm;
        /// <summary>
        /// Given to the constructor and copied into Constants.Nadstandard only when the main form
        /// is created.
        /// </summary>
        private bool _isNadstandard;

        public App(bool isNadstandard)
        {
            // A second launch is handed to the running instance instead of starting a new one.
            IsSingleInstance = true;
            EnableVisualStyles = true;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            _isNadstandard = isNadstandard;
        }

        public void Close()
        {
            // MainForm is only assigned in OnCreateMainForm, so calling this before then, or after
            // a failure there that happened before MainForm was set, hits a null form.
            MainForm.Close();
        }

        protected override void OnCreateMainForm()
        {
            try
            {
                Constants.Nadstandard = _isNadstandard;

                // The splash is shown first so it stays visible during the slower setup below.
                ShowStartupAnimation();
                
                DevExpress.XtraEditors.WindowsFormsSettings.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
                DevExpress.Skins.SkinManager.EnableFormSkins();
                DevExpress.UserSkins.BonusSkins.Register();

                DealerSpecificAppearance.SetApplicationSkin();

                Properties.Settings.Default.Reload();

                // The culture is set before MainForm is constructed, so the form is built under
                // that culture.
                SetCurrentCulture();

                SetDefaultSettings();

                applicationMainForm = new MainForm();
                MainForm = applicationMainForm;

                CustomSplashScreen.Form = MainForm;

            }
            catch (Exception ex)
            {
                // The exception is swallowed, so startup continues with whatever was set before
                // the failure.
                Util.MLogger.WriteError("Error occured ONCreateMainForm", ex);
            }
        }

        private static void ShowStartupAnimation()
        {
            CustomSplashScreen.ShowSplash();
            // Pumps pending messages so the splash can paint before the blocking work starts.
            Application.DoEvents();
        }
        private static void SetDefaultSettings()
        {
            try
            {
                // An empty path means it was never configured. It then defaults to
                // Documents\AppShortName and is saved, so later runs skip this step.
                if (AppUtility.Settings.Default.DatabasePathFolder.Equals(""))
                {
                    AppUtility.Settings.Default.DatabasePathFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                                                 AppUtility.ApplicationInfoMask.AppInfo.AppShortName);
                    AppUtility.Settings.Default.Save();
                }

                if (!System.IO.Directory.Exists(System.IO.Path.Combine(AppUtility.CommonData.GetMyDocumentsFolder(), Resources.Template)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(AppUtility.CommonData.GetMyDocumentsFolder(), Resources.Template));
                }

				if(!System.IO.Directory.Exists(AppUtility.Constants.ApplicationDataFolder)) {
                    System.IO.Directory.CreateDirectory(AppUtility.Constants.ApplicationDataFolder);
                }

                // If the region fails, the exception jumps straight to the catch below, so
                // GlobalParameterColl.SetDefaultValues is skipped.
                SetCurrentRegion();
                AppUtility.ApplicationSettings.GlobalParameterColl.SetDefaultValues();
            }
            catch (Exception ex)
            {
                Util.MLogger.WriteError("Error set default settings", ex);
            }
        }

        private static void SetCurrentCulture()
        {
            // Customer wants to read the language from the .ini file
            try
            {
                // Any exception from reading the file, or from an invalid or missing culture name,
                // falls through to the English fallback in the catch.
                string defaultLanguage = (new IniFile(System.IO.Path.Combine(AppUtility.Constants.ApplicationDataFolder, "Program.ini"))).
                                         Read("Language", null);
                if (AppUtility.InterlayerUtils.SetInterlayerLanguage(new CultureInfo(defaultLanguage)))
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(defaultLanguage); //STAP pa vilket språk som applicationen skall visa
                    // Formats use the full name, but the UI uses only the two-letter language. For
                    // example, "sv-SE" gives "sv". A name shorter than two characters throws and
                    // lands in the catch.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(defaultLanguage.Substring(0,2));//STAP pa vilket språk som applicationen skall visa
                }
                else
                {
                    // Defaults to english
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                }
            }
            catch
            {
                Util.MLogger.WriteError("Error setting culture");
                // Defaults to english
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
        }

        private static void SetCurrentRegion()
        {
            try
            {
                AppUtility.DealerSpecificProperties.SetCurrentRegion();
                AppUtility.ApplicationSettings.TryDeserialize();
            }
            catch
            {
                // A failure in either call is replaced by this generic exception, without the
                // original as inner exception.
                throw new Exception("Incorrect Region set");
            }
        }
    }
}
