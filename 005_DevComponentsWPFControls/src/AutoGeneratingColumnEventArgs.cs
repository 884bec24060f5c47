using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class AutoGeneratingColumnEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The sender is passed to RoutedEventArgs as the event source.
        /// </summary>
        public AutoGeneratingColumnEventArgs(RoutedEvent routedEvent, ColumnDefinition columnDefinition, object data, object sender)
            : base(routedEvent, sender)
        {
            this.ColumnDefinition = columnDefinition;
            this.Data = data;
        }

        /// <summary>
        /// Gets the column that will be added. You can modify the properties of the columnn to alter how the column will behave
        /// </summary>
        public ColumnDefinition ColumnDefinition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a reference to the object data that the column is representing. Use the "Data Type" of the DataItem to determine how to customize the column.
        /// </summary>
        public object Data
        {
            get;
            private set;
        }
    }
}
