/*
 * Shows a topmost startup splash window that plays one of two videos, chosen by whether the app
 * runs in scheduler mode, and starts the window's "animate" storyboard. If playback fails, both
 * videos are hidden and a still image is shown instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Properties;


namespace RallaRex
{
    /// <summary>
    /// Startup splash screen
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            this.InitializeComponent();

            // Bring the Window to front
            this.Activate();
            this.Topmost = true;

            // Hide all splash screens until selected
            showVideoNormal.Visibility = Visibility.Visible;
            // The mode check below sets both video visibilities, so here only the image being
            // hidden has a lasting effect.
            showVideoNormal.Visibility = Visibility.Hidden;
            showImage.Visibility = Visibility.Hidden;

            // Scheduler - show specific splash screen if the software is launched in Scheduler mode
            if (!VersionControl.VersionControl_IsAppSchedulerMode())
            {
                showVideoNormal.Visibility = Visibility.Visible;
                showVideoScheduler.Visibility = Visibility.Hidden;
            }
            else
            {
                showVideoNormal.Visibility = Visibility.Hidden;
                showVideoScheduler.Visibility = Visibility.Visible;
            }

            // FindResource throws if no resource named "animate" exists. Begin(this) uses this
            // window as the containing object, so the storyboard's named targets are resolved
            // inside it.
            var storyboard = (System.Windows.Media.Animation.Storyboard)this.FindResource("animate");
            storyboard.Begin(this);
        }

        private void videoopening_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            // The error is only written to the console, and the still image replaces both videos.
            Console.WriteLine(e.ErrorException.Message);

            showVideoNormal.Visibility = Visibility.Hidden;
            showVideoScheduler.Visibility = Visibility.Hidden;
            showImage.Visibility = Visibility.Visible;
        }
    }
}
