/*
 * Keeps a week or day calendar view in step with a calendar model. Connect subscribes to the
 * model's change events and fills each displayed date's hour panel with views for timed
 * appointments. All-day and multi-day appointments go into the multi-day panel, and custom UI
 * items from an items control are placed by date. Views that are no longer wanted are pulled out
 * of panels into a cache, handed back to appointments that still need them, and the leftovers have
 * their bindings cleared. Disconnect empties the panels and lists and unsubscribes, and Connect on
 * a connected instance disconnects first.
 */
namespace DevComponents.WpfSchedule {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using DevComponents.WpfSchedule.Model;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using System.Windows.Media;

	internal class ModelWeekViewConnector : ModelViewConnector {
		#region Constructor

		public ModelWeekViewConnector(CalendarModel model, WeekCalendarView weekView) {
			_Model = model;
			_WeekView = weekView;
		}

		#endregion

		#region Private Variables

		private CalendarModel _Model;
		private WeekCalendarView _WeekView;
		private bool _IsConnected;
		/// <summary>
		/// Filled in the same loop as _HourViewPanels in LoadData, so entry i of both lists belongs
		/// to the same displayed date; later refreshes walk these recorded Day objects rather than
		/// fetching days from the model again.
		/// </summary>
		private List<Day> _Days = new List<Day>();
		private List<HourViewPanel> _HourViewPanels = new List<HourViewPanel>();

		#endregion

		#region Public Methods

		/// <summary>
		/// VerifyModel throws before anything changes if the model or view is missing;
		/// disconnecting first keeps the handlers from being attached twice and the two lists from
		/// gaining duplicate entries.
		/// </summary>
		public override void Connect() {
			VerifyModel();
			if (_IsConnected) Disconnect();

			_Model.PropertyChanged += ModelPropertyChanged;
			_Model.SubPropertyChanged += this.ModelSubPropertyChanged;

			LoadData();

			// Set only after LoadData returns, so an exception while loading leaves the connector
			// reported as not connected.
			_IsConnected = true;
		}

		public override bool IsConnected {
			get { return _IsConnected; }
		}

		private void LoadData() {
			var multiDayViewPanel = _WeekView.MultiDayViewPanel;

			foreach (var date in _WeekView.DisplayedDates) {
				var hourPanel = _WeekView.GetHourViewPanelForDate(date);
				if (hourPanel == null) throw new NullReferenceException("WeekCalenderView.GetHourViewPanelForDate returns null for date that should be valid.");
				var day = _Model.GetDay(date);

				_Days.Add(day);
				_HourViewPanels.Add(hourPanel);
				// Passing true takes every multi-day or all-day view out of the hour panel,
				// because UpdateDayView skips those appointments and they belong in the multi-day
				// panel.
				var cachedViews = RemoveOutdatedViews(hourPanel, day.Appointments, true);

				UpdateDayView(day, hourPanel, cachedViews);
				ClearViews(cachedViews);
			}

			if (multiDayViewPanel != null)
				UpdateMultiDayView(multiDayViewPanel);

			UpdateCustomItems();
		}

		public override void RemoveCustomItemsFromView() {
			foreach (HourViewPanel hourViewPanel in _HourViewPanels) {
				RemoveCustomItemsFromPanel(hourViewPanel);
			}
			if (_WeekView.MultiDayViewPanel != null)
				RemoveCustomItemsFromPanel(_WeekView.MultiDayViewPanel);
		}

		/// <summary>
		/// Candidates are gathered first and removed in a second loop, because removing from
		/// Children while enumerating it would break the enumeration; AppointmentView children are
		/// left in place.
		/// </summary>
		private void RemoveCustomItemsFromPanel(Panel panel) {
			List<UIElement> customElements = new List<UIElement>();
			// NOTE: Iterate over Children directly instead of .Cast<UIElement>() - see ModelViewConnector.cs
			// for explanation.
			foreach (UIElement elem in panel.Children) {
				if (elem is AppointmentView) continue;
				customElements.Add(elem);
			}
			foreach (UIElement elem in customElements) {
				if (Selector.GetIsSelected(elem)) Selector.SetIsSelected(elem, false);
				panel.Children.Remove(elem);
				CalendarView.SetParentView(elem, eCalendarView.None);
			}
		}

		public override void UpdateCustomItems() {
			UpdateCustomItems(GetCustomItemsControl(), _WeekView.MultiDayViewPanel);
		}

		/// <summary>
		/// Updates custom items on week view. Worker method.
		/// </summary>
		private void UpdateCustomItems(ItemsControl itemsControl, Panel multiDayViewPanel) {
			// Maps each hour panel's date, with the time part dropped, to the panel;
			// Dictionary.Add throws if two panels share a date.
			var hourViewPanels = new Dictionary<DateTime, HourViewPanel>(_HourViewPanels.Count);

			foreach (HourViewPanel panel in _HourViewPanels) {
				RemoveCustomItemsFromPanel(panel);
				hourViewPanels.Add(panel.DisplayedDate.Date, panel);
			}
			if (multiDayViewPanel != null)
				RemoveCustomItemsFromPanel(multiDayViewPanel);

			// With no displayed dates, custom items are only removed, since the range below
			// indexes the first and last dates.
			if (_WeekView.DisplayedDates.Count == 0) return;
			var view = GetView();
			var rangeStartDate = _WeekView.DisplayedDates[0].Date;
			// The end is midnight after the last date, so the whole last day counts; dates Monday
			// to Sunday give a range from Monday 00:00 to the following Monday 00:00.
			var rangeEndDate = _WeekView.DisplayedDates[_WeekView.DisplayedDates.Count - 1].Date.AddDays(1);

			// Three paths: containers that are already generated are moved, otherwise the
			// generator builds them, and with neither a source nor a template the items themselves
			// must be UIElements.
			if (itemsControl.ItemsSource != null || itemsControl.ItemTemplate != null) {
				// Item generation has already started
				if (itemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated) {
					for (int i = 0; i < itemsControl.Items.Count; i++) {
						var element = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as UIElement;

						if (element != null && IsElementInView(element, rangeStartDate, rangeEndDate)) {
							// A UIElement can have only one visual parent, so a container still
							// held by an hour panel is detached before it is added elsewhere.
							var parent = VisualTreeHelper.GetParent(element);
							if (parent != null && parent is HourViewPanel)
								(parent as HourViewPanel).Children.Remove(element);
							if (CalendarView.GetIsAllDayEvent(element)) {
								multiDayViewPanel.Children.Add(element);
								CalendarView.SetParentView(element, view);
							} else {
								HourViewPanel hvp = null;
								// A timed item is placed by the date of its start time; if no hour
								// panel shows that date it stays unplaced.
								if (hourViewPanels.TryGetValue(CalendarView.GetStartTime(element).Value.Date, out hvp)) {
									hvp.Children.Add(element);
									CalendarView.SetParentView(element, view);
								}
							}
						}
					}
					return;
				}

				// Generate items into the view
				IItemContainerGenerator igenerator = itemsControl.ItemContainerGenerator;
				if (igenerator != null) {
					// RemoveAll discards earlier containers so generation restarts; position (-1,
					// 0) going forward starts before the first item, and disposing the StartAt
					// result ends the generation pass.
					igenerator.RemoveAll();
					using (igenerator.StartAt(new GeneratorPosition(-1, 0), GeneratorDirection.Forward)) {
						UIElement container;
						while ((container = igenerator.GenerateNext() as UIElement) != null) {
							// Each container is prepared before the range test, which reads the
							// times its style sets; only containers in range are placed.
							igenerator.PrepareItemContainer(container);
							if (IsElementInView(container, rangeStartDate, rangeEndDate)) {
								if (CalendarView.GetIsAllDayEvent(container)) {
									multiDayViewPanel.Children.Add(container);
									CalendarView.SetParentView(container, view);
								} else {
									HourViewPanel hvp = null;
									if (hourViewPanels.TryGetValue(CalendarView.GetStartTime(container).Value.Date, out hvp)) {
										hvp.Children.Add(container);
										CalendarView.SetParentView(container, view);
									}
								}
							}
						}
					}
				}
			} else {
				// No itemssource or item template, manually add items to view
				foreach (object item in itemsControl.Items) {
					// Items that are not UIElements are skipped on this path.
					UIElement element = item as UIElement;
					if (element != null && IsElementInView(element, rangeStartDate, rangeEndDate)) {
						if (CalendarView.GetIsAllDayEvent(element)) {
							multiDayViewPanel.Children.Add(element);
							CalendarView.SetParentView(element, view);
						} else {
							HourViewPanel hvp = null;
							if (hourViewPanels.TryGetValue(CalendarView.GetStartTime(element).Value.Date, out hvp)) {
								hvp.Children.Add(element);
								CalendarView.SetParentView(element, view);
							}
						}
					}
				}
			}
		}

		protected override ItemsControl GetCustomItemsControl() {
			// When the week view is hosted inside a parent view, the custom items are read from
			// that parent.
			if (_WeekView.ParentView != null) return _WeekView.ParentView;
			return _WeekView;
		}

		/// <summary>
		/// Re-places one element after its times change and expects at least one displayed date. An
		/// element that is out of range is deselected, detached and marked as having no view. An
		/// element in range is moved out of its panel and into the multi-day panel or its start
		/// date's hour panel.
		/// </summary>
		public override void UpdateCustomItem(UIElement element) {
			var rangeStartDate = _WeekView.DisplayedDates[0].Date;
			var rangeEndDate = _WeekView.DisplayedDates[_WeekView.DisplayedDates.Count - 1].Date.AddDays(1);
			UIElement parent = VisualTreeHelper.GetParent(element) as UIElement;
			eCalendarView view = GetView();
			if (!IsElementInView(element, rangeStartDate, rangeEndDate)) {
				Panel parentPanel = parent as Panel;
				if (Selector.GetIsSelected(element))
					Selector.SetIsSelected(element, false);
				if (parentPanel != null)
					parentPanel.Children.Remove(element);
				CalendarView.SetParentView(element, eCalendarView.None);
				return;
			}

			var parentContainer = parent as Panel;
			if (parentContainer != null) {
				parentContainer.Children.Remove(element);
			} else if (parent != null) {
				// A parent that is not a Panel is left in charge of the element and nothing is
				// moved.
				return;
			}

			if (CalendarView.GetIsAllDayEvent(element)) {
				_WeekView.MultiDayViewPanel.Children.Add(element);
				CalendarView.SetParentView(element, view);
				return;
			}

			var startTime = CalendarView.GetStartTime(element).Value.Date;
			// Find proper hour panel to place the element
			foreach (HourViewPanel panel in _HourViewPanels) {
				// If no hour panel matches the start date, the element is left with no parent.
				if (panel.DisplayedDate.Date == startTime) {
					panel.Children.Add(element);
					CalendarView.SetParentView(element, view);
					return;
				}
			}
		}

		public override eCalendarView GetView() {
			// More than one displayed date reports Week; one or zero reports Day.
			if (_WeekView.DisplayedDates.Count > 1) return eCalendarView.Week;
			return eCalendarView.Day;
		}

		private void UpdateMultiDayView(Panel multiDayViewPanel) {
			List<Appointment> allDayApts = new List<Appointment>();
			// Gathers visible multi-day and all-day appointments from every recorded Day.
			foreach (Day d in _Days) {
				foreach (Appointment apt in d.Appointments) {
					if (apt.IsMultiDayOrAllDayEvent && IsAppointmentVisible(apt))
						allDayApts.Add(apt);
				}
			}
			// With no all-day appointments every appointment view is removed and cleared;
			// custom items stay in the panel.
			if (allDayApts.Count == 0) {
				ClearViews(RemoveOutdatedViews(multiDayViewPanel, allDayApts, false));
				return;
			}
			// Passing false keeps views whose appointments are still listed and visible, so only
			// views for removed or hidden appointments are recycled.
			var viewsForRemoval = RemoveOutdatedViews(multiDayViewPanel, allDayApts, false);

			foreach (Appointment apt in allDayApts) {
				if (IsAppointmentVisible(apt)) {
					AppointmentView view = GetAppointmentView(apt, multiDayViewPanel, viewsForRemoval);
					// A view that stayed in the panel already has a parent; only newly created or
					// recycled views are added.
					if (view.Parent == null)
						multiDayViewPanel.Children.Add(view);
				}
			}

			ClearViews(viewsForRemoval);
		}

		private void ModelSubPropertyChanged(object sender, SubPropertyChangedEventArgs e) {
			// Sub-property changes are ignored while this view is not the selected one.
			if (!_WeekView.IsViewSelected) return;
			DateTime date;
			if (e.Source is WorkDay) {
				// day work day changed
				foreach (HourViewPanel hourPanel in _HourViewPanels) {
					UpdateWorkDayDetails(hourPanel, hourPanel.DisplayedDate.DayOfWeek);
				}
			} else if (e.Source is Owner && e.PropertyChangedArgs.PropertyName == Owner.DisplayNamePropertyName) {
				Owner owner = (Owner)e.Source;
				if (owner.Key == _WeekView.DisplayedOwnerKey)
					_WeekView.OwnerName = string.IsNullOrEmpty(owner.DisplayName) ? owner.Key : owner.DisplayName;
			} else {
				// An appointment moved to the displayed owner has its existing view detached and,
				// when visible and overlapping the displayed range, put into the hour panel for
				// its start date.
				if (e.PropertyChangedArgs.PropertyName == Appointment.OwnerKeyPropertyName) {
					Appointment appointment = e.Source as Appointment;
					if (appointment.OwnerKey == _WeekView.DisplayedOwnerKey) {
						// appointment has been added to the displayed owner
						var view = _WeekView.ParentView != null ? _WeekView.ParentView.GetAppointmentView(appointment) : _WeekView.GetAppointmentView(appointment);
						if (view != null && view.Parent is Panel) {
							if (view.IsSelected)
								view.IsSelected = false;
							((Panel)view.Parent).Children.Remove(view);
							if (IsAppointmentVisible(appointment)) {
								date = _WeekView.DisplayedDates[0].Date;
								DateTime from = date.Date;
								date = _WeekView.DisplayedDates[_WeekView.DisplayedDates.Count - 1].Date;
								DateTime to = date.Date.AddDays(1);
								// The range runs from the first displayed date's midnight to
								// midnight after the last; for example, dates 3 to 9 give the 3rd
								// 00:00 to the 10th 00:00.
								if (DateHelper.TimePeriodsOverlap(from, to, appointment.LocalStartTime, appointment.LocalEndTime)) {
									// Find proper hour panel to place the element
									DateTime startTime = appointment.LocalStartTime.Date;
									foreach (HourViewPanel panel in _HourViewPanels) {
										date = panel.DisplayedDate;
										if (date.Date == startTime) {
											panel.Children.Add(view);
											return;
										}
									}
								}
							}
						}
					}
				} else if (e.PropertyChangedArgs.PropertyName == Appointment.VisiblePropertyName) {
					// Visible flag changed
					Appointment appointment = e.Source as Appointment;
					if (appointment.OwnerKey == _WeekView.DisplayedOwnerKey) {
						if (appointment.Visible) {
							if (IsAppointmentVisible(appointment)) {
								date = _WeekView.DisplayedDates[0].Date;
								DateTime from = date.Date;
								date = _WeekView.DisplayedDates[_WeekView.DisplayedDates.Count - 1].Date;
								DateTime to = date.Date.AddDays(1);
								if (DateHelper.TimePeriodsOverlap(from, to, appointment.LocalStartTime, appointment.LocalEndTime)) {
									// Find proper hour panel to place the element
									DateTime startTime = appointment.LocalStartTime.Date;
									// The view is created before the panel search, so it is only
									// added when some hour panel shows the start date.
									AppointmentView av = CreateAppointmentView(appointment);
									foreach (HourViewPanel panel in _HourViewPanels) {
										date = panel.DisplayedDate;
										if (date.Date == startTime) {
											panel.Children.Add(av);
											return;
										}
									}
								}
							}
						} else {
							// A hidden appointment's view is deselected, detached and has its
							// bindings cleared.
							var view = _WeekView.ParentView != null ? _WeekView.ParentView.GetAppointmentView(appointment) : _WeekView.GetAppointmentView(appointment);
							if (view != null && view.Parent is Panel) {
								view.IsSelected = false;
								((Panel)view.Parent).Children.Remove(view);
								ClearViewBindings(view);
							}
						}
					}
				}
			}
		}

		private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// A change to the appointment set or to the display time zone rebuilds the appointment
			// views; a change to work days only restyles the hour panels.
			if (e.PropertyName == CalendarModel.AppointmentsPropertyName) {
				// new appointments
				RefreshData();
			} else if (e.PropertyName == CalendarModel.DisplayTimeZonePropertyName) {
				RefreshData();
			} else if (e.PropertyName == CalendarModel.WorkDaysPropertyName || e.PropertyName == CalendarModel.CalendarWorkDaysPropertyName) {
				foreach (HourViewPanel hourPanel in _HourViewPanels) {
					UpdateWorkDayDetails(hourPanel, hourPanel.DisplayedDate.DayOfWeek);
				}
			}
		}

		private void RefreshData() {
			// Skipped unless the view is selected; OnDisplayOwnerChanged relies on this too.
			if (!_WeekView.IsViewSelected) return;

			// remove outdated
			List<AppointmentView> cachedViews = new List<AppointmentView>();

			foreach (Day day in _Days) {
				// Outdated views from every day are pooled before any day is rebuilt, so a view
				// taken from one day can be reused on another.
				cachedViews.AddRange(RemoveOutdatedViews(_WeekView.GetHourViewPanelForDate(day.DayDate), day.Appointments));
			}

			foreach (Day day in _Days) {
				UpdateDayView(day, cachedViews);
			}

			// Clear remaining unused views
			ClearViews(cachedViews);

			var multiDayViewPanel = _WeekView.MultiDayViewPanel;
			if (multiDayViewPanel != null)
				UpdateMultiDayView(multiDayViewPanel);
		}

		#endregion

		#region Update View Methods

		private void UpdateDayView(Day day, List<AppointmentView> cachedViews) {
			HourViewPanel hourPanel = _WeekView.GetHourViewPanelForDate(day.DayDate);
			// Panels are looked up by date, and a date with no panel is treated as an error.
			if (hourPanel == null) throw new NullReferenceException("WeekCalenderView.GetHourViewPanelForDate returns null for date that should be valid.");

			UpdateDayView(day, hourPanel, cachedViews);
		}

		private void UpdateDayView(Day day, HourViewPanel hourPanel, List<AppointmentView> cachedViews) {
			// The work-day style is applied before appointments are added, on every rebuild.
			UpdateWorkDayDetails(hourPanel, day.DayDate.DayOfWeek);
			foreach (var appointment in day.Appointments) {
				if (appointment.IsMultiDayOrAllDayEvent) continue; // All-day events are part of MultiDayView

				if (IsAppointmentVisible(appointment)) {
					var view = GetAppointmentView(appointment, hourPanel, cachedViews);
					if (view.Parent == null)
						hourPanel.Children.Add(view);
				}
			}
		}

		/// <summary>
		/// Searches the cache by comparing each view's Appointment with ==; the matched view is
		/// removed so it is reused only once, and returning at once keeps that removal from
		/// disturbing the loop.
		/// </summary>
		protected virtual AppointmentView GetAppointmentView(Appointment appointment, Panel parentPanel, List<AppointmentView> cachedViews) {
			foreach (var viewItem in cachedViews) {
				if (viewItem.Appointment == appointment) {
					// View instance for this appointment is found in cache
					cachedViews.Remove(viewItem);
					return viewItem;
				}
			}

			// When no cached view matches, the base class supplies the view.
			return base.GetAppointmentView(appointment, parentPanel);
		}

		#endregion

		/// <summary>
		/// Makes day non-working or sets regular work hours for day.
		/// </summary>
		private void UpdateWorkDayDetails(HourViewPanel hourPanel, DayOfWeek dayOfWeek) {
			// Priority, highest first: the owner's calendar day for this date, then the model's
			// calendar day, then the owner's weekly schedule (only if it has entries), then the
			// model's weekly schedule. If none applies, the day is styled as non-working.
			var calendarDay = _Model.CalendarWorkDays[hourPanel.DisplayedDate];
			CalendarWorkDay calendarOwnerDay = null;
			BaseWorkDay workDay = _Model.WorkDays[dayOfWeek];

			// The owner lookups are skipped when DisplayOwnerKey is empty or names no known owner.
			if (!string.IsNullOrEmpty(DisplayOwnerKey) && _Model.Owners[DisplayOwnerKey] != null) {
				Owner owner = _Model.Owners[DisplayOwnerKey];
				calendarOwnerDay = owner.CalendarWorkDays[hourPanel.DisplayedDate];
				if (owner.WorkDays.Count > 0)
					workDay = owner.WorkDays[dayOfWeek];
			}

			if (calendarOwnerDay != null)
				workDay = calendarOwnerDay;
			else if (calendarDay != null) // Calendar has higher priority than weekdays
				workDay = calendarDay;

			if (workDay == null) {
				hourPanel.SetResourceReference(FrameworkElement.StyleProperty, new ComponentResourceKey(typeof(HourViewPanel), "NonWorkDayWeekHourViewStyle"));
			} else {
				hourPanel.SetResourceReference(FrameworkElement.StyleProperty, new ComponentResourceKey(typeof(HourViewPanel), "WorkDayWeekHourViewStyle"));
				// Only hour and minute are copied; a work start of 8:30 gives WorkHour(8, 30).
				hourPanel.WorkTimeStart = new WorkHour(workDay.WorkStartTime.Hour, workDay.WorkStartTime.Minute);
				hourPanel.WorkTimeEnd = new WorkHour(workDay.WorkEndTime.Hour, workDay.WorkEndTime.Minute);
			}
		}

		#region Privates

		/// <summary>
		/// A view is taken out when its appointment is no longer in the list, is no longer visible,
		/// or is multi-day while the flag is set. Views are collected first and removed afterwards,
		/// and the removed views are returned for reuse.
		/// </summary>
		private List<AppointmentView> RemoveOutdatedViews(Panel viewPanel, IList<Appointment> appointments, bool alwaysRemoveMultiDayEvents = true) {
			List<AppointmentView> cachedViews = new List<AppointmentView>(viewPanel.Children.Count);
			foreach (UIElement el in viewPanel.Children) {
				AppointmentView view = el as AppointmentView;
				if (view != null) {
					if (!appointments.Contains(view.Appointment) || ((view.Appointment.IsMultiDayOrAllDayEvent && alwaysRemoveMultiDayEvents) || !IsAppointmentVisible(view.Appointment))) {
						// appointment with the view has been removed, or is a multiday event being updated, or is a span-day appointment due removal
						cachedViews.Add(view);
					}
				}
			}
			foreach (var view in cachedViews) {
				viewPanel.Children.Remove(view);
			}
			return cachedViews;
		}

		/// <summary>
		/// A null list is accepted. Callers have already taken these views out of their panels, so
		/// only bindings, the appointment link and selection are reset here, with deselection going
		/// through the week view.
		/// </summary>
		private void ClearViews(IList<AppointmentView> views) {
			if (views == null) return;
			foreach (AppointmentView view in views) {
				BindingOperations.ClearAllBindings(view);
				view.Appointment = null;
				if (view.IsSelected)
					_WeekView.Deselect(view);
			}
		}

		/// <summary>
		/// Only AppointmentView children are removed, so custom items remain; Disconnect removes
		/// those separately.
		/// </summary>
		private static void ClearHourViewPanel(HourViewPanel hourPanel) {
			if (hourPanel.Children.Count == 0) return;
			List<AppointmentView> views = new List<AppointmentView>(hourPanel.Children.Count);
			// NOTE: Iterate over Children directly instead of .Cast<UIElement>() - see ModelViewConnector.cs
			// for explanation.
			foreach (UIElement el in hourPanel.Children) {
				AppointmentView view = el as AppointmentView;
				if (view != null) {
					BindingOperations.ClearAllBindings(view);
					view.Appointment = null;
					views.Add(view);
				}
			}
			foreach (AppointmentView view in views) {
				if (view.IsSelected)
					view.IsSelected = false;
				hourPanel.Children.Remove(view);
			}
		}

		private void VerifyModel() {
			if (_Model == null) throw new NullReferenceException("CalendarModel must be set on connector.");
			if (_WeekView == null) throw new NullReferenceException("WeekCalendarView must be set on connector.");
		}

		#endregion

		#region Disconnect

		public override void Disconnect() {
			VerifyModel();

			if (!_IsConnected) return;
			// Custom items must be removed before _HourViewPanels is cleared, because
			// RemoveCustomItemsFromView walks that list.
			foreach (HourViewPanel hourPanel in _HourViewPanels) {
				ClearHourViewPanel(hourPanel);
			}
			_Days.Clear();

			RemoveCustomItemsFromView();
			_HourViewPanels.Clear();

			_Model.PropertyChanged -= ModelPropertyChanged;
			_Model.SubPropertyChanged -= this.ModelSubPropertyChanged;

			_IsConnected = false;
		}

		#endregion

		#region DisplayOwnerKey Support

		protected override void OnDisplayOwnerChanged(string oldOwner, string newOwner) {
			// An owner change rebuilds the views only while connected and, through RefreshData,
			// only while the view is selected.
			if (_IsConnected)
				RefreshData();
		}

		#endregion

	}
}
