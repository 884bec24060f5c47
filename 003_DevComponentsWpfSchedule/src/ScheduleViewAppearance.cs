using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Provides appearance customizations for the view.
    /// </summary>
    public class ViewDisplayCustomizations
    {
        #region Events

        /// <summary>
        /// Occurs when the appearance customizations have changed.
        /// </summary>
        public event EventHandler CustomizationsChanged;

        /// <summary>
        /// Raises the CustomizationsChanged event.
        /// </summary>
        /// <param name="e">Arguments for the event</param>
        protected virtual void OnCustomizationsChanged(EventArgs e)
        {
            // The delegate is copied before the null check, so a handler removed on another thread
            // between check and call cannot cause a null call.
            EventHandler handler = this.CustomizationsChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        public ViewDisplayCustomizations()
        {
            // The three child collections are subscribed here so that any change inside them is
            // raised as a single CustomizationsChanged on this object.
            _DaySlotBackgrounds.AppearancesChanged += new EventHandler(SlotAppearancesChanged);
            _OwnerDaySlotBackgrounds.AppearancesChanged += new EventHandler(SlotAppearancesChanged);
            _MonthDayAppearances.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MonthDayAppearancesChanged);
        }

        private void MonthDayAppearancesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The collection-change arguments are passed on as the event arguments, so handlers
            // receive the specific change details for month-day changes but EventArgs.Empty for
            // slot changes.
            OnCustomizationsChanged(e);
        }
        void SlotAppearancesChanged(object sender, EventArgs e)
        {
            OnCustomizationsChanged(EventArgs.Empty);
        }
        #endregion

        #region DaySlotBackgrounds

        DaySlotAppearances _DaySlotBackgrounds = new DaySlotAppearances();
        /// <summary>
        /// Day slot background bindings.
        /// </summary>
        public DaySlotAppearances DaySlotBackgrounds
        {
            get { return _DaySlotBackgrounds; }
        }
        #endregion

        #region OwnerDaySlotBackgrounds

        OwnersDaySlotAppearances _OwnerDaySlotBackgrounds = new OwnersDaySlotAppearances();
        /// <summary>
        /// Gets the day slot appearances for owner views.
        /// </summary>
        public OwnersDaySlotAppearances OwnerDaySlotBackgrounds
        {
            get { return _OwnerDaySlotBackgrounds; }
        }
        
        #endregion

        #region MonthDayAppearances

        MonthDayAppearances _MonthDayAppearances = new MonthDayAppearances();
        /// <summary>
        /// Gets the collection of MonthDayAppearance objects.
        /// </summary>
        public MonthDayAppearances MonthDayAppearances
        {
            get { return _MonthDayAppearances; }
        }
        #endregion
    }

    /// <summary>
    /// Represents a list of DaySlotAppearances for owners mapped by their key.
    /// </summary>
    public class OwnersDaySlotAppearances
    {
        #region Private variables

        /// <summary>
        /// Keyed by owner key. There is one DaySlotAppearances per owner, and a duplicate key is
        /// not allowed.
        /// </summary>
        Dictionary<string, DaySlotAppearances> _OwnerDaySlotBackgrounds = new Dictionary<string, DaySlotAppearances>();

        #endregion

        #region Events

        /// <summary>
        /// Occcurs when the appearance settings have changed.
        /// </summary>
        public event EventHandler AppearancesChanged;

        /// <summary>
        /// Raises the AppearancesChanged event.
        /// </summary>
        /// <param name="e">passed arguments for the event.</param>
        protected virtual void OnAppearancesChanged(EventArgs e)
        {
            EventHandler handler = this.AppearancesChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion
         
        #region Add

        /// <summary>
        /// Adds a new appearance setting for owner view slots.
        /// </summary>
        /// <param name="ownerKey">Owner key.</param>
        /// <param name="slotAppearnces">The slot appearances.</param>
        public void Add(string ownerKey, DaySlotAppearances slotAppearnces)
        {
            // Dictionary.Add throws on a duplicate or null key before the handler is attached, so
            // a failed add leaves no subscription and raises no event.
            _OwnerDaySlotBackgrounds.Add(ownerKey, slotAppearnces);
            // Changes inside the owner's appearances are forwarded as AppearancesChanged on this
            // collection.
            slotAppearnces.AppearancesChanged += new EventHandler(SlotAppearanceChanged);
            OnAppearancesChanged(EventArgs.Empty);
        }
        #endregion

        #region Contains

        /// <summary>
        /// Gets whether the collection contains the setting for a specific owner.
        /// </summary>
        /// <param name="ownerKey">Owner for which to check.</param>
        /// <returns></returns>
        public bool Contains(string ownerKey)
        {
            return _OwnerDaySlotBackgrounds.ContainsKey(ownerKey);
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes slot appearances for owners.
        /// </summary>
        /// <param name="ownerKey">Owner for which appearances are removed.</param>
        /// <returns>Day slot appearances removed.</returns>
        public DaySlotAppearances Remove(string ownerKey)
        {
            // Throws KeyNotFoundException for an unknown owner, before anything is changed.
            DaySlotAppearances result = _OwnerDaySlotBackgrounds[ownerKey];
            _OwnerDaySlotBackgrounds.Remove(ownerKey);
            // Unsubscribing with a new delegate works because delegate equality compares target
            // and method.
            result.AppearancesChanged -= new EventHandler(SlotAppearanceChanged);
            OnAppearancesChanged(EventArgs.Empty);
            return result;
        }
        #endregion

        #region Clear

        /// <summary>
        /// Clears all appearance information.
        /// </summary>
        public void Clear()
        {
            // Keys are copied first because Remove changes the dictionary, and enumerating its
            // Keys during removal would throw. Clear raises one event per owner removed.
            string[]keys=new string[_OwnerDaySlotBackgrounds.Count];
            _OwnerDaySlotBackgrounds.Keys.CopyTo(keys, 0);

            foreach (string key in keys)
                this.Remove(key);
        }
        #endregion

        #region Count

        /// <summary>
        /// Returns the number of owners that have appearance settings.
        /// </summary>
        public int Count
        {
            get { return _OwnerDaySlotBackgrounds.Count; }
        }
        #endregion

        #region Item Access

        /// <summary>
        /// Gets the slot appearances for owner.
        /// </summary>
        /// <param name="ownerKey">Owner key.</param>
        /// <returns></returns>
        public DaySlotAppearances this[string ownerKey]
        {
            get 
            {
                DaySlotAppearances result = null;
                // Returns null instead of throwing when the owner has no settings.
                if (_OwnerDaySlotBackgrounds.TryGetValue(ownerKey, out result))
                    return result;

                return null;
            }
        }
        #endregion

        #region SlotAppearanceChanged

        private void SlotAppearanceChanged(object sender, EventArgs e)
        {
            OnAppearancesChanged(EventArgs.Empty);
        }
        
        #endregion
    }

    /// <summary>
    /// Represents a collection of DaySlotAppearances.
    /// </summary>
    public class DaySlotAppearances
    {
        #region Private variables

        /// <summary>
        /// Weekday and date settings are kept separately. A day may have entries in both, and each
        /// key can hold several appearances.
        /// </summary>
        Dictionary<DayOfWeek, List<DaySlotAppearance>> _DayAppearances=new Dictionary<DayOfWeek, List<DaySlotAppearance>>();
        Dictionary<DateTime, List<DaySlotAppearance>> _DateAppearances = new Dictionary<DateTime, List<DaySlotAppearance>>();

        #endregion

        #region Events

        /// <summary>
        /// Occcurs when the appearance settings have changed.
        /// </summary>
        public event EventHandler AppearancesChanged;

        /// <summary>
        /// Raises the AppearancesChanged event.
        /// </summary>
        /// <param name="e">passed arguments for the event.</param>
        protected virtual void OnAppearancesChanged(EventArgs e)
        {
            EventHandler handler = this.AppearancesChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Add

        /// <summary>
        /// Adds a new DaySlotAppearances for a specific date. By default all dates do not have
        /// any appearance settings.
        /// </summary>
        /// <param name="dateKey">The date on which to apply the setting.</param>
        /// <param name="slotAppearance">The date slot appearance.</param>
        public void Add(DateTime dateKey, DaySlotAppearance slotAppearance)
        {
            List<DaySlotAppearance> appearance = null;
            // Only the date part is used as the key, so 3 PM and 9 AM on the same day share one
            // list.
            if (!_DateAppearances.TryGetValue(dateKey.Date, out appearance))
            {
                appearance = new List<DaySlotAppearance>();
                _DateAppearances.Add(dateKey.Date, appearance);
            }
            appearance.Add(slotAppearance);
            // Adding the same appearance twice subscribes the handler twice, so one property
            // change then raises two notifications until both are removed.
            slotAppearance.PropertyChanged+=new PropertyChangedEventHandler(SlotAppearanceChanged);
            OnAppearancesChanged(EventArgs.Empty);
        }

        private void SlotAppearanceChanged(object sender, PropertyChangedEventArgs e)
        {
            OnAppearancesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Adds a new appearance setting for a specific day of week. By default days of week
        /// do not have any appearance settings.
        /// </summary>
        /// <param name="dayKey">Day of week on which this setting applies</param>
        /// <param name="slotAppearance">Day slot appearance.</param>
        public void Add(DayOfWeek dayKey, DaySlotAppearance slotAppearance)
        {
            List<DaySlotAppearance> appearance = null;
            if (!_DayAppearances.TryGetValue(dayKey, out appearance))
            {
                appearance = new List<DaySlotAppearance>();
                _DayAppearances.Add(dayKey, appearance);
            }
            appearance.Add(slotAppearance);
            slotAppearance.PropertyChanged += new PropertyChangedEventHandler(SlotAppearanceChanged);
            OnAppearancesChanged(EventArgs.Empty);
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes specific day slot appearance.
        /// </summary>
        /// <param name="slotAppearance">Slot appearance to remove.</param>
        public void Remove(DaySlotAppearance slotAppearance)
        {
            // Removes the appearance from every weekday and date list it is in, one occurrence per
            // list. Emptied lists stay in the dictionaries, and the event is raised even when
            // nothing was found.
            foreach (DayOfWeek key in _DayAppearances.Keys)
                if (_DayAppearances[key].Remove(slotAppearance))
                    slotAppearance.PropertyChanged -= new PropertyChangedEventHandler(SlotAppearanceChanged);
            foreach (DateTime key in _DateAppearances.Keys)
            {
                if (_DateAppearances[key].Remove(slotAppearance))
                    slotAppearance.PropertyChanged -= new PropertyChangedEventHandler(SlotAppearanceChanged);
            }
            OnAppearancesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Removes all appearance settings for a date.
        /// </summary>
        /// <param name="dateKey">Date for which to remove the appearances.</param>
        public void Remove(DateTime dateKey)
        {
            // Throws KeyNotFoundException when the date has no settings. The time part of dateKey
            // is ignored.
            List<DaySlotAppearance> result= _DateAppearances[dateKey.Date];
            _DateAppearances.Remove(dateKey.Date);
            foreach (DaySlotAppearance appearance in result)
            {
                appearance.PropertyChanged -= new PropertyChangedEventHandler(SlotAppearanceChanged);
            }
            OnAppearancesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Removes all setting for all days.
        /// </summary>
        public void Clear()
        {
            // Keys are copied to arrays because Remove changes the dictionaries during the loop.
            // Each removed key raises its own AppearancesChanged.
            DateTime[] dateKeys = new DateTime[_DateAppearances.Count];
            _DateAppearances.Keys.CopyTo(dateKeys, 0);

            foreach (DateTime key in dateKeys)
                Remove(key);

            DayOfWeek[] keys = new DayOfWeek[_DayAppearances.Count];
            _DayAppearances.Keys.CopyTo(keys, 0);

            foreach (DayOfWeek key in keys)
                Remove(key);
        }

        /// <summary>
        /// Removes all appearance settings for a day of week.
        /// </summary>
        /// <param name="dayKey">The day of week for which to remove the settings.</param>
        public void Remove(DayOfWeek dayKey)
        {
            // Throws KeyNotFoundException when the weekday has no settings.
            List<DaySlotAppearance> result= _DayAppearances[dayKey];
            _DayAppearances.Remove(dayKey);
            foreach (DaySlotAppearance appearance in result)
            {
                appearance.PropertyChanged -= new PropertyChangedEventHandler(SlotAppearanceChanged);
            }
            OnAppearancesChanged(EventArgs.Empty);
        }

        #endregion

        #region Item

        /// <summary>
        /// A collection of appearance settings for a specific date.
        /// </summary>
        public ReadOnlyCollection<DaySlotAppearance> this[DateTime dateKey]
        {
            get 
            { 
                List<DaySlotAppearance> result = null; 
                if (_DateAppearances.TryGetValue(dateKey.Date, out result))
                    return new ReadOnlyCollection<DaySlotAppearance>(result);

                return null;
            }
        }

        /// <summary>
        /// A collection of slot appearance setting for a specific day of the week.
        /// </summary>
        public ReadOnlyCollection<DaySlotAppearance> this[DayOfWeek dayKey]
        {
            get 
            { 
                List<DaySlotAppearance> result = null;
                if (_DayAppearances.TryGetValue(dayKey, out result))
                    return new ReadOnlyCollection<DaySlotAppearance>(result);
                return null;
            }
        }

        #endregion
    }
}
