using System;
using System.Drawing;
using System.Windows.Forms;
using Manager.AppUtility;
using Manager.Util;

namespace Cg
{
    /// <summary>
    /// Reads the report wizard's settings from the program's Program.ini ([Manager] section).
    /// </summary>
    public static class CConfig
    {
        /// <summary>
        /// The ini section the settings are read from.
        /// </summary>
        public static string CurrentProfileName
        {
            get { return "Manager"; }
        }

        /// <summary>
        /// The setting's text, or null when Program.ini does not hold it.
        /// </summary>
        public static string ReadConfigItem(string key)
        {
            string value = new IniFile(System.IO.Path.Combine(Constants.ApplicationDataFolder, "Program.ini")).Read(key, CurrentProfileName);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// The setting as a number, 0 when it is missing or not a number.
        /// </summary>
        public static int ReadConfigIntItem(string key)
        {
            int value;
            return Int32.TryParse(ReadConfigItem(key), out value) ? value : 0;
        }
    }

    public static class CConfigWindow
    {
        /// <summary>
        /// Gives the window its default size for the profile: most of the screen's working area,
        /// centred.
        /// </summary>
        public static void CreateConfigWindowDefaultSize(Form form, string profileName)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Size = new Size(area.Width * 4 / 5, area.Height * 9 / 10);
        }
    }
}
