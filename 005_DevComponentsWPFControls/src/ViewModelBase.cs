using System.Collections.Generic;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Base of objects that bound views watch through <see cref="PropertyChanged"/>.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value in the field and raises PropertyChanged for the named property; an
        /// equal value changes nothing and raises nothing.
        /// </summary>
        protected void SetPropertyValue<T>(T value, ref T field, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(value, field))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
