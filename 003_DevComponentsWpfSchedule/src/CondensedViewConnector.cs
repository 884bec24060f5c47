/*
 * Builds the lists of condensed timeline items for a date range, reading appointments from a
 * CalendarModel and, when one is given, elements from a custom ItemsControl. Items are grouped by
 * owner key, or all under the empty key when categorizing by owner is off, and each list is sorted
 * with CondensedTimelineItemComparer. RefreshData rebuilds the whole dictionary and raises
 * DataChanged. It runs on construction, when the model reports its appointments changed, on
 * SetViewRange and when CategorizeByOwner changes, and it is deferred while UpdateSuspended is
 * true. Dispose detaches the model handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    internal class CondensedViewConnector : IDisposable
    {
        #region DataChanged event

        /// <summary>
        /// Raised after each completed reload; the constructor's own load raises it before any
        /// handler can have been attached.
        /// </summary>
        public event EventHandler DataChanged;
        #endregion

        #region Private variables
        
        private DateTime _ViewStartDate = DateTime.MinValue;
        private DateTime _ViewEndDate = DateTime.MinValue;
        /// <summary>
        /// Maps an owner key to that owner's items. Each reload replaces it with a new dictionary,
        /// so a reference taken earlier from Items keeps the older data.
        /// </summary>
        private Dictionary<string, List<CondensedTimelineItem>> _Items = new Dictionary<string, List<CondensedTimelineItem>>();
        private bool _CategorizeByOwner = false;

        private CalendarModel _Model;
        private ItemsControl _CustomItemsControl;

        private bool _RefreshDataPending;
        private bool _UpdateSuspended;

        #endregion
        
        #region Constructor/Destructor
        /// <summary>
        /// Subscribes to the model before the first load, so appointment changes made after
        /// construction trigger a reload.
        /// </summary>
        public CondensedViewConnector(CalendarModel model, DateTime viewStartDate, DateTime viewEndDate, ItemsControl customItemsControl, bool categorizeByOwner)
        {
            _Model = model;
            _ViewStartDate = viewStartDate;
            _ViewEndDate = viewEndDate;
            _CustomItemsControl = customItemsControl;
            _CategorizeByOwner = categorizeByOwner;
            Connect();
            RefreshData();
        }
        #endregion

        #region LoadData

        private Dictionary<string, List<CondensedTimelineItem>> LoadData()
        {
            CalendarModel calendarModel = _Model;
            DateTime viewStart = _ViewStartDate;
            DateTime viewEnd = _ViewEndDate;
            bool categorizeByOwner = _CategorizeByOwner;
            Dictionary<string, List<CondensedTimelineItem>> result = new Dictionary<string, List<CondensedTimelineItem>>();
            // Nothing loads without a model and a usable range: either date left at
            // DateTime.MinValue, or an end before the start, yields an empty dictionary. An equal
            // start and end passes this check.
            if (calendarModel == null || viewStart == DateTime.MinValue || viewEnd == DateTime.MinValue || viewEnd < viewStart)
                return result;

            List<CondensedTimelineItem> list = null;
            
            // With categorizing off the shared '' list is created up front, so that key exists
            // even when no appointment matches.
            if (!categorizeByOwner)
            {
                list = new List<CondensedTimelineItem>();
                result.Add("", list);
            }

            foreach (Appointment app in new AppointmentSubsetCollection(calendarModel, viewStart, viewEnd))
            {
                List<CondensedTimelineItem> subList = null;
                if (categorizeByOwner)
                {
                    if (!result.TryGetValue(app.OwnerKey, out subList))
                    {
                        subList = new List<CondensedTimelineItem>();
                        result.Add(app.OwnerKey, subList);
                    }
                }
                else
                {
                    subList = list;
                }
                // Each appointment carries its local times, id and category color; the color
                // becomes the ColorKey the timeline uses to look up a line brush.
                subList.Add(new CondensedTimelineItem(app.LocalStartTime, app.LocalEndTime, app.AutoId, app.CategoryColor));
            }
            
            // Custom items are merged before sorting so both kinds share one ordering. They are
            // grouped by their own owner key even when categorizing is off, so that mode can hold
            // keys besides ''.
            if (_CustomItemsControl != null)
                UpdateCustomItems(_CustomItemsControl, result);

            foreach (List<CondensedTimelineItem> list2 in result.Values)
            {
                // Orders each list by start, longest first, then id, which is the order the
                // timeline's measure pass walks the items.
                list2.Sort(new CondensedTimelineItemComparer());
            }
            return result;
        }

        #endregion
        
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the appointments property reloads; other model property changes are
            // ignored.
            if (e.PropertyName == CalendarModel.AppointmentsPropertyName)
                RefreshData();
        }
        
        #region RefreshData

        private void RefreshData()
        {
            // While suspended the request is only recorded; nothing reloads and DataChanged is not
            // raised until UpdateSuspended is set back to false.
            if (_UpdateSuspended)
            {
                _RefreshDataPending = true;
                return;
            }

            _Items = LoadData();
            OnDataChanged();
        }

        #endregion

        #region OnDataChanged

        private void OnDataChanged()
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot leave a null invocation.
            EventHandler h = DataChanged;
            if (h != null)
                h(this, EventArgs.Empty);
        }

        #endregion

        #region Connect/Disconnect

        private void Connect()
        {
            CalendarModel calendarModel = _Model;
            if (calendarModel == null)
            {
                return;
            }
            calendarModel.PropertyChanged += ModelPropertyChanged;
        }

        private void Disconnect()
        {
            CalendarModel calendarModel = _Model;
            if (calendarModel == null)
            {
                return;
            }
            // Must run before the model reference is dropped, or the handler would stay attached
            // to the model.
            calendarModel.PropertyChanged -= ModelPropertyChanged;
        }

        #endregion

        #region Items
        /// <summary>
        /// Gets dictionary of condensed items.
        /// </summary>
        public Dictionary<string, List<CondensedTimelineItem>> Items
        {
            get { return _Items; }
        }
        #endregion

        #region UpdateCustomItems

        private static void AddCustomItemToList(Dictionary<string, List<CondensedTimelineItem>> items, UIElement element)
        {
            List<CondensedTimelineItem> list = null;
            string ownerKey = CalendarView.GetOwnerKey(element);
            if (ownerKey == null)
                ownerKey = "";

            if (!items.TryGetValue(ownerKey, out list))
            {
                list = new List<CondensedTimelineItem>();
                items.Add(ownerKey, list);
            }

            // Value is read without a check because callers only pass elements that
            // IsElementInView accepted, which requires both times. These items get id 0 and no
            // color key, so the timeline draws them with its default line brush.
            list.Add(new CondensedTimelineItem(CalendarView.GetStartTime(element).Value, CalendarView.GetEndTime(element).Value));
        }

        private void UpdateCustomItems(ItemsControl itemsControl, Dictionary<string, List<CondensedTimelineItem>> items)
        {
            DateTime viewStart = _ViewStartDate;
            DateTime viewEnd = _ViewEndDate;

            // use this ItemContainerGenerator instead of per item...
            // otherwise we get a weird recursive genearion error from ItemContainerGenerator...
            IItemContainerGenerator icg = itemsControl.ItemContainerGenerator;

            // For bound or templated items the containers must come from the generator. Existing
            // containers are read by index; otherwise all generated containers are discarded and
            // regenerated from the start, position (-1, 0) going forward, until GenerateNext
            // yields no UIElement.
            if (itemsControl.ItemsSource != null || itemsControl.ItemTemplate != null)
            {
                if (itemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    for (int i = 0; i < itemsControl.Items.Count; i++)
                    {
                        UIElement ce = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as UIElement;
                        if (ce != null && IsElementInView(ce, viewStart, viewEnd))
                            AddCustomItemToList(items, ce);
                    }
                }
                else
                {
                    IItemContainerGenerator childItemGenerator = icg;
                    if (childItemGenerator != null)
                    {
                        childItemGenerator.RemoveAll();
                        using (childItemGenerator.StartAt(new GeneratorPosition(-1, 0), GeneratorDirection.Forward))
                        {
                            UIElement ce;

                            while ((ce = childItemGenerator.GenerateNext() as UIElement) != null)
                            {
                                if (IsElementInView(ce, viewStart, viewEnd))
                                    AddCustomItemToList(items, ce);
                            }
                        }
                    }
                }
            }
            else
            {
                // Otherwise the Items entries themselves are the elements, and entries that are
                // not UIElements are skipped.
                foreach (object o in itemsControl.Items)
                {
                    UIElement ce = o as UIElement;
                    if (ce != null && IsElementInView(ce, viewStart, viewEnd))
                        AddCustomItemToList(items, ce);
                }
            }
        }

        #endregion

        #region IsElementInView
        /// <summary>
        /// Gets whether element lies in the custom items source date range.
        /// </summary>
        /// <param name="element">Element to check.</param>
        /// <param name="viewStartDate">Custom items source start date.</param>
        /// <param name="viewEndDate">Custom items source end date.</param>
        /// <returns>True if element lies in view and false otherwise.</returns>
        protected virtual bool IsElementInView(UIElement element, DateTime viewStartDate, DateTime viewEndDate)
        {
            DateTime? startTime = CalendarView.GetStartTime(element);
            DateTime? endTime = CalendarView.GetEndTime(element);

            // Elements without both times, or with a start that is not before the end, are never
            // in view.
            if (startTime.HasValue && endTime.HasValue)
            {
                if (startTime < endTime)
                {
                    // Three tests: the element starts inside [start, end), ends inside (start,
                    // end], or starts before the view and ends after its start. With a 9:00-17:00
                    // view, 8:00-18:00 passes the third test, while 8:00-9:00 fails all three
                    // because it only touches the start.
                    if (startTime >= viewStartDate && startTime < viewEndDate)
                        return true;

                    if (endTime > viewStartDate && endTime <= viewEndDate)
                        return true;

                    if (startTime < viewStartDate && endTime > viewStartDate)
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region SetViewRange

        /// <summary>
        /// Always reloads, even when the range is unchanged.
        /// </summary>
        public void SetViewRange(DateTime viewStart, DateTime viewEnd)
        {
            _ViewStartDate = viewStart;
            _ViewEndDate = viewEnd;
            RefreshData();
        }

        #endregion

        #region UpdateSuspended
        /// <summary>
        /// Gets or sets whether updates are suspended.
        /// </summary>
        public bool UpdateSuspended
        {
            get { return _UpdateSuspended; }
            set
            {
                // Setting false while a request is pending runs the deferred reload at once.
                _UpdateSuspended = value;
                if (!value && _RefreshDataPending)
                    RefreshData();
            }
        }
        #endregion

        #region CategorizeByOwner
        /// <summary>
        /// Gets or sets whether items are categorized by owner.
        /// </summary>
        public bool CategorizeByOwner
        {
            get { return _CategorizeByOwner; }
            set
            {
                // An unchanged value returns early, so no reload happens and DataChanged is not
                // raised.
                if (_CategorizeByOwner == value)
                    return;

                _CategorizeByOwner = value;
                RefreshData();
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Performs cleanup and de-initialization.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes before the model reference is cleared, since Disconnect reads _Model.
            // Any later reload returns an empty dictionary because the model is null.
            Disconnect();
            _Items.Clear();
            _Model = null;
        }
        #endregion
    }
}
