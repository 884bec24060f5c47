// Small stand-in written for this project for the ToggleSwitch library's HorizontalToggleSwitch:
// a sliding on/off switch; a click toggles IsChecked, and each change raises Checked or Unchecked.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ToggleSwitch
{
    public class HorizontalToggleSwitch : ButtonBase
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(HorizontalToggleSwitch),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((HorizontalToggleSwitch)d).OnIsCheckedChanged()));
        public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.Register("CheckedContent", typeof(object), typeof(HorizontalToggleSwitch),
            new PropertyMetadata("ON", (d, e) => ((HorizontalToggleSwitch)d).ShowState()));
        public static readonly DependencyProperty UncheckedContentProperty = DependencyProperty.Register("UncheckedContent", typeof(object), typeof(HorizontalToggleSwitch),
            new PropertyMetadata("OFF", (d, e) => ((HorizontalToggleSwitch)d).ShowState()));
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent("Checked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HorizontalToggleSwitch));
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent("Unchecked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HorizontalToggleSwitch));

        private readonly Border track = new Border { CornerRadius = new CornerRadius(3), BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), MinWidth = 64, MinHeight = 22 };
        private readonly Border thumb = new Border { Width = 18, CornerRadius = new CornerRadius(2), Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
        private readonly ContentPresenter label = new ContentPresenter { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };

        public HorizontalToggleSwitch()
        {
            Template = new ControlTemplate(typeof(HorizontalToggleSwitch)) { VisualTree = new FrameworkElementFactory(typeof(ContentPresenter)) };
            DockPanel panel = new DockPanel { LastChildFill = true };
            panel.Children.Add(thumb);
            panel.Children.Add(label);
            track.Child = panel;
            Content = track;
            ShowState();
        }

        public bool IsChecked { get { return (bool)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
        public object CheckedContent { get { return GetValue(CheckedContentProperty); } set { SetValue(CheckedContentProperty, value); } }
        public object UncheckedContent { get { return GetValue(UncheckedContentProperty); } set { SetValue(UncheckedContentProperty, value); } }

        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        protected override void OnClick()
        {
            IsChecked = !IsChecked;
            base.OnClick();
        }

        private void OnIsCheckedChanged()
        {
            ShowState();
            RaiseEvent(new RoutedEventArgs(IsChecked ? CheckedEvent : UncheckedEvent));
        }

        private void ShowState()
        {
            // The thumb jumps straight to its side, while the ToggleSwitch library animates the
            // slide and lets the thumb be dragged.
            DockPanel.SetDock(thumb, IsChecked ? Dock.Right : Dock.Left);
            track.Background = IsChecked ? Brushes.MediumSeaGreen : Brushes.LightGray;
            label.Content = IsChecked ? CheckedContent : UncheckedContent;
        }
    }
}
