/*
 * Holds a draggable window sized from the main window, a WorkItem record type, and a helper that
 * searches up the visual tree for an element of a given type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Media;

using Control = System.Windows.Controls.Control;

namespace RallaRex
{
    /// <summary>
    /// Plain data record holding a selection flag, a title and a note, all set through the
    /// constructor.
    /// </summary>
    public class WorkItem
    {
        public bool IsSelected { get; set; }
        public string Title { get; set; }
        public string Note { get; set; }

        public WorkItem(bool isSelected, string title, string note)
        {
            IsSelected = isSelected;
            Title = title;
            Note = note;
        }

    }

    /// <summary>
    /// Interaction logic for ExperimentalWindow.xaml
    /// </summary>
    public partial class ExperimentalWindow : Window
    {
        public int outputIndex { get; set; }

        ObservableCollection<WorkItem> Items = new ObservableCollection<WorkItem>();
        public ExperimentalWindow()
        {
            InitializeComponent();
            // Casts the application's main window to MainWindow, so it must be that type.
            // Multiplying and dividing by 1024 leaves the width equal to the main window's.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 1024 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 832 / 832;
            this.UpdateFormValues();
        }

        public void UpdateFormValues()
        {

        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The empty catch drops the exception DragMove raises when the primary button is
                // not down.
                DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Returns current itself if it is a T. Otherwise it returns the nearest visual ancestor
        /// that is a T, or null once GetParent runs out of parents at the tree root.
        /// </summary>
        private static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }
    }
}
