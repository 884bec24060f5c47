/*
 * Reloads this input/output window's controls from the repository and handles the window's banner
 * dragging, closing and spinner focus. UpdateFormValues first detaches the change handlers from
 * the eight input rows and the eight output rows. With the handlers detached, it pulls stored
 * values and friendly names and initializes the input and output menu items. It then reattaches
 * the same handlers. Each handler is shared by all eight rows of its kind, so it can only tell
 * which row raised an event from its sender.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;

namespace RallaRex
{
    public partial class LogicInputsOutputsWindow8 : Window
    {
        /// <summary>
        /// Call this whenever the window must show the repository's current state. It is built so
        /// it can be called repeatedly: removing a handler that is not attached does nothing in C#,
        /// so each control ends every call with exactly one subscription per event and handler,
        /// however many times the refresh has run.
        /// </summary>
        public void UpdateFormValues()
        {
            // Detaching comes first so that control changes made by the refresh below reach no
            // handler. A handler still attached at that point would see repository values being
            // loaded and could treat them as user edits.
            this.button_gpi1.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi2.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi3.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi4.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi5.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi6.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi7.PreviewMouseDown -= Button_gpiX_name_Clicked;
            this.button_gpi8.PreviewMouseDown -= Button_gpiX_name_Clicked;
            // Both the active and the inactive text box of each input share one click handler with
            // the output text boxes. That handler gets sixteen input boxes and eight output boxes,
            // 24 in all, and can only separate them by the sender.
            this.textBox_gpi1_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi2_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi3_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi4_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi5_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi6_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi7_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi8_active.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi1_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi2_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi3_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi4_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi5_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi6_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi7_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpi8_inactive.PreviewMouseDown -= TextBox_gpioX_Clicked;
            // Both Checked and Unchecked of each toggle go to the same handler. It runs for both
            // directions of a change, so it has to read the toggle's current state rather than
            // infer it from the event.
            this.toggle_gpi1_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi2_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi3_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi4_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi5_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi6_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi7_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi8_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpi1_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi2_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi3_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi4_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi5_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi6_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi7_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpi8_state.Unchecked -= Toggle_gpioX_state_Click;
            // Unlike the toggles, the input checkboxes use separate handlers for Checked and
            // Unchecked, so the direction is fixed by which handler runs.
            this.checkbox_gpi1.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi2.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi3.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi4.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi5.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi6.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi7.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi8.Checked -= Checkbox_gpiX_Checked;
            this.checkbox_gpi1.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi2.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi3.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi4.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi5.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi6.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi7.Unchecked -= Checkbox_gpiX_Unchecked;
            this.checkbox_gpi8.Unchecked -= Checkbox_gpiX_Unchecked;
            // Output rows have one text box each rather than an active/inactive pair. Their name
            // buttons use a handler of their own, separate from the input buttons.
            this.button_gpo1.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo2.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo3.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo4.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo5.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo6.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo7.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.button_gpo8.PreviewMouseDown -= Button_gpoX_name_Clicked;
            this.textBox_gpo1.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo2.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo3.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo4.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo5.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo6.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo7.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.textBox_gpo8.PreviewMouseDown -= TextBox_gpioX_Clicked;
            this.toggle_gpo1_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo2_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo3_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo4_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo5_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo6_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo7_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo8_state.Checked -= Toggle_gpioX_state_Click;
            this.toggle_gpo1_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo2_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo3_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo4_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo5_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo6_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo7_state.Unchecked -= Toggle_gpioX_state_Click;
            this.toggle_gpo8_state.Unchecked -= Toggle_gpioX_state_Click;
            // ValueChanged on these Xceed up-down controls is raised for any change to Value,
            // including one set from code. This detach keeps a reloaded pulse value from being
            // handled as a new user entry.
            this.stepper_gpo1_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo2_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo3_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo4_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo5_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo6_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo7_pulse.ValueChanged -= Stepper_gpoX_Changed;
            this.stepper_gpo8_pulse.ValueChanged -= Stepper_gpoX_Changed;


            // Runs only while every handler above is detached. Any control value this call sets
            // therefore raises no change handler.
            UpdateValuesFromRepository();


            // Input menu items are set up before output menu items. Both are set up after the
            // repository values have been loaded, while the handlers are still detached.
            GPI_InitializeMenuItem();
            GPO_InitializeMenuItem();


            // Friendly-name indexes are zero-based while the control names count from one. For
            // example, textBlock_gpi1 reads index 0 and textBlock_gpi8 reads index 7. A new row
            // must follow the same offset.
            this.textBlock_gpi1.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(0);
            this.textBlock_gpi2.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(1);
            this.textBlock_gpi3.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(2);
            this.textBlock_gpi4.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(3);
            this.textBlock_gpi5.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(4);
            this.textBlock_gpi6.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(5);
            this.textBlock_gpi7.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(6);
            this.textBlock_gpi8.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(7);

            // The outputs use the same zero-based mapping through the output getter, from
            // textBlock_gpo1 at index 0 to textBlock_gpo8 at index 7.
            this.textBlock_gpo1.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(0);
            this.textBlock_gpo2.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(1);
            this.textBlock_gpo3.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(2);
            this.textBlock_gpo4.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(3);
            this.textBlock_gpo5.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(4);
            this.textBlock_gpo6.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(5);
            this.textBlock_gpo7.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(6);
            this.textBlock_gpo8.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(7);


            // Reattachment must list exactly the same controls, events and handlers as the detach
            // block. If a line is added here without its matching removal, that subscription grows
            // by one on each refresh. For example, after three refreshes the handler would run
            // three times for a single click.
            this.button_gpi1.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi2.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi3.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi4.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi5.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi6.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi7.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.button_gpi8.PreviewMouseDown += Button_gpiX_name_Clicked;
            this.textBox_gpi1_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi2_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi3_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi4_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi5_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi6_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi7_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi8_active.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi1_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi2_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi3_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi4_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi5_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi6_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi7_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpi8_inactive.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.toggle_gpi1_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi2_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi3_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi4_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi5_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi6_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi7_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi8_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpi1_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi2_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi3_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi4_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi5_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi6_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi7_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpi8_state.Unchecked += Toggle_gpioX_state_Click;
            this.checkbox_gpi1.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi2.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi3.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi4.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi5.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi6.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi7.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi8.Checked += Checkbox_gpiX_Checked;
            this.checkbox_gpi1.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi2.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi3.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi4.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi5.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi6.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi7.Unchecked += Checkbox_gpiX_Unchecked;
            this.checkbox_gpi8.Unchecked += Checkbox_gpiX_Unchecked;
            this.button_gpo1.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo2.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo3.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo4.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo5.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo6.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo7.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.button_gpo8.PreviewMouseDown += Button_gpoX_name_Clicked;
            this.textBox_gpo1.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo2.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo3.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo4.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo5.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo6.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo7.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.textBox_gpo8.PreviewMouseDown += TextBox_gpioX_Clicked;
            this.toggle_gpo1_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo2_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo3_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo4_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo5_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo6_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo7_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo8_state.Checked += Toggle_gpioX_state_Click;
            this.toggle_gpo1_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo2_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo3_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo4_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo5_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo6_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo7_state.Unchecked += Toggle_gpioX_state_Click;
            this.toggle_gpo8_state.Unchecked += Toggle_gpioX_state_Click;
            this.stepper_gpo1_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo2_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo3_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo4_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo5_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo6_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo7_pulse.ValueChanged += Stepper_gpoX_Changed;
            this.stepper_gpo8_pulse.ValueChanged += Stepper_gpoX_Changed;

        }

        /// <summary>
        /// DragMove lets the window be moved by pressing on the banner. WPF's DragMove throws
        /// InvalidOperationException unless the left mouse button is down, and this MouseDown also
        /// fires for other buttons. The empty catch drops that exception, so a right or middle
        /// press on the banner does nothing instead of failing.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try {
                DragMove();
            }
            catch { }
        }

        /// <summary>
        /// Closes this window directly without confirmation.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// BeginInvoke at Background priority queues the focus change to run after the spin event
        /// and the pending input and render work have been processed, rather than during the spin
        /// itself. Clearing keyboard focus and then focusing the spinner again makes it lose and
        /// regain focus once for each spin. The sender is cast to DecimalUpDown, so this handler is
        /// meant only for spinners of that type.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (System.Action)(() =>
            {
                Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }
        /// <summary>
        /// Same deferred focus cycle as the decimal handler, for DoubleUpDown spinners. The sender
        /// is cast to DoubleUpDown, so only spinners of that type should be wired to it.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (System.Action)(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }
    }
}
