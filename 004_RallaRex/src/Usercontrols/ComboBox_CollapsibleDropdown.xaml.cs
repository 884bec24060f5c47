/*
 * Shows two collapsible panels, a mute list and a preset recall list, that expand on mouse enter
 * and shrink back on mouse leave. The hovered Border's Tag picks which title and list grids to
 * swap. The border's height is then animated to the height of whichever grid becomes visible. The
 * control's own size is scaled from the main window's size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace RallaRex.Usercontrols
{
    public partial class ComboBox_CollapsibleDropdown : UserControl
    {
        public ComboBox_CollapsibleDropdown()
        {
            InitializeComponent();
            // Scales from a 1024 by 832 reference: a 1024-wide window gives width 100, a 2048-wide
            // one gives 200, and an 832-high one gives height 26. The cast needs
            // Application.Current.MainWindow to already be a MainWindow when this control is
            // created.
            this.Width = (((MainWindow)Application.Current.MainWindow).Width * 100) / 1024;
            this.Height = (((MainWindow)Application.Current.MainWindow).Height * 26) / 832;
            // Both panels start collapsed, showing only their title grids.
            grid_muteOutput_Title.Visibility = Visibility.Visible;
            grid_muteOutput_List.Visibility = Visibility.Collapsed;
            grid_recallPreset_Title.Visibility = Visibility.Visible;
            grid_recallPreset_List.Visibility = Visibility.Collapsed;
        }
        private void ComboBox_MouseEnterAction(object sender, MouseEventArgs e)
        {
            var p = sender as Border;
            DoubleAnimation animation = new DoubleAnimation();
            double height = 0.0;
            string data = p.Tag.ToString();
            // Tag must be "RecallPreset" or "MuteZone". Any other value is logged and leaves
            // height at 0, so the border animates to zero height.
            switch (data)
            {
                case "RecallPreset":
                    height = grid_recallPreset_List.Height;
                    grid_recallPreset_Title.Visibility = Visibility.Collapsed;
                    grid_recallPreset_List.Visibility = Visibility.Visible;
                    break;
                case "MuteZone":
                    height = grid_muteOutput_List.Height;
                    grid_muteOutput_Title.Visibility = Visibility.Collapsed;
                    grid_muteOutput_List.Visibility = Visibility.Visible;
                    break;
                default:
                    Console.WriteLine("ComboBox_MouseEnterAction switch param not found. Param was " + data);
                    break;
            }

            // A new animation on HeightProperty replaces one still running, so a quick leave after
            // an enter starts from the current height. The final value is held once the 0.5 s run
            // ends.
            animation.To = height;
            animation.Duration = TimeSpan.FromSeconds(0.5);
            animation.AutoReverse = false;
            animation.RepeatBehavior = new RepeatBehavior(1);
            p.BeginAnimation(Border.HeightProperty, animation);
        }

        private void ComboBox_MouseLeaveAction(object sender, MouseEventArgs e)
        {
            var p = sender as Border;
            DoubleAnimation animation = new DoubleAnimation();
            double height = 0.0;
            string data = p.Tag.ToString();
            switch(data)
            {
                case "RecallPreset":
                    // Collapsing targets the title grid's Height, mirroring the list height used
                    // on enter.
                    height = grid_recallPreset_Title.Height;
                    grid_recallPreset_Title.Visibility = Visibility.Visible;
                    grid_recallPreset_List.Visibility = Visibility.Collapsed;
                    break;
                case "MuteZone":
                    height = grid_muteOutput_Title.Height;
                    grid_muteOutput_Title.Visibility = Visibility.Visible;
                    grid_muteOutput_List.Visibility = Visibility.Collapsed;
                    break;
                default:
                    Console.WriteLine("ComboBox_MouseLeaveAction switch param not found. Param was " + data);
                    break;
            }

            animation.To = height;
            animation.Duration = TimeSpan.FromSeconds(0.5);
            animation.AutoReverse = false;
            animation.RepeatBehavior = new RepeatBehavior(1);
            p.BeginAnimation(Border.HeightProperty, animation);

        }
    }
}
