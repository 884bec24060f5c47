using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    #region Enumerations
    /// <summary>
    /// Chooses which colour components the automatic tooltip shows. Argb applies only when an alpha
    /// channel is available.
    /// </summary>
    public enum ColorControlAutoToolTipOption
    {
        /// <summary>
        /// Auto-tooltips are turned off
        /// </summary>
        None,
        /// <summary>
        /// Display tooltip with hue and sat/light
        /// </summary>
        HsvOrHsl,
        /// <summary>
        /// Display ARGB tooltip if alpha is available.
        /// </summary>
        Argb,
        /// <summary>
        /// Display all
        /// </summary>
        All
    }
    #endregion
}
