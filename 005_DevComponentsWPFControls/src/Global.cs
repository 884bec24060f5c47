using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides miscelanious static methods and properties.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// A read-only culture created with user overrides turned off, so formatting is not
        /// affected by the current machine's regional settings.
        /// </summary>
        public static System.Globalization.CultureInfo InvariantEnglishUS = System.Globalization.CultureInfo.ReadOnly(new System.Globalization.CultureInfo("en-us", false));
    }
}
