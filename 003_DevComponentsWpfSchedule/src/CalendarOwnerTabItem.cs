/*
 * Defines a content control for a calendar owner tab that carries two boolean dependency
 * properties, both defaulting to true, and points its default style at its own type so a theme
 * style keyed on this class is applied.
 */
namespace DevComponents.WpfSchedule
{
  #region Namespace Imports

  using System.Windows;
  using System.Windows.Controls;

  #endregion

  /// <summary>
  /// Represents the CalendarOwnerTabItem control.
  /// </summary>
  [System.ComponentModel.DesignTimeVisible(false)]
  public class CalendarOwnerTabItem : ContentControl
  {
    #region Dependency properties

    /// <summary>
    /// The CLR wrapper below only calls GetValue and SetValue, so values set by styles, triggers or
    /// bindings are seen the same way as values set in code.
    /// </summary>
    public static readonly DependencyProperty DrawBottomLineProperty =
        DependencyProperty.Register("DrawBottomLine", typeof(bool), typeof(CalendarOwnerTabItem),
            new UIPropertyMetadata(true));
    public bool DrawBottomLine
    {
      get
      {
        return (bool)GetValue(DrawBottomLineProperty);
      }
      set
      {
        SetValue(DrawBottomLineProperty, value);
      }
    }

    public static readonly DependencyProperty TabFitsContentProperty =
                DependencyProperty.Register("TabFitsContent", typeof(bool), typeof(CalendarOwnerTabItem),
                new UIPropertyMetadata(true));
    public bool TabFitsContent
    {
      get
      {
        return (bool)GetValue(TabFitsContentProperty);
      }
      set
      {
        SetValue(TabFitsContentProperty, value);
      }
    }

    #endregion

    /// <summary>
    /// Without this override, WPF would look up ContentControl's default style instead of one keyed
    /// on this class.
    /// </summary>
    static CalendarOwnerTabItem()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CalendarOwnerTabItem), new FrameworkPropertyMetadata(typeof(CalendarOwnerTabItem)));
    }
  }
}
