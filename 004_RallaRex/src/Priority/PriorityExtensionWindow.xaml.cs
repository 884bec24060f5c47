/*
 * A settings window that shows four priority sources as buttons in the panel sp and lets the user
 * reorder them by dragging. Stacking order and stored priority level map one to one: a button's
 * index in sp (0 at the top) is its level. UpdateFormValues reads the stored levels from the main
 * window's ActiveRepo and arranges the buttons to match. Helper_WriteAllUIValuesToRepository
 * stores each button's current index back as its level. It runs on exit, from the closing callback
 * and after every drop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaRex.Priority
{
    /// <summary>
    /// Interaction logic for PriorityExtensionWindow.xaml
    /// </summary>
    public partial class PriorityExtensionWindow : Window
    {
        /// <summary>
        /// Set when the left button goes down on a child of sp. Movement is then measured against
        /// _startPoint.
        /// </summary>
        private bool _isDown;
        /// <summary>
        /// Keeps a second drag from starting while one is in progress.
        /// </summary>
        private bool _isDragging;
        
        private Point _startPoint;
        
        /// <summary>
        /// Passed to DoDragDrop as the nominal source. The element being moved is tracked
        /// separately in _realDragSource.
        /// </summary>
        private UIElement _dummyDragSource = new UIElement();
        /// <summary>
        /// Stays null until the first drag starts. The element it holds is the one removed and
        /// reinserted on drop.
        /// </summary>
        private UIElement _realDragSource;

        public PriorityExtensionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the button order from the stored levels, with the lowest level placed first. It
        /// matches each source name against the children's Uid values.
        /// </summary>
        public void UpdateFormValues()
        {
            // Snapshot of the current children. It holds exactly four, so sp must contain four
            // children when this runs.
            UIElement[] stacked = new UIElement[4];

            this.sp.Children.CopyTo(stacked, 0);
            // Sorted ascending by level. For example, Scheduler=2, Bell=0, Chime=3, GPI=1 gives
            // Bell, GPI, Scheduler, Chime.
            List<SourceOrder> order = new List<SourceOrder>
            {
                new SourceOrder { Index = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.scheduler_prioritylevel, Source = "Scheduler"},
                new SourceOrder { Index = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.bell_prioritylevel, Source = "Bell"},
                new SourceOrder { Index = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.chime_prioritylevel, Source = "Chime"},
                new SourceOrder { Index = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.gpi_prioritylevel, Source = "GPI"}

            }.OrderBy(o => o.Index).ToList();


            // Despite their names, these hold the snapshot slot of the element ranked 0, 1, 2 and
            // 3 in the sorted order. Each stays 0 if no Uid matches.
            int scheduler = 0;
            int bell = 0;
            int chime = 0;
            int gpi = 0;

            // Continuing the example with the snapshot Scheduler, Bell, Chime, GPI: Bell is found
            // at slot 1, so scheduler becomes 1.
            for (int i = 0; i < order.Count; i++)
            {
                if (order[0].Source == stacked[i].Uid)
                {
                    scheduler = i;
                }
            }
            for (int i = 0; i < order.Count; i++)
            {
                if (order[1].Source == stacked[i].Uid)
                {
                    bell = i;
                }
            }
            for (int i = 0; i < order.Count; i++)
            {
                if (order[2].Source == stacked[i].Uid)
                {
                    chime = i;
                }
            }
            for (int i = 0; i < order.Count; i++)
            {
                if (order[3].Source == stacked[i].Uid)
                {
                    gpi = i;
                }
            }


            // The four buttons are detached first so they can be reinserted at the front in ranked
            // order.
            this.sp.Children.Remove(this.button_schedulerMessage);
            this.sp.Children.Remove(this.button_bell);
            this.sp.Children.Remove(this.button_chime);
            this.sp.Children.Remove(this.button_GPI);


            // Inserts the ranked elements at positions 0 to 3. In the example the result is Bell,
            // GPI, Scheduler, Chime.
            this.sp.Children.Insert(0, stacked[scheduler]);
            this.sp.Children.Insert(1, stacked[bell]);
            this.sp.Children.Insert(2, stacked[chime]);
            this.sp.Children.Insert(3, stacked[gpi]);


        }


        #region Top & Bottom Banner

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is not pressed; the empty catch ignores that.
            try
            {
                DragMove();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves the current order before the window closes.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Helper_WriteAllUIValuesToRepository();
            Close();
        }
        #endregion


        public void WindowClosingCallback(object sender, System.EventArgs e)
        {
            Helper_WriteAllUIValuesToRepository();
        }



        /// <summary>
        /// Queued at Background priority, so the focus reset runs after the spin's own pending
        /// work. It then returns focus to the spinner.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                ((Xceed.Wpf.Toolkit.DecimalUpDown)sender).Focus();
            }));
        }



        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Console.WriteLine("updown spinned");

            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                ((Xceed.Wpf.Toolkit.DoubleUpDown)sender).Focus();
            }));

        }



        /// <summary>
        /// Each button's position in sp becomes its stored level, so the topmost button is saved as
        /// level 0.
        /// </summary>
        public void Helper_WriteAllUIValuesToRepository()
        {
            int scheduler = this.sp.Children.IndexOf(this.button_schedulerMessage);
            int bell = this.sp.Children.IndexOf(this.button_bell);
            int chime = this.sp.Children.IndexOf(this.button_chime);
            int gpi = this.sp.Children.IndexOf(this.button_GPI);


            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.scheduler_prioritylevel = scheduler;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.bell_prioritylevel = bell;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.chime_prioritylevel = chime;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.gpi_prioritylevel = gpi;

        }


        /// <summary>
        /// Clicks on empty panel space are ignored, so only a press on a child can begin a drag.
        /// </summary>
        private void sp_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Source != this.sp) // not the panel itself
            {
                _isDown = true;
                _startPoint = e.GetPosition(this.sp);
            }
        }

        /// <summary>
        /// If no drag ever started, _realDragSource is null and ReleaseMouseCapture throws. The
        /// catch absorbs that.
        /// </summary>
        private void sp_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _isDown = false;
                _isDragging = false;
                _realDragSource.ReleaseMouseCapture();
            }
            catch
            {

            }
        }

        /// <summary>
        /// A drag begins only after the pointer moves past the system minimum drag distance on
        /// either axis.
        /// </summary>
        private void sp_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_isDown)
            {
                if ((_isDragging == false) &&
                    ((Math.Abs(e.GetPosition(this.sp).X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(e.GetPosition(this.sp).Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)))
                {
                    _isDragging = true;

                    // e.Source is the child that was pressed. It is captured so later mouse events
                    // route to it.
                    _realDragSource = e.Source as UIElement;

                    _realDragSource.CaptureMouse();

                    // The data carries the "UIElement" format that DragEnter and Drop test for.
                    // DoDragDrop does not return until the drop completes or is cancelled.
                    DragDrop.DoDragDrop(_dummyDragSource, new DataObject("UIElement", e.Source, true), DragDropEffects.Move);
                }
            }
        }

        private void sp_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("UIElement"))
                e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// Moves the dragged element to the slot of the element it was dropped on.
        /// </summary>
        private void sp_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("UIElement"))
            {
                UIElement target = (e.Source as UIElement);

                int myIndex = -1;
                int count = 0;

                // Finds the target among sp's direct children. If the target is not a direct
                // child, myIndex stays -1 and nothing moves.
                foreach (var item in this.sp.Children)
                {
                    if (item.Equals(target))
                    {
                        myIndex = count;
                        break;
                    }
                    count++;
                }

                // Removing first shifts later items up. Dragging A onto C in A, B, C, D gives B,
                // C, A, D, while dragging D onto B gives A, D, B, C.
                if (myIndex != -1)
                {
                    this.sp.Children.Remove(_realDragSource);
                    this.sp.Children.Insert(myIndex, _realDragSource);
                }
                _isDown = false;
                _isDragging = false;
                _realDragSource.ReleaseMouseCapture();


            }
            // Runs on every drop, even one without the expected data. It saves the order, then
            // asks the main window to refresh and compare its priority data.
            Helper_WriteAllUIValuesToRepository();
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.RepoCompare();

        }



        /// <summary>
        /// Pairs a stored level with a source name so UpdateFormValues can sort sources by level.
        /// </summary>
        public class SourceOrder
        {
            public int Index { get; set; }
            public string Source { get; set; }
        }




    }
}
