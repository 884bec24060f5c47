using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using DevComponents.WPF.Extensions;

namespace DevComponents.WPF.Controls
{
  [TemplatePart(Name = "ExpandRegionPath", Type = typeof(Path))]
  public class RadialMenuItem : HeaderedItemsControl
  {
    public static readonly ComponentResourceKey HeaderRegionHoverFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "HeaderRegionHoverFillKey");
    public static readonly ComponentResourceKey HeaderRegionHighlightGlyphFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "HeaderRegionHighlightGlyphFillKey");
    public static readonly ComponentResourceKey ExpanderRegionFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "ExpanderRegionFillKey");
    public static readonly ComponentResourceKey ExpanderRegionHoverFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "ExpandRegionHoverColorKey");
    public static readonly ComponentResourceKey ExpanderRegionGlyphFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "ExpanderRegionGlyphFillKey");

    private Path _ExpandRegionPath;

    #region Constructor

    static RadialMenuItem()
    {
      ClickEvent = MenuItem.ClickEvent.AddOwner(typeof(RadialMenuItem));
      SubmenuOpenedEvent = MenuItem.SubmenuOpenedEvent.AddOwner(typeof(RadialMenuItem));
      SubmenuClosedEvent = MenuItem.SubmenuClosedEvent.AddOwner(typeof(RadialMenuItem));

      ArcTopProperty = DependencyProperty.RegisterAttached("ArcTop", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0, Path_ArcPropertyChanged));
      ArcBottomProperty = DependencyProperty.RegisterAttached("ArcBottom", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0, Path_ArcPropertyChanged));
      ArcHeightProperty = DependencyProperty.RegisterAttached("ArcHeight", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0, Path_ArcPropertyChanged));

      _AnglePropertyKey = DependencyProperty.RegisterReadOnly("Angle",
                                                              typeof(double),
                                                              typeof(RadialMenuItem),
                                                              new PropertyMetadata(0.0));
      AngleProperty = _AnglePropertyKey.DependencyProperty;

      ClickActionProperty = DependencyProperty.Register("ClickAction",
                                                        typeof(MenuItemClickAction),
                                                        typeof(RadialMenuItem),
                                                        new PropertyMetadata(MenuItemClickAction.CloseMenu));

      // Changes to Command go through HandleCommandChanged so that the CanExecuteChanged
      // subscription follows the current command.
      CommandProperty = MenuItem.CommandProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(null, (s, e) => ((RadialMenuItem)s).HandleCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue)));
      CommandParameterProperty = MenuItem.CommandParameterProperty.AddOwner(typeof(RadialMenuItem));
      CommandTargetProperty = MenuItem.CommandTargetProperty.AddOwner(typeof(RadialMenuItem));
      IconProperty = MenuItem.IconProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
      
      IconTemplateProperty = RadialMenu.IconTemplateProperty.AddOwner(typeof(RadialMenuItem));

      IndexProperty = DependencyProperty.Register("Index", typeof(int?), typeof(RadialMenuItem), new PropertyMetadata((PropertyChangedCallback)null));
      IsCheckableProperty = MenuItem.IsCheckableProperty.AddOwner(typeof(RadialMenuItem));
      // IsChecked and IsSubmenuOpen carry change callbacks, which provide sibling exclusivity and
      // the open and close transitions.
      IsCheckedProperty = MenuItem.IsCheckedProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(false, (s, e) => ((RadialMenuItem)s).HandleIsCheckedChanged((bool)e.NewValue)));
      IsSubmenuOpenProperty = MenuItem.IsSubmenuOpenProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(false, (s, e) => ((RadialMenuItem)s).HandleIsSubmenuOpenChanged((bool)e.NewValue)));

      DefaultStyleKeyProperty.OverrideMetadata(typeof(RadialMenuItem), new FrameworkPropertyMetadata(typeof(RadialMenuItem)));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RadialMenuItem"/> class.
    /// </summary>
    public RadialMenuItem()
    {
      Unloaded += delegate
                  {
                    // Unloading closes the submenu so that its closed state and its child
                    // transitions run before the item leaves the tree.
                    IsSubmenuOpen = false;
                    GoToShowState(ShowState.Unloaded);
                  };

      Loaded += delegate
                {
                  if (ParentMenu == null)
                    return;

                  // Angle is in degrees, clockwise from the top. Index 2 of 8 segments gives 90.
                  // This needs ParentMenu, which is why the check above returns early when it is
                  // missing.
                  Angle = Index*360.0/GetLayoutSegmentCount();

                  // A top-level item always plays the load animation. A submenu item only plays
                  // its entry when its parent's submenu is currently open.
                  if (!IsSubmenuItem)
                    GoToShowState(ShowState.ShowLoaded);
                  else if (ParentMenuItem.IsSubmenuOpen)
                    GoToShowState(ShowState.ShowEntered);
                };
    }

    #endregion

    #region Events

    /// <summary>
    /// Identifies the Click routed event.
    /// </summary>
    public static RoutedEvent ClickEvent;

    /// <summary>
    /// Occurs when the RadialMenuItem is activated.
    /// </summary>
    public event RoutedEventHandler Click
    {
      add { AddHandler(ClickEvent, value); }
      remove { RemoveHandler(ClickEvent, value); }
    }

    /// <summary>
    /// Identifies the SubmenuOpened routed event.
    /// </summary>
    public static readonly RoutedEvent SubmenuOpenedEvent;

    /// <summary>
    /// Occurs when the RadialMenuItem's IsSubmenuOpen property changes to true.
    /// </summary>
    public event RoutedEventHandler SubmenuOpened
    {
      add { AddHandler(SubmenuOpenedEvent, value); }
      remove { RemoveHandler(SubmenuOpenedEvent, value); }
    }

    /// <summary>
    /// Identifies the SubmenuClosed routed event.
    /// </summary>
    public static readonly RoutedEvent SubmenuClosedEvent;

    /// <summary>
    /// Occurs when the RadialMenuItem's IsSubmenuOpen property changes to false.
    /// </summary>
    public event RoutedEventHandler SubmenuClosed
    {
      add { AddHandler(SubmenuClosedEvent, value); }
      remove { RemoveHandler(SubmenuClosedEvent, value); }
    }

    #endregion

    /// <summary>
    /// RadialMenu this RadialMenuItem is defined for.
    /// </summary>
    public RadialMenu ParentMenu { get; internal set; }

    /// <summary>
    /// RadialMenuItem that contains this RadialMenuItem.
    /// </summary>
    public RadialMenuItem ParentMenuItem { get; private set; }

    /// <summary>
    /// Gets whether or not this instance represents a submenu.
    /// </summary>
    public bool IsSubmenuItem { get { return ParentMenuItem != null; } }

    /// <summary>
    /// Gets this instance's submenu items.
    /// </summary>
    public IEnumerable<RadialMenuItem> MenuItems { get { return GetMenuItems(this, false); } }

    #region MinimumSegmentCount Property

    private int _MinimumSegmentCount;

    /// <summary>
    /// Gets or sets the minimum segment count to use to determine this RadialMenuItem's children's positions.
    /// </summary>
    public int MinimumSegmentCount
    {
      // A value of zero or less defers to the menu's minimum, which requires ParentMenu to be set.
      get { return _MinimumSegmentCount <= 0 ? ParentMenu.MinimumSegmentCount : _MinimumSegmentCount; }
      set { _MinimumSegmentCount = value; }
    }

    #endregion

    /// <summary>
    /// Gets the central angle measure of this instance.
    /// </summary>
    internal double CentralAngle { get { return 2*Math.PI/GetLayoutSegmentCount(); } }

    #region SegmentCount Property

    private int _SegmentCount;

    /// <summary>
    /// Gets the count of this instance's submenu items (if there are any).
    /// </summary>
    internal int SegmentCount
    {
      get
      {
        // The count is cached after the first non-zero result. Later changes to visible items or
        // to MinimumSegmentCount do not change it. It never drops below MinimumSegmentCount, so
        // with 3 visible items and a minimum of 8 the value is 8.
        if (_SegmentCount == 0)
          _SegmentCount = Math.Max(GetMenuItems(this, true).Count(), MinimumSegmentCount);
        return _SegmentCount;
      }
    }

    #endregion

    #region Path.ArcTop Attached Property

    /// <summary>
    /// Identifies the Path.ArcTop attached property.
    /// </summary>
    public static readonly DependencyProperty ArcTopProperty;

    /// <summary>
    /// Gets the value of the Path.ArcTop assigned to the specified object.
    /// </summary>
    public static double GetArcTop(Path obj)
    {
      return (double)obj.GetValue(ArcTopProperty);
    }

    /// <summary>
    /// Sets the value of the Path.ArcTop attached property on the specified object.
    /// </summary>
    public static void SetArcTop(Path obj, double value)
    {
      obj.SetValue(ArcTopProperty, value);
    }

    #endregion

    #region Path.ArcBottom Attached Property

    /// <summary>
    /// Identifies the Path.ArcBottom attached property.
    /// </summary>
    public static readonly DependencyProperty ArcBottomProperty;

    /// <summary>
    /// Gets the value of the Path.ArcBottom property for the specified object.
    /// </summary>
    public static double GetArcBottom(Path obj)
    {
      return (double)obj.GetValue(ArcBottomProperty);
    }

    /// <summary>
    /// Sets the value of the Path.ArcBottom attached property on the specified object.
    /// </summary>
    public static void SetArcBottom(Path obj, double value)
    {
      obj.SetValue(ArcBottomProperty, value);
    }

    #endregion

    #region Path.ArcHeight Attached Property

    /// <summary>
    /// Identifies the Path.ArcHeight attached property.
    /// </summary>
    public static readonly DependencyProperty ArcHeightProperty;

    /// <summary>
    /// Gets the value of the Path.ArcHeight property for the specified object.
    /// </summary>
    public static double GetArcHeight(Path obj)
    {
      return (double)obj.GetValue(ArcHeightProperty);
    }

    /// <summary>
    /// Sets the value of the Path.ArcHeight attached property on the specified object.
    /// </summary>
    public static void SetArcHeight(Path obj, double value)
    {
      obj.SetValue(ArcHeightProperty, value);
    }

    #endregion

    #region Angle Property

    private static readonly DependencyPropertyKey _AnglePropertyKey;

    /// <summary>
    /// Gets the angle of this RadialMenuItem in degrees. This depends on the position of the item in the menu.
    /// </summary>
    public double Angle
    {
      get { return (double)GetValue(AngleProperty); }
      private set { SetValue(_AnglePropertyKey, value); }
    }

    /// <summary>
    /// Identifies the Angle dependency property.
    /// </summary>
    public static readonly DependencyProperty AngleProperty;

    #endregion

    #region ClickAction Property

    /// <summary>
    /// Gets or sets the action to take once this menu item is clicked. Default value is CloseMenu.
    /// </summary>
    public MenuItemClickAction ClickAction
    {
      get { return (MenuItemClickAction)GetValue(ClickActionProperty); }
      set { SetValue(ClickActionProperty, value); }
    }

    /// <summary>
    /// Identifies the ClickAction dependency property.
    /// </summary>
    public static readonly DependencyProperty ClickActionProperty;

    #endregion

    #region Command Property

    /// <summary>
    /// Gets or sets a value indicating the command to execute when this RadialMenuItem is clicked.
    /// </summary>
    public ICommand Command
    {
      get { return (ICommand)GetValue(CommandProperty); }
      set { SetValue(CommandProperty, value); }
    }

    /// <summary>
    /// Identifies the Command dependency property.
    /// </summary>
    public static readonly DependencyProperty CommandProperty;

    #endregion

    #region CommandParameter Property

    /// <summary>
    /// Gets or sets a value indicating the parameter to pass to the command bound to this RadialMenuItem.
    /// </summary>
    public ICommand CommandParameter
    {
      get { return GetValue(CommandParameterProperty) as ICommand; }
      set { SetValue(CommandParameterProperty, value); }
    }

    /// <summary>
    /// Identifies the CommandParameter dependency property.
    /// </summary>
    public static readonly DependencyProperty CommandParameterProperty;

    #endregion

    #region CommandTarget Property

    /// <summary>
    /// Gets or sets a value indicating the target this RadialMenuItem's Command is bound to.
    /// </summary>
    public IInputElement CommandTarget
    {
      get { return (IInputElement)GetValue(CommandTargetProperty); }
      set { SetValue(CommandTargetProperty, value); }
    }

    /// <summary>
    /// Identifies the CommandTarget dependency property.
    /// </summary>
    public static readonly DependencyProperty CommandTargetProperty;

    #endregion

    #region Icon Property

    /// <summary>
    /// Gets or sets a value indicating the icon this RadialMenuItem will display.
    /// </summary>
    public object Icon
    {
      get { return GetValue(IconProperty); }
      set { SetValue(IconProperty, value); }
    }

    /// <summary>
    /// Identifies the Icon dependency property.
    /// </summary>
    public static readonly DependencyProperty IconProperty;

    #endregion

    #region IconTemplate Property

    /// <summary>
    /// Gets or sets a value indicating the template to use to display this RadialMenuItem's Icon.
    /// </summary>
    public DataTemplate IconTemplate
    {
      get { return (DataTemplate)GetValue(IconTemplateProperty); }
      set { SetCurrentValue(IconTemplateProperty, value); }
    }

    /// <summary>
    /// Identifies the IconTemplate dependency property.
    /// </summary>
    public static readonly DependencyProperty IconTemplateProperty;

    #endregion

    #region Index Property

    /// <summary>
    /// Gets or sets a value indicating the index of this instance.
    /// </summary>
    public int Index
    {
      get
      {
        var index = (int?)GetValue(IndexProperty);
        // An explicit Index takes priority. Otherwise the position is counted among visible
        // siblings only, so collapsed items take up no slot.
        return index ?? GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, true).ToArray().IndexOf(this);
      }
      set { SetCurrentValue(IndexProperty, value); }
    }

    /// <summary>
    /// Identifies the Index dependency property.
    /// </summary>
    public static readonly DependencyProperty IndexProperty;

    #endregion

    #region IsCheckable Property

    /// <summary>
    /// Gets or sets a value indicating whether or not this instance is checkable.
    /// </summary>
    public bool IsCheckable
    {
      get { return (bool)GetValue(IsCheckableProperty); }
      set { SetValue(IsCheckableProperty, value); }
    }

    /// <summary>
    /// Identifies the IsCheckable dependency property.
    /// </summary>
    public static readonly DependencyProperty IsCheckableProperty;

    #endregion

    #region IsChecked Property

    /// <summary>
    /// Gets or sets a value indicating whether or not this instance is checked.
    /// </summary>
    public bool IsChecked
    {
      get { return (bool)GetValue(IsCheckedProperty); }
      set { SetValue(IsCheckedProperty, value); }
    }

    /// <summary>
    /// Identifies the IsChecked dependency property.
    /// </summary>
    public static readonly DependencyProperty IsCheckedProperty;

    #endregion

    #region IsSubmenuOpen Property

    /// <summary>
    /// Gets or sets whether or not this instance's submenu is open.
    /// </summary>
    public bool IsSubmenuOpen
    {
      get { return (bool)GetValue(IsSubmenuOpenProperty); }
      set { SetValue(IsSubmenuOpenProperty, value); }
    }

    /// <summary>
    /// Identifies the IsSubmenuOpen dependency property.
    /// </summary>
    public static readonly DependencyProperty IsSubmenuOpenProperty;

    #endregion

    #region Overridden Methods

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // Icon and header templates that are not set locally fall back to the parent menu's
      // IconTemplate and ItemTemplate through one-way bindings.
      if (IconTemplateProperty.IsUnsetValue(this, true))
        BindingExtension.Bind(this, IconTemplateProperty, ParentMenu, "IconTemplate", BindingMode.OneWay);
      if (System.Windows.Controls.HeaderedItemsControl.HeaderTemplateProperty.IsUnsetValue(this, true))
        BindingExtension.Bind(this, System.Windows.Controls.HeaderedItemsControl.HeaderTemplateProperty, ParentMenu, ItemsControl.ItemTemplateProperty, BindingMode.OneWay);

      _ExpandRegionPath = GetTemplateChild("ExpandRegionPath") as Path;

      GoToEnabledState();
      IsEnabledChanged += delegate
                          {
                            GoToEnabledState();
                          };
    }

    /// <summary>
    /// A point counts as a hit only while this item's level is the one shown, the header canvas is
    /// hit-visible, and the point lies between the inner radius and the rim inside this item's own
    /// sector.
    /// </summary>
    protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
    {
      // Ignore hit test if this item's submenu isn't open.
      if (ParentMenu.CurrentSubmenuParent != ParentMenuItem)
        return null;

      // Ignore hit test if the header is not visible
      var headerCanvas = GetTemplateChild("HeaderCanvas") as UIElement;
      if (headerCanvas != null && !headerCanvas.IsHitTestVisible)
        return null;

      // Ignore hit test if it falls outside the area of the sector
      var r = ParentMenu.Radius;
      // The hit point is moved so the menu centre (Radius, Radius) is the origin, and Y is flipped
      // so it points up.
      var x = hitTestParameters.HitPoint.X - r;
      var y = -(hitTestParameters.HitPoint.Y - r);
      var hitR = Math.Sqrt(x*x + y*y);

      //Ignore hits towards the middle (closer to the inner radius)
      if (hitR < ParentMenu.InnerRadius)
        return null;

      // If we can't execute the command, only respond to hits on the outer rim of an item with children
      if (Command != null && !Command.CanExecute(GetValue(CommandParameterProperty)))
      {
        if (!HasItems)
          return null;
        if (hitR < r - ParentMenu.BorderThickness.Top)
          return null;
      }

      // Get the basic angle (not adjusted by this item's positioning)
      var basicAngle = Math.Atan(y/x)*360/Math.PI/2;
      // Quadrants 1 and 2 (top)
      if (basicAngle < 0)
        basicAngle += 360;
      // Quadrants 3 and 4 (bottom)
      var basicAngle2 = basicAngle - 180;
      if (basicAngle2 < 0)
        basicAngle2 += 360;
      // This yields a clockwise angle measured from the top. For example, with Radius 100 and a
      // hit at (150,100), x is 50 and y is 0. The raw angle 0 becomes 270 after the 90 shift, and
      // 360 - 270 gives 90, which is straight right. A hit straight above the centre comes out as
      // 360 rather than 0.
      var realBasicAngle = y >= 0 ? Math.Min(basicAngle, basicAngle2) : Math.Max(basicAngle, basicAngle2);
      realBasicAngle -= 90;
      if (realBasicAngle < 0)
        realBasicAngle += 360;

      // The angle is reversed because this item moves clockwise from the top
      realBasicAngle = 360 - realBasicAngle;

      // Compare the hit testing angle to this item's position angle, then determine if the hit falls within its sector or a neighboring item's sector
      var adjustmentAngle = CentralAngle*360/Math.PI/2;
      // Determine the starting angle (moving clockwise)
      var a1 = Angle - adjustmentAngle/2;

      // Ignore the hit if the realBasicAngle falls before the sector starts.
      // This is slightly complicated by the fact that we also have to take into
      // account arcs that cross zero.
      if (realBasicAngle < a1 && a1 > 0)
      {
        return null;
      }
      // A sector centred on 0 starts below zero. With 8 segments and Angle 0, a1 is -22.5, which
      // is moved to 337.5, giving an a2 of 382.5.
      if (a1 < 0)
      {
        if (realBasicAngle - adjustmentAngle/2 < a1)
        {
          return null;
        }
        a1 += 360;
      }

      // Determine the ending angle (moving clockwise)
      var a2 = a1 + adjustmentAngle;

      // Ignore the hit if the realBasicAngle falls after the sector ends
      if (realBasicAngle > a2)
        return null;

      // Hit on the inner edge past zero
      if (a2 > 360)
      {
        if (realBasicAngle > a2 - 360 && realBasicAngle < 360 - adjustmentAngle/2)
        {
          return null;
        }
      }

      return new PointHitTestResult(this, hitTestParameters.HitPoint);
    }

    protected override void OnToolTipOpening(ToolTipEventArgs e)
    {
      // When the menu handles tooltips itself, the default tooltip is suppressed.
      if (ParentMenu.UseCustomToolTipHandling)
        e.Handled = true;
    }

    protected override bool IsItemItsOwnContainerOverride(object item)
    {
      return (item is RadialMenuItem);
    }

    protected override DependencyObject GetContainerForItemOverride()
    {
      return new RadialMenuItem();
    }

    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
      base.PrepareContainerForItemOverride(element, item);
      var ele = (RadialMenuItem)element;
      // Generated children inherit this item's menu and record this item as their parent, which is
      // what makes them submenu items.
      ele.ParentMenu = ParentMenu;
      ele.ParentMenuItem = this;
    }

    protected override void OnMouseLeave(MouseEventArgs e)
    {
      base.OnMouseLeave(e);
      VisualStateManager.GoToState(this, "Normal", true);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);

      // While the submenu is open, hover and press states are left unchanged.
      if (IsSubmenuOpen)
        return;

      if (ReferenceEquals(e.OriginalSource, _ExpandRegionPath))
      {
        VisualStateManager.GoToState(this, e.LeftButton == MouseButtonState.Pressed ? "ExpanderRegionPressed" : "ExpanderRegionHover", true);
        return;
      }

      // Header hover and press states are only shown when the command can run or when there is no
      // command.
      if (Command == null || Command.CanExecute(GetValue(CommandParameterProperty)))
        VisualStateManager.GoToState(this, e.LeftButton == MouseButtonState.Pressed ? "HeaderRegionPressed" : "HeaderRegionHover", true);
    }

    protected override void OnMouseDown(MouseButtonEventArgs e)
    {
      base.OnMouseDown(e);

      if (ReferenceEquals(e.OriginalSource, _ExpandRegionPath))
      {
        VisualStateManager.GoToState(this, "ExpanderRegionPressed", true);
        return;
      }

      if (Command == null || Command.CanExecute(GetValue(CommandParameterProperty)))
        VisualStateManager.GoToState(this, "HeaderRegionPressed", true);
    }

    protected override void OnMouseUp(MouseButtonEventArgs e)
    {
      // The mouse-up is always marked handled, so ancestors such as the parent menu do not also
      // act on it.
      e.Handled = true;

      // Releasing the button over the expander path opens the submenu instead of clicking the
      // item.
      if (ReferenceEquals(e.OriginalSource, _ExpandRegionPath))
      {
        VisualStateManager.GoToState(this, "ExpanderRegionHover", true);
        IsSubmenuOpen = true;
        return;
      }

      if (Command == null || Command.CanExecute(GetValue(CommandParameterProperty)))
      {
        VisualStateManager.GoToState(this, "HeaderRegionHover", true);
        OnClick();
      }
    }

    #endregion

    /// <summary>
    /// Handles the state of the RadialMenuItem
    /// </summary>
    protected enum ShowState
    {
      Unloaded,
      ShowLoaded,
      ShowEntered,
      ShowExited
    }

    /// <summary>
    /// Raises the RadialMenuItem.Click routed event.
    /// </summary>
    protected void OnClick()
    {
      // The check state is toggled before Click is raised, so handlers already see the new
      // IsChecked value.
      if (IsCheckable)
        IsChecked = !IsChecked;

      RaiseEvent(new RoutedEventArgs(ClickEvent, this));
      ExecuteCommand();
    }

    protected virtual void OnSubmenuOpened()
    {
      VisualStateManager.GoToState(this, "SubmenuOpen", true);
      RaiseEvent(new RoutedEventArgs(SubmenuOpenedEvent, this));
    }

    protected virtual void OnSubmenuClosed()
    {
      VisualStateManager.GoToState(this, "SubmenuClosed", true);
      RaiseEvent(new RoutedEventArgs(SubmenuClosedEvent, this));
    }

    /// <summary>
    /// Moves the RadialMenuItem to the specified show state.
    /// </summary>
    /// <param name="showState"></param>
    protected virtual void GoToShowState(ShowState showState)
    {
      VisualStateManager.GoToState(this, showState.ToString(), true);
    }

    /// <summary>
    /// Gets this instance's submenu items.
    /// </summary>
    /// <param name="visibleOnly">Indicating whether to return only visible menu items.</param>
    /// <returns>This instances submenu items.</returns>
    internal static IEnumerable<RadialMenuItem> GetMenuItems(ItemsControl parent, bool visibleOnly)
    {
      if (parent == null)
        yield break;
      for (var i = 0; i < parent.Items.Count; i++)
      {
        // A container that has not been generated yet comes back null and is skipped, so the
        // result can be shorter than Items.Count.
        var container = (RadialMenuItem)parent.ItemContainerGenerator.ContainerFromIndex(i);
        if (container != null && (!visibleOnly || container.Visibility != Visibility.Collapsed))
          yield return container;
      }
    }

    /// <summary>
    /// Checking an item unchecks every sibling, including hidden ones, which makes each level
    /// behave like a radio group. Those siblings run this handler with false and return at once, so
    /// the changes do not cascade.
    /// </summary>
    private void HandleIsCheckedChanged(bool isChecked)
    {
      if (!isChecked)
        return;
      foreach (var item in GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, false))
      {
        if (!ReferenceEquals(item, this))
          item.IsChecked = false;
      }
    }

    /// <summary>
    /// The handler is moved from the old command to the new one so that only the current command's
    /// CanExecuteChanged drives the enabled state.
    /// </summary>
    private void HandleCommandChanged(ICommand oldCommand, ICommand newCommand)
    {
      if (oldCommand != null)
        oldCommand.CanExecuteChanged -= Command_CanExecuteChanged;
      if (newCommand != null)
        newCommand.CanExecuteChanged += Command_CanExecuteChanged;
    }

    private void Command_CanExecuteChanged(object sender, EventArgs e)
    {
      GoToEnabledState();
    }

    /// <summary>
    /// Disabled takes priority over CommandDisabled. CanExecute is tested with CommandParameter
    /// only, whereas execution below falls back to DataContext.
    /// </summary>
    private void GoToEnabledState()
    {
      string stateName;
      if (!IsEnabled)
      {
        stateName = "Disabled";
      }
      else if (Command != null && !Command.CanExecute(GetValue(CommandParameterProperty)))
      {
        // Command is disabled
        stateName = "CommandDisabled";
      }
      else
      {
        // Command is enabled
        stateName = "Enabled";
      }
      VisualStateManager.GoToState(this, stateName, true);
    }

    private void HandleIsSubmenuOpenChanged(bool isSubmenuOpen)
    {
      // Opening a submenu hides the sibling level and shows the children. Closing it reverses
      // both.
      if (isSubmenuOpen)
      {
        OnSubmenuOpened();
        foreach (var item in GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, true))
          item.GoToShowState(ShowState.ShowExited);
        foreach (var item in GetMenuItems(this, true))
          item.GoToShowState(ShowState.ShowEntered);
      }
      else
      {
        OnSubmenuClosed();
        foreach (var item in GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, true))
          item.GoToShowState(ShowState.ShowEntered);
        foreach (var item in GetMenuItems(this, true))
          item.GoToShowState(ShowState.ShowExited);
      }
    }

    /// <summary>
    /// Executes the command assigned to this menu item.
    /// </summary>
    private void ExecuteCommand()
    {
      var command = Command;
      if (command == null)
        return;

      // With no CommandParameter, the DataContext is passed to the command.
      var parameter = GetValue(CommandParameterProperty) ?? DataContext;

      var routedCommand = command as RoutedCommand;
      if (routedCommand != null)
      {
        // A routed command is routed from CommandTarget, or from this item when none is set.
        var target = CommandTarget ?? this;
        if (!routedCommand.CanExecute(parameter, target))
          return;
        routedCommand.Execute(parameter, target);
      }
      else
      {
        if (!command.CanExecute(parameter))
          return;
        command.Execute(parameter);
      }
    }

    /// <summary>
    /// Gets the number of segments this RadialMenuItem should use to determine this instance's position.
    /// </summary>
    private int GetLayoutSegmentCount()
    {
      return ParentMenuItem == null ? ParentMenu.SegmentCount : ParentMenuItem.SegmentCount;
    }

    /// <summary>
    /// Only ArcTop moves the path vertically. All three properties rebuild the geometry, but this
    /// is skipped when the path is not templated by a RadialMenuItem that already has a ParentMenu.
    /// </summary>
    private static void Path_ArcPropertyChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
    {
      var path = (Path)s;
      var menuItem = (RadialMenuItem)path.TemplatedParent;

      if (menuItem == null || menuItem.ParentMenu == null)
        return;

      if (e.Property == ArcTopProperty)
        Canvas.SetTop(path, (double)e.NewValue);

      SetPathData(path, menuItem.CentralAngle, menuItem.ParentMenu.Radius);
    }

    /// <summary>
    /// This builds one ring segment as a closed figure: an outer arc, a radial line, an inner arc,
    /// and a line back to the start. The chord is centred horizontally in a box as wide as the
    /// outer arc radius.
    /// </summary>
    private static void SetPathData(Path path, double theta, double r)
    {
      // A radius of zero or less, or a NaN radius, leaves the existing Data unchanged.
      if (r <= 0)
        return;

      // Outside Arc radius
      var aOR = r - GetArcTop(path) - path.Margin.Top;
      if (double.IsNaN(aOR))
        return;
      var deltaWidth = path.Margin.Left + path.Margin.Right;
      // The left and right margins shrink the outer arc radius. When that leaves zero or less,
      // Data is cleared and the segment draws nothing.
      var aIR = aOR - deltaWidth;

      // Negative Arc radii make nonsense
      if (aIR <= 0)
      {
        path.ClearValue(Path.DataProperty);
        return;
      }

      // Calculate inside radius. If ArcHeight specified, use that, otherwise use the top/bottom margins
      double aInR, iOR;
      var height = GetArcHeight(path);
      // When ArcHeight is positive, the inner edge is measured down from the outer arc. The
      // horizontal margin is scaled by iOR/aOR so that the inner arc narrows in proportion.
      // Otherwise ArcBottom plus the bottom margin is used as the inner radius.
      if (height > 0)
      {
        iOR = aOR - height + path.Margin.Bottom;
        if (iOR >= aOR)
          iOR = aOR - height;
        aInR = iOR - deltaWidth*iOR/aOR;
      }
      else
      {
        iOR = GetArcBottom(path) + path.Margin.Bottom;
        aInR = iOR - deltaWidth;
      }

      // Clamp negative inner radii to zero
      if (iOR < 0)
        iOR = 0;
      if (aInR < 0)
        aInR = 0;

      // Worked example: Radius 100 with no ArcTop or margins, ArcBottom 40, and 8 segments. Theta
      // is about 0.785 rad, aIR is 100, and aInR is 40. The outer chord is about 76.5 and the
      // outer height about 92.4, so the figure starts near (11.8, 7.6).
      var outerChord = 2*aIR*Math.Sin(theta/2);
      var outerHeight = aIR*Math.Cos(theta/2);

      var innerChord = 2*aInR*Math.Sin(theta/2);
      var innerHeight = aInR*Math.Cos(theta/2);

      // Build the geometry accordingly...
      var pf = new PathFigure {IsClosed = true, IsFilled = true};

      var x = (aIR - outerChord)/2;
      var y = aIR - outerHeight;
      pf.StartPoint = new Point(x, y);

      // Build OUTER ARC
      x += outerChord;
      pf.Segments.Add(new ArcSegment
                      {
                        IsLargeArc = false,
                        SweepDirection = SweepDirection.Clockwise,
                        Size = new Size(aIR, aIR),
                        Point = new Point(x, y)
                      });

      // Build RADIAL LINE
      x = innerChord + (aIR - innerChord)/2;
      // The radial line drops by the difference in sagitta, so both arcs share the same centre.
      y = y + outerHeight - innerHeight;
      pf.Segments.Add(new LineSegment
                      {
                        Point = new Point(x, y)
                      });

      // Build INNER ARC
      x -= innerChord;
      pf.Segments.Add(new ArcSegment
                      {
                        IsLargeArc = false,
                        SweepDirection = SweepDirection.Counterclockwise,
                        Size = new Size(aInR, aInR),
                        Point = new Point(x, y)
                      });

      // Finish back at Start Point
      pf.Segments.Add(new LineSegment
                      {
                        Point = pf.StartPoint
                      });

      var geom = new PathGeometry();
      geom.Figures.Add(pf);

      path.Data = geom;
      // Shifting left by half the arc radius centres the segment on the templated Canvas origin.
      // The left margin is subtracted as well because it was taken out of the radius above.
      Canvas.SetLeft(path, -aIR/2 - path.Margin.Left);
    }
  }
}
