using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Defines the appearance of one day in the month view: the day's header template, background
    /// and border. It applies to Date, for the owner OwnerKey or, when OwnerKey is empty, for all owners.
    /// </summary>
    public class MonthDayAppearance : INotifyPropertyChanged
    {
        private DateTime _Date;
        private string _OwnerKey;
        private DataTemplate _HeaderTemplate;
        private Brush _Background;
        private Brush _BorderBrush;
        private double _BorderThickness;

        /// <summary>Gets or sets the day this appearance applies to; the time of day is ignored.</summary>
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; OnPropertyChanged("Date"); }
        }

        /// <summary>Gets or sets the owner this appearance applies to; empty applies to all owners.</summary>
        public string OwnerKey
        {
            get { return _OwnerKey; }
            set { _OwnerKey = value; OnPropertyChanged("OwnerKey"); }
        }

        /// <summary>Gets or sets the template of the day's header cell.</summary>
        public DataTemplate HeaderTemplate
        {
            get { return _HeaderTemplate; }
            set { _HeaderTemplate = value; OnPropertyChanged("HeaderTemplate"); }
        }

        /// <summary>Gets or sets the background of the day.</summary>
        public Brush Background
        {
            get { return _Background; }
            set { _Background = value; OnPropertyChanged("Background"); }
        }

        /// <summary>Gets or sets the border brush of the day.</summary>
        public Brush BorderBrush
        {
            get { return _BorderBrush; }
            set { _BorderBrush = value; OnPropertyChanged("BorderBrush"); }
        }

        /// <summary>Gets or sets the border thickness of the day; 0 draws no border.</summary>
        public double BorderThickness
        {
            get { return _BorderThickness; }
            set { _BorderThickness = value; OnPropertyChanged("BorderThickness"); }
        }

        /// <summary>Occurs when a property value has changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Represents the collection of month day appearances.
    /// </summary>
    public class MonthDayAppearances : ObservableCollection<MonthDayAppearance>
    {
        /// <summary>
        /// Returns the appearance for the date and owner: one made for that owner wins over one for
        /// all owners. Returns null when none applies.
        /// </summary>
        public MonthDayAppearance GetAppearanceFor(DateTime date, string ownerKey)
        {
            MonthDayAppearance forAll = null;
            foreach (MonthDayAppearance appearance in this)
            {
                if (appearance.Date.Date != date.Date)
                    continue;
                if (string.IsNullOrEmpty(appearance.OwnerKey))
                {
                    if (forAll == null)
                        forAll = appearance;
                }
                else if (appearance.OwnerKey == ownerKey)
                    return appearance;
            }
            return forAll;
        }
    }

    /// <summary>
    /// Holds the background and border of one day column of a month week.
    /// </summary>
    public class SingleDayAppearance : DependencyObject
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), typeof(SingleDayAppearance));
        /// <summary>Gets or sets the background of the day.</summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(SingleDayAppearance));
        /// <summary>Gets or sets the border brush of the day.</summary>
        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register("BorderThickness", typeof(double), typeof(SingleDayAppearance),
            new PropertyMetadata(0d));
        /// <summary>Gets or sets the border thickness of the day.</summary>
        public double BorderThickness
        {
            get { return (double)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }
    }
}
