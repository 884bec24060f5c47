/*
 * Declares the namespace's public and internal enums and event delegates, plus two
 * sequential-layout structs. Several enums are marked as flags so their members can be combined
 * bitwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Xaml;

namespace DevComponents.WPF.Controls
{
    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);
    public enum PropertySorting { Unsorted, Ascending, Descending };
    public enum PinnedColumnSeparatorVisiblityOption { HeaderAndRows, HeaderOnly, HeaderOnlyWhenGrouping };
    public enum MultiWindowSupportOption { Default, SingleWindowWithPopup, MultipleWindows };
    public enum MouseSelectMode { Left, Right, Both };
    public delegate void NewItemAddedEventHandler(object sender, NewItemAddedEventArgs e);
    public enum PreviewTextChangeAction { Default, Reject, Coerce };
    /// <summary>
    /// Off leaves typing alone; Append completes the typed text from the auto-complete list and
    /// selects the completed part, so further typing replaces it.
    /// </summary>
    public enum AutoCompleteOptions { Off, Append };
    public enum PasswordOption { PlainText, HidePassword, SecurePassword, SecurePasswordBindable };
    public enum LayoutUnit { Logical, Pixel };
    /// <summary>
    /// The values are bits, so OnFocused | OnLoaded gives 0x3 and turns on both. None is zero and
    /// so matches no flag in a bitwise test.
    /// </summary>
    [Flags()]
    public enum SelectAllOption { None = 0x0, OnFocused = 0x1, OnLoaded = 0x2 };
    internal enum RadialMenuMode { Button, ContextMenu };
    public enum RadialMenuColorTheme { Default, Red, Blue, Green, Orange, Yellow, Purple };
    public enum MenuItemClickAction { Nothing, CloseMenu, CloseSubmenu };
    public enum ToastNotificationGlowColor { Default, Custom, Red, Blue, Green, Orange, Purple, Yellow, Teal, None };
    public enum VisualStyle { Office2013White, Office2013DarkGray, Office2013LightGray, Office2016White, Office2016DarkGray, Office2016Colorful };
    public enum ToggleSwitchContentPlacement { Center, Left, Right, Top, Bottom };
    public delegate void InvalidInputEventHandler(object sender, InvalidInputEventArgs e);
    public enum WindowThemeAttributeType { NonClient = 1, };
    /// <summary>
    /// Sequential layout keeps X before Y, giving two 32-bit integers in 8 bytes, the shape of a
    /// native point when passed through interop.
    /// </summary>
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct Win32Point { public Int32 X; public Int32 Y; }
    /// <summary>
    /// The members are single bits, so they combine with |; TRANSPARENT | DLGMODALFRAME is 0x21.
    /// </summary>
    [Flags()]
    internal enum WS_EX { TRANSPARENT = 0x00000020, DLGMODALFRAME = 0x00000001 }
    /// <summary>
    /// Sequential layout fixes the order as dwFlags then dwMask, each a uint-backed WTNCA, 8 bytes
    /// in total.
    /// </summary>
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    internal struct WTA_OPTIONS { public WTNCA dwFlags; public WTNCA dwMask; }
    /// <summary>
    /// Each member is a distinct bit in a uint; for example, NODRAWCAPTION | NODRAWICON is 0x3.
    /// </summary>
    [Flags()]
    internal enum WTNCA : uint { NODRAWCAPTION = 0x00000001, NODRAWICON = 0x00000002, NOSYSMENU = 0x00000004, NOMIRRORHELP = 0x00000008, }
    public enum WizardMethodInvocationTrigger { None, Next, Back, Finish, Cancel, Help };
    public enum WizardButtonState { Auto, Disabled, Enabled, Hidden };
    public delegate void WizardEventHandler(object sender, WizardEventArgs e);
    public delegate object WizardNavigationCallback(object currentPageItem, object proposedPageItem);
    public delegate void WizardNavigationRequestEventHandler(object sender, WizardNavigationRequestEventArgs e);
    /// <summary>
    /// Every member except None is a single bit. Any is its own bit, 0x20, not the union of the
    /// others, which would be 0x1F.
    /// </summary>
    [Flags()]
    public enum ProgressStepHotTrackMode
    {
        None = 0x00,
        NotStarted = 0x01,
        Started = 0x02,
        Completed = 0x04,
        Active = 0x08,
        PriorToActive = 0x10,
        Any = 0x20
    }
}
