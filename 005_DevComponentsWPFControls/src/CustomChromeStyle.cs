using System.Windows.Controls;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the custom window chrome modes.
    /// </summary>
    public enum CustomChromeStyle
    {
        /// <summary>
        /// Uses default custom chrome.
        /// </summary>
        Default,

        /// <summary>
        /// Uses custom chrome that mimics MS Office 2013 chrome style.
        /// </summary>
        Office2013,

        /// <summary>
        /// Uses custom chrome that mimics MS Windows 10 chrome style.
        /// </summary>
        Windows10,
    }
}
