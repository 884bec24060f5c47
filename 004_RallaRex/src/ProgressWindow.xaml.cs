/*
 * Shows a small progress dialog sized from the main window (1024x832 maps to 300x200), with a
 * settable title and a progress bar that callers on other threads can update.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;


namespace RallaRex
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            InitializeComponent();

            //Adjust UI base don main window
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 300.0 / 1024.0;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 200.0 / 832.0;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {

            }
        }

        public void ProgressWindow_SetTitle(string title)
        {
            // Sets the text directly, so this must be called on the window's UI thread.
            label_Title.Text = title;
        }

        public void ProgressWindow_UpdateProgress(int progress)
        {
            // Invoke runs the update on the window's dispatcher and blocks the caller until the
            // value is set, so background workers can report progress.
            this.Dispatcher.Invoke(DispatcherPriority.Input, new Action(() => {
                progressBar_Status.Value = progress;
            }));
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            button_Cancel.Visibility = Visibility.Collapsed;
            this.Close();
        }
    }      
}
