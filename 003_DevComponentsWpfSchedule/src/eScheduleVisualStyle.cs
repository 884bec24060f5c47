using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule {
    /// <summary>
    /// Defines calendar schedule predefined style sheets. Built-in visual styles are as follows:
    /// <list type="bullet">
    /// <item>Office 2007 Blue (Office2007Blue)</item>
    /// <item>Office 2007 Black(Office2007Black)</item>
    /// <item>Office 2007 Silver(Office2007Silver)</item>
    /// <item>Office 2010 Silver(Office2010Silver)</item>
    /// <item>Office 2010 Blue(Office2010Blue)</item>
    /// <item>Office 2010 Black(Office2010Black)</item>
    /// <item>Office 2013 (Office2013)</item>
    /// <item>Office 2016 (Office2016)</item>
    /// </list>
    /// </summary>   
    public enum eScheduleVisualStyle {
        /// <summary>
        /// Set's Office 2007 Blue style. This is the default color table.
        /// </summary>
        Office2007Blue,
        /// <summary>
        /// Set's Office 2007 Black style.
        /// </summary>
        Office2007Black,
        /// <summary>
        /// Set's Office 2007 Silver style.
        /// </summary>
        Office2007Silver,
        /// <summary>
        /// Set's Office 2010 Silver style.
        /// </summary>
        Office2010Silver,
        /// <summary>
        /// Set's Office 2010 Blue style.
        /// </summary>
        Office2010Blue,
        /// <summary>
        /// Set's Office 2010 Black style.
        /// </summary>
        Office2010Black,
        /// <summary>
        /// Set's Office 2013 style
        /// </summary>
        Office2013,
        /// <summary>
        /// Set's Office 2016 style
        /// </summary>
        Office2016
    }
}
