/*
 * Holds a calendar's owners and keeps each owner's PropertyChanged wired to the calendar's
 * OnSubPropertyChanged while it is in the list, so a change to any listed owner reaches the
 * calendar. Every insert, replace, remove and clear hooks or unhooks that handler, so an owner
 * never stays subscribed after it leaves. Owners are looked up by key with a linear scan.
 */
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// The owners of a calendar.
    /// </summary>
    public class OwnerCollection : Collection<Owner>
    {
        private readonly CalendarModel _Calendar;

        internal OwnerCollection(CalendarModel calendar)
        {
            _Calendar = calendar;
        }

        /// <summary>Gets the owner with the given key, or null.</summary>
        public Owner this[string key]
        {
            get
            {
                foreach (Owner owner in this)
                {
                    // When keys repeat, the first owner with the key wins. The comparison is
                    // ordinal string equality, so "a" and "A" differ, and a null key matches an
                    // owner whose Key is null.
                    if (owner.Key == key)
                        return owner;
                }
                return null;
            }
        }

        protected override void InsertItem(int index, Owner item)
        {
            base.InsertItem(index, item);
            item.PropertyChanged += _Calendar.OnSubPropertyChanged;
        }

        protected override void SetItem(int index, Owner item)
        {
            // The outgoing owner is unhooked before it is replaced, otherwise it would keep
            // notifying the calendar after leaving the list.
            this[index].PropertyChanged -= _Calendar.OnSubPropertyChanged;
            base.SetItem(index, item);
            item.PropertyChanged += _Calendar.OnSubPropertyChanged;
        }

        protected override void RemoveItem(int index)
        {
            this[index].PropertyChanged -= _Calendar.OnSubPropertyChanged;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (Owner owner in this)
                owner.PropertyChanged -= _Calendar.OnSubPropertyChanged;
            base.ClearItems();
        }
    }
}
