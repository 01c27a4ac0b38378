/*
 * Stand-in for the look-and-feel and skin settings of the DevExpress WinForms suite
 * (DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.UserSkins): the chosen style and skin are
 * accepted and kept; plain WinForms controls are drawn the same whatever is chosen.
 */
using System;

namespace DevExpress.LookAndFeel
{
    public enum TouchUIMode { Default, True, False }

    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>The style and skin chosen for a control, or for the whole program (Default).</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        private string skinName = string.Empty;
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        public UserLookAndFeel()
        {
        }

        /// <summary>The look and feel of the given control.</summary>
        public UserLookAndFeel(object owner)
        {
            Owner = owner;
        }


        public static UserLookAndFeel Default => defaultLookAndFeel;

        public object Owner { get; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && this != defaultLookAndFeel ? defaultLookAndFeel.Style : style; }
            set { style = value; }
        }

        public string SkinName
        {
            get { return UseDefaultLookAndFeel && this != defaultLookAndFeel ? defaultLookAndFeel.SkinName : skinName; }
            set { skinName = value; }
        }

        public void SetSkinStyle(string skinName)
        {
            style = LookAndFeelStyle.Skin;
            if (!Skins.SkinManager.SkinNames.Contains(skinName))
                Skins.SkinManager.SkinNames.Add(skinName);
            SkinName = skinName;
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>The skins known to the program; form skinning is a setting that is kept.</summary>
    public static class SkinManager
    {
        internal static readonly System.Collections.Generic.List<string> SkinNames = new System.Collections.Generic.List<string>();

        internal static bool FormSkinsEnabled { get; private set; }

        public static void EnableFormSkins()
        {
            FormSkinsEnabled = true;
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the extra skins; there is nothing extra to paint, so this only records it.</summary>
    public static class BonusSkins
    {
        internal static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
        }
    }
}
