/*
 * Starts the application: it turns the command line into a flag, creates and runs the App
 * instance, and then calls CloseAction if anything assigned it while the app ran.
 */
#region

using Manager.Util;
using System;
using System.Linq;
using System.Windows.Forms;
using ResourceDealer.Properties;
using Manager.WindowsComponents;

#endregion

namespace Manager
{
    internal static class Program
    {
        public static App MyApp;
        public static Action CloseAction;

        [STAThread]
        private static void Main(string[] args)
        {
            bool isNadstandard = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            try
            {
                if (args.Any())
                {
                    foreach (string arg in args)
                    {
                        // The flag is set if any argument, after trimming, equals "-nadstandard"
                        // exactly; the full argument list is still passed on to Run.
                        if (arg.Trim() == "-nadstandard") 
                        {
                            isNadstandard = true;
                        }
                    }
                }

                MyApp = new App(isNadstandard);

                MyApp.Run(args);

                if (CloseAction != null)
                {
                    CloseAction();
                }
            }
            catch (Exception exception)
            {
                // Any exception that escapes construction, Run or CloseAction is logged with its
                // details, and the user sees only a generic error message.
                MLogger.WriteError("Error Occured ", exception);
                //Show Error to User
                Prompt.ShowMessageBoxError(Messages.ErrorOccured);
            }
        }
    }
}
