/*
 * Declares option enumerations for the grid: how row details are shown, a four-stage open and
 * close state, and what a click on the header corner does. It also declares the handler delegate
 * for column auto-generation events.
 */
using DevComponents.WPF.Controls.Events;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    #region Enumerations

    public enum AdvGridRowDetailsShowMode { ShowAll, ShowNone, ShowWhenRowSelected, ShowWithToggleButton }
    public enum AnimatableIsOpenState { Open, Opening, Closed, Closing }
    public enum AdvGridHeaderCornerClickBehavior
    {
        Auto,
        NotClickable,
        SelectAllColumns,
        Custom
    }
    #endregion

    #region Events Region
    /// <summary>
    /// Handlers receive the raising object as sender and the event data in e, following the
    /// standard .NET event pattern.
    /// </summary>
    public delegate void AutoGeneratingColumnEventHandler(object sender, AutoGeneratingColumnEventArgs e);
    #endregion
}
