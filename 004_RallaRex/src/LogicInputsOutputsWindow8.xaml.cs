/*
 * Builds a WPF window that shows eight general purpose inputs and eight outputs, and its
 * constructor hides every per-channel control before the window is first shown. It uses Hidden
 * rather than Collapsed, so each control keeps its layout slot and the grid does not shift. After
 * hiding the controls, it sizes the window from the application's main window and then calls
 * Helper_StartLocalStatusTimer as its last step. The public fields hold state that other code can
 * read or set on this window, such as the selected task action and the schedule operation mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Scheduler;
using static RallaRex.Scheduler.SchedulerAddEditTaskScheduleWindow;
using MessageBox = System.Windows.MessageBox;
using Microsoft.Win32;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for LogicInputsOutputsWindow8.xaml
    /// </summary>
    public partial class LogicInputsOutputsWindow8 : Window
    {

        /// <summary>
        /// Starts as an empty instance, so the field is not null when the window opens; because it
        /// is public, callers can replace it.
        /// </summary>
        public TaskAction_Properties gSelectedTaskAction = new();

        /// <summary>
        /// Has no initializer, so it stays null until something assigns it.
        /// </summary>
        NameChangeWindow controlNameChangeWindow;

        public Scheduler_TaskOperationEnum schedule_operationMode;
        

        public DispatcherTimer timeticker;

        public PromptPopupWindow dialog_PromptPopupWindow;

        public CheckBox checkBox_Header;

        /// <summary>
        /// Each window builds its own repository instance when the window is created.
        /// </summary>
        private SchedulerRepository schedulerRepository = new();

        public LogicInputsOutputsWindow8()
        {

            // This must run first, because the named XAML controls used below are only set once
            // InitializeComponent loads the markup; touching them earlier would throw a
            // NullReferenceException.
            this.InitializeComponent();

            //Hide Unused GPIs

            //INPUTS
            status_gpi1.Visibility = System.Windows.Visibility.Hidden;
            status_gpi2.Visibility = System.Windows.Visibility.Hidden;
            status_gpi3.Visibility = System.Windows.Visibility.Hidden;
            status_gpi4.Visibility = System.Windows.Visibility.Hidden;
            status_gpi5.Visibility = System.Windows.Visibility.Hidden;
            status_gpi6.Visibility = System.Windows.Visibility.Hidden;
            status_gpi7.Visibility = System.Windows.Visibility.Hidden;
            status_gpi8.Visibility = System.Windows.Visibility.Hidden;
            
            //OUTPUTS
            status_gpo1.Visibility = System.Windows.Visibility.Hidden;
            status_gpo2.Visibility = System.Windows.Visibility.Hidden;
            status_gpo3.Visibility = System.Windows.Visibility.Hidden;
            status_gpo4.Visibility = System.Windows.Visibility.Hidden;
            status_gpo5.Visibility = System.Windows.Visibility.Hidden;
            status_gpo6.Visibility = System.Windows.Visibility.Hidden;
            status_gpo7.Visibility = System.Windows.Visibility.Hidden;
            status_gpo8.Visibility = System.Windows.Visibility.Hidden;

            //INPUTS
            label_gpi1_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi2_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi3_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi4_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi5_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi6_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi7_active.Visibility = System.Windows.Visibility.Hidden;
            label_gpi8_active.Visibility = System.Windows.Visibility.Hidden;

            label_gpi1_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi2_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi3_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi4_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi5_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi6_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi7_inactive.Visibility = System.Windows.Visibility.Hidden;
            label_gpi8_inactive.Visibility = System.Windows.Visibility.Hidden;
           
            // The checkbox, latched label and inactive combo box grid for each of the eight inputs
            // are hidden as well, leaving only the input's layout slot.
            checkbox_gpi1.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi2.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi3.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi4.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi5.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi6.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi7.Visibility = System.Windows.Visibility.Hidden;
            checkbox_gpi8.Visibility = System.Windows.Visibility.Hidden;
            
            label_gpi1_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi2_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi3_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi4_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi5_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi6_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi7_latched.Visibility = System.Windows.Visibility.Hidden;
            label_gpi8_latched.Visibility = System.Windows.Visibility.Hidden;
            
            grid_comboBox_gpi1_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi2_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi3_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi4_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi5_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi6_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi7_inactive.Visibility = System.Windows.Visibility.Hidden;
            grid_comboBox_gpi8_inactive.Visibility = System.Windows.Visibility.Hidden;

            //OUTPUTS
            toggle_gpo1_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo2_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo3_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo4_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo5_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo6_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo7_state.Visibility = System.Windows.Visibility.Hidden;
            toggle_gpo8_state.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo1_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo2_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo3_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo4_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo5_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo6_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo7_pulse.Visibility = System.Windows.Visibility.Hidden;
            stepper_gpo8_pulse.Visibility = System.Windows.Visibility.Hidden;

            // Multiplying by 1024 and then dividing by 1024 leaves the width equal to the main
            // window's width, so a main window 1280 wide gives a window 1280 wide. The cast
            // requires Application.Current.MainWindow to be a MainWindow instance, or an
            // InvalidCastException is thrown.
            this.Width = (((MainWindow)System.Windows.Application.Current.MainWindow).Width * 1024) / 1024;
            // The height is scaled by 722/832 of the main window's height. Height is a double, so
            // no integer rounding happens: a height of 832 gives 722, and 1040 gives 1040 * 722 /
            // 832 = 902.5.
            this.Height = (((MainWindow)System.Windows.Application.Current.MainWindow).Height * 722) / 832;

            // This is called only after the controls are hidden and the size is set, as the last
            // step of construction.
            Helper_StartLocalStatusTimer();
        }
    }
}
