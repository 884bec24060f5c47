namespace DevComponents.WpfSchedule
{
  using System;
  using System.Windows;

  /// <summary>
  /// Defines the information returned by the calendar hit test.
  /// </summary>
  public class CalendarHitTestResult
  {
    #region Public constructor

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public CalendarHitTestResult()
    { }

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public CalendarHitTestResult(eCalendarView view, string ownerKey, eCalendarPart part, DateTime dateTime, UIElement appointmentView)
    {
      // A null or non-AppointmentView element leaves this null; exactly one of AppointmentView and
      // CustomItem is set for a non-null element.
      _AppointmentView = appointmentView as AppointmentView;
      if (!(appointmentView is AppointmentView))
      {
        // Any UIElement that is not an AppointmentView is reported as a custom item, so callers
        // check both properties to find what was hit.
        _CustomItem = appointmentView;
      }
      _Part = part;
      _DateTime = dateTime;
      _View = view;
      _OwnerKey = ownerKey;
    }

    #endregion

    #region Public Properties

    private AppointmentView _AppointmentView;
    /// <summary>
    /// Gets the appointment or many-day event view at the hit test position.
    /// </summary>
    public AppointmentView AppointmentView
    {
      get { return _AppointmentView; }
      internal set { _AppointmentView = value; }
    }

    private UIElement _CustomItem;
    /// <summary>
    /// Gets the custom item at the hit test position.
    /// </summary>
    public UIElement CustomItem
    {
      get { return _CustomItem; }
      internal set { _CustomItem = value; }
    }

 

    private eCalendarPart _Part;
    /// <summary>
    /// Gets the calendar view part at hit test position.
    /// </summary>
    public eCalendarPart Part
    {
      get { return _Part; }
      internal set { _Part = value; }
    }

    /// <summary>
    /// Stays DateTime.MinValue when the parameterless constructor is used, which marks a result
    /// with no date.
    /// </summary>
    private DateTime _DateTime = DateTime.MinValue;
    /// <summary>
    /// Gets the date time of hit test.
    /// </summary>
    public DateTime DateTime
    {
      get { return _DateTime; }
      internal set { _DateTime = value; }
    }

    /// <summary>
    /// Defaults to None so the shared None result reports no view.
    /// </summary>
    private eCalendarView _View = eCalendarView.None;
    /// <summary>
    /// Gets the calendar sub-view at the hit test position (Day, Week...).
    /// </summary>
    public eCalendarView View
    {
      get { return _View; }
      internal set { _View = value; }
    }

    private string _OwnerKey;
    /// <summary>
    /// Gets or sets the owner key for items hit tested.
    /// </summary>
    public string OwnerKey
    {
      get { return _OwnerKey; }
      internal set { _OwnerKey = value; }
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Returns the string representation of the object.
    /// </summary>
    /// <returns>String representation of the object.</returns>
    public override string ToString()
    {
      // Null owner key and appointment print as empty text rather than throwing; CustomItem is not
      // included.
      return "View = " + _View.ToString() + ", OwnerKey = " + (_OwnerKey == null ? "" : _OwnerKey) + ", Part = " + _Part.ToString() + ", DateTime = " + _DateTime.ToString() + ", AppointmentView = " + (_AppointmentView == null ? "" : _AppointmentView.ToString());
    }

    #endregion

    /// <summary>
    /// Gets object representing no-hit test.
    /// </summary>
    public static readonly CalendarHitTestResult None = new CalendarHitTestResult();
  }
}
