using System;

namespace Manager.AppUtility
{
    /// <summary>
    /// Shortcode Type List
    /// </summary>
    public enum ShortcutCodeType
    {
        [StringPresentation("M")]
        PredefinedAutotest,    // Measurements

        [StringPresentation("U")]
        UserDefinedAutotest    // User defined Measurements
    }
}
