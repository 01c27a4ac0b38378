using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;


namespace Manager.Helpers
{
    public static class DealerSpecificAppearance
    {
        /// <summary>
        /// Aaply appropriate skin to components in the application.
        /// </summary>
        public static void SetApplicationSkin()
        {
            UserLookAndFeel.Default.SetSkinStyle("Seven");

            AppearanceObject.DefaultFont = new Font("Helvetica", 8);
            AppearanceObject.DefaultMenuFont = new Font("Helvetica", 8);

        }

    }
}
