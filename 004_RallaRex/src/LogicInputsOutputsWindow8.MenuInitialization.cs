/*
 * Builds the drop-down choices for a window's eight general-purpose inputs and eight outputs, and
 * turns a stored two-letter configuration code back into the text shown for one input or output.
 * GPI_InitializeMenuItem scans the current inactive-state text boxes and checkboxes of all eight
 * inputs to decide which Master Override and Scheduler entries the active-state menus may still
 * offer, then clears and refills every active and inactive menu. GPO_InitializeMenuItem refills
 * the eight output menus with a fixed set. ComboBox_RegenerateName reads the repository for one
 * index and maps its code to a label, pulling the saved action name for task, preset and
 * override-day codes. The labels it returns for the mo, mf, so and sf codes are the same strings
 * the input scan compares against.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static RallaRex.MainWindowHelper;
using static RallaRex.Repository.RepoHandler_Get;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Scheduler;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for LogicInputOutputsWindow_8.xaml
    /// </summary>
    public partial class LogicInputsOutputsWindow8 : Window
    {
        /// <summary>
        /// Rebuilds all sixteen input menus from scratch; because each menu is cleared first,
        /// calling it again after a selection changes replaces the items rather than appending
        /// duplicates. The two scans below read only the inactive-state text boxes, so what any
        /// input's inactive side is set to controls what every active-side menu offers. Inactive
        /// menus are not filtered and always receive the same five items.
        /// </summary>
        public void GPI_InitializeMenuItem()
        {
            // Assigns the shared schedulerRepository field from the saved scheduler configurations
            // before any menu is rebuilt.
            schedulerRepository = SchedulerHelper.Helper_RetrieveAndReturnSavedSchedulerConfigurations();

            // Both flags start false and are set together by the scan below, so in this method the
            // pair always holds the same value.
            bool overrideActive = false;
            bool overrideInactive = false;

            // True when any input's inactive box reads "Master Override On", or reads "Master
            // Override Off" while that input's checkbox is checked. IsChecked is a nullable bool,
            // so an unchecked or indeterminate checkbox does not count. For example, if only input
            // 5 shows "Master Override Off" and its checkbox is clear, this test stays false and
            // both override items remain on offer. Matching is exact and case-sensitive, so the
            // text must equal the labels ComboBox_RegenerateName produces.
            if(textBox_gpi1_inactive.Text == "Master Override On" ||
                    (textBox_gpi1_inactive.Text == "Master Override Off" && checkbox_gpi1.IsChecked==true) ||
                    textBox_gpi2_inactive.Text == "Master Override On" ||
                    (textBox_gpi2_inactive.Text == "Master Override Off" && checkbox_gpi2.IsChecked==true) ||
                    textBox_gpi3_inactive.Text == "Master Override On" ||
                    (textBox_gpi3_inactive.Text == "Master Override Off" && checkbox_gpi3.IsChecked==true) ||
                    textBox_gpi4_inactive.Text == "Master Override On" ||
                    (textBox_gpi4_inactive.Text == "Master Override Off" && checkbox_gpi4.IsChecked==true) ||
                    textBox_gpi5_inactive.Text == "Master Override On" ||
                    (textBox_gpi5_inactive.Text == "Master Override Off" && checkbox_gpi5.IsChecked==true) ||
                    textBox_gpi6_inactive.Text == "Master Override On" ||
                    (textBox_gpi6_inactive.Text == "Master Override Off" && checkbox_gpi6.IsChecked==true) ||
                    textBox_gpi7_inactive.Text == "Master Override On" ||
                    (textBox_gpi7_inactive.Text == "Master Override Off" && checkbox_gpi7.IsChecked==true) ||
                    textBox_gpi8_inactive.Text == "Master Override On" ||
                    (textBox_gpi8_inactive.Text == "Master Override Off" && checkbox_gpi8.IsChecked==true))
            {
                overrideActive = true;
                overrideInactive = true;
            }

            // Same rule as the override scan, applied to the "Scheduler On" and "Scheduler Off"
            // labels; these two flags likewise move together.
            bool imSchedulerActive = false;
            bool imSchedulerInactive = false;

            if (textBox_gpi1_inactive.Text == "Scheduler On" ||
                    (textBox_gpi1_inactive.Text == "Scheduler Off" && checkbox_gpi1.IsChecked == true) ||
                    textBox_gpi2_inactive.Text == "Scheduler On" ||
                    (textBox_gpi2_inactive.Text == "Scheduler Off" && checkbox_gpi2.IsChecked == true) ||
                    textBox_gpi3_inactive.Text == "Scheduler On" ||
                    (textBox_gpi3_inactive.Text == "Scheduler Off" && checkbox_gpi3.IsChecked == true) ||
                    textBox_gpi4_inactive.Text == "Scheduler On" ||
                    (textBox_gpi4_inactive.Text == "Scheduler Off" && checkbox_gpi4.IsChecked == true) ||
                    textBox_gpi5_inactive.Text == "Scheduler On" ||
                    (textBox_gpi5_inactive.Text == "Scheduler Off" && checkbox_gpi5.IsChecked == true) ||
                    textBox_gpi6_inactive.Text == "Scheduler On" ||
                    (textBox_gpi6_inactive.Text == "Scheduler Off" && checkbox_gpi6.IsChecked == true) ||
                    textBox_gpi7_inactive.Text == "Scheduler On" ||
                    (textBox_gpi7_inactive.Text == "Scheduler Off" && checkbox_gpi7.IsChecked == true) ||
                    textBox_gpi8_inactive.Text == "Scheduler On" ||
                    (textBox_gpi8_inactive.Text == "Scheduler Off" && checkbox_gpi8.IsChecked == true))
            {
                imSchedulerActive = true;
                imSchedulerInactive = true;
            }

            // Active menus list items in a fixed order: None, the optional override pair, run
            // task, recall global preset, the optional scheduler pair, override day, cancel
            // override day and cancel running task. With no flag set a menu holds ten items; if,
            // say, input 3's inactive box shows "Scheduler On", both scheduler items drop out and
            // every active menu holds eight; with both pairs dropped it holds six.
            menu_gpi1_active.Items.Clear();
            menu_gpi1_active.Items.Add(GPI_MenuItem_Create_None());
            // On the first input, Master Override On depends on overrideActive.
            // Master Override Off still depends on overrideInactive.
            if (!overrideActive) menu_gpi1_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi1_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi1_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi1_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            // These two items are governed by the scheduler flags alone, independent of whether
            // the override pair above was added.
            if (!imSchedulerActive) menu_gpi1_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi1_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi1_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi1_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi1_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            // Inputs 2 to 8 repeat the input 1 block item for item, so a change to the list or its
            // order has to be made in all eight blocks to keep the menus alike.
            menu_gpi2_active.Items.Clear();
            menu_gpi2_active.Items.Add(GPI_MenuItem_Create_None());
            // On every input, both override items depend on the flags computed
            // above.
            if (!overrideActive) menu_gpi2_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi2_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi2_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi2_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi2_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi2_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi2_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi2_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi2_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            menu_gpi3_active.Items.Clear();
            menu_gpi3_active.Items.Add(GPI_MenuItem_Create_None());
            if (!overrideActive) menu_gpi3_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi3_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi3_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi3_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi3_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi3_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi3_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi3_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi3_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            menu_gpi4_active.Items.Clear();
            menu_gpi4_active.Items.Add(GPI_MenuItem_Create_None());
            if (!overrideActive) menu_gpi4_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi4_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi4_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi4_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi4_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi4_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi4_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi4_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi4_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            menu_gpi5_active.Items.Clear();
            menu_gpi5_active.Items.Add(GPI_MenuItem_Create_None());
            if (!overrideActive) menu_gpi5_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi5_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi5_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi5_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi5_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi5_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi5_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi5_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi5_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            menu_gpi6_active.Items.Clear();
            menu_gpi6_active.Items.Add(GPI_MenuItem_Create_None());
            if (!overrideActive) menu_gpi6_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi6_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi6_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi6_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi6_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi6_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi6_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi6_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi6_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            menu_gpi7_active.Items.Clear();
            menu_gpi7_active.Items.Add(GPI_MenuItem_Create_None());
            if (!overrideActive) menu_gpi7_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi7_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi7_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi7_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi7_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi7_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi7_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi7_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi7_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());

            menu_gpi8_active.Items.Clear();
            menu_gpi8_active.Items.Add(GPI_MenuItem_Create_None());
            if (!overrideActive) menu_gpi8_active.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            if (!overrideInactive) menu_gpi8_active.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi8_active.Items.Add(GPI_MenuItem_Create_Task()); //RunTask
            menu_gpi8_active.Items.Add(GPI_MenuItem_Create_All_RecallGlobalPreset());
            if (!imSchedulerActive) menu_gpi8_active.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            if (!imSchedulerInactive) menu_gpi8_active.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
            menu_gpi8_active.Items.Add(GPI_MenuItem_Create_Scheduler_OverrideDay());
            menu_gpi8_active.Items.Add(GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay());
            menu_gpi8_active.Items.Add(GPI_MenuItem_Create_CancelRunningTask());


            // 1-8 INACTIVE 
            menu_gpi1_inactive.Items.Clear();
            // Inactive menus offer only None plus the two override and two scheduler items, with
            // no task, preset or cancel entries, and the flags computed above remove none of them.
            menu_gpi1_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi1_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi1_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi1_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi1_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi2_inactive.Items.Clear();
            menu_gpi2_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi2_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi2_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi2_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi2_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi3_inactive.Items.Clear();
            menu_gpi3_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi3_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi3_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi3_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi3_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi4_inactive.Items.Clear();
            menu_gpi4_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi4_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi4_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi4_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi4_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi5_inactive.Items.Clear();
            menu_gpi5_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi5_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi5_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi5_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi5_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi6_inactive.Items.Clear();
            menu_gpi6_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi6_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi6_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi6_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi6_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi7_inactive.Items.Clear();
            menu_gpi7_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi7_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi7_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi7_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi7_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());

            menu_gpi8_inactive.Items.Clear();
            menu_gpi8_inactive.Items.Add(GPI_MenuItem_Create_None());
            menu_gpi8_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_On());
            menu_gpi8_inactive.Items.Add(GPI_MenuItem_Create_MasterOverride_Off());
            menu_gpi8_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_On());
            menu_gpi8_inactive.Items.Add(GPI_MenuItem_Create_Scheduler_Off());
        }

        /// <summary>
        /// Refills each of the eight output menus with the same three items: None, taken from the
        /// input-side factory, then Logic Level and Pulse. These line up with the zz, ll and pl
        /// codes that ComboBox_RegenerateName turns back into labels for the "output" type.
        /// Clearing first keeps repeated calls from stacking duplicates.
        /// </summary>
        public void GPO_InitializeMenuItem()
        {
            menu_gpo1.Items.Clear();
            menu_gpo1.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo1.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo1.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo2.Items.Clear();
            menu_gpo2.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo2.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo2.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo3.Items.Clear();
            menu_gpo3.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo3.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo3.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo4.Items.Clear();
            menu_gpo4.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo4.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo4.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo5.Items.Clear();
            menu_gpo5.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo5.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo5.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo6.Items.Clear();
            menu_gpo6.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo6.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo6.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo7.Items.Clear();
            menu_gpo7.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo7.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo7.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo8.Items.Clear();
            menu_gpo8.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo8.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo8.Items.Add(GPO_MenuItem_Create_Pulse());
        }

        /// <summary>
        /// Returns the display label for the input or output at index, where type must be exactly
        /// "active", "inactive" or "output". It first reads the stored two-letter code for that
        /// slot, then maps it to text; for task, global preset, recall preset and override-day
        /// codes it makes a second repository read for the saved action name. An empty string comes
        /// back when the type or the code is not recognised, after an alert is shown.
        /// </summary>
        private string ComboBox_RegenerateName(string type, int index)
        {
            // Stays empty if type matches none of the branches, which then falls through every
            // code test below.
            string index_repo = "";
            if (type == "active")
            {
                index_repo = RepoGet_device_gpi_activeconfigX(index);
                // For the active and output types the stored code is also passed to
                // Helper_ShowInactiveState, tagged "i" or "o"; the inactive type reads its code
                // without that call.
                Helper_ShowInactiveState("i", index, index_repo);
            }
            else if (type == "inactive")
            {
                // Inactive codes come from a separate getter, so the same index can hold different
                // codes for its active and inactive sides.
                index_repo = RepoGet_device_gpi_inactiveconfigX(index);
            }
            else if (type == "output")
            {
                index_repo = RepoGet_device_gpo_configX(index);
                Helper_ShowInactiveState("o", index, index_repo);
            }
            else
            {
                // After this alert index_repo is still empty, so the code mapping below reaches
                // its final else and shows a second alert before returning an empty string.
                Helper_Popup_ShowAlertMessage("Failed to combobox type", "Error", PromptAlertWindowButtonEnum.OK);
            }

            // Codes with no type test here (zz, mo, mf, so, sf, sc, cm, ll, pl) map to a fixed
            // label whatever the type, so an output slot holding mo would still read "Master
            // Override On".
            if (index_repo == "zz")
            {
                return "None";
            }
            else if (index_repo == "mo")
            {
                return "Master Override On";
            }
            else if (index_repo == "mf")
            {
                return "Master Override Off";
            }
            else if (index_repo == "rt" && type == "active") //Segregate Task active and inactive
            {
                // Replace removes every occurrence of ".tsk", not only a trailing one; a saved
                // action of Intro.tsk is shown as Intro.
                return RepoGet_device_gpi_activeactionX(index).Replace(".tsk", "");
            }
            else if (index_repo == "rt" && type == "inactive") //Segregate Task active and inactive
            {
                return RepoGet_device_gpi_inactiveactionX(index).Replace(".tsk", "");
            }
            else if (index_repo == "rg" && type == "active") //Segregate Global Preset active and inactive
            {
                // Global preset names lose their ".grp" extension the same way, so Stage.grp is
                // shown as Stage.
                return RepoGet_device_gpi_activeactionX(index).Replace(".grp", "");
            }
            else if (index_repo == "rg" && type == "inactive") //Segregate Global Preset active and inactive
            {
                return RepoGet_device_gpi_inactiveactionX(index).Replace(".grp", "");
            }
            else if (index_repo == "rp" && type == "active") //Segregate Recal Global Preset active and inactive
            {
                // Unlike the rt and rg branches, the action name is appended unchanged after the
                // fixed prefix, so any extension it carries stays visible.
                return "Recall Global Preset " + RepoGet_device_gpi_activeactionX(index);
            }
            else if (index_repo == "rp" && type == "inactive") //Segregate Global Recall Preset active and inactive
            {
                return "Recall Global Preset " + RepoGet_device_gpi_inactiveactionX(index);
            }
            else if (index_repo == "so")
            {
                return "Scheduler On";
            }
            else if (index_repo == "sf")
            {
                return "Scheduler Off";
            }
            else if (index_repo == "sa" && type == "active") //Segregate override day active and inactive
            {
                // The saved day name loses ".day" and gains the Override prefix, so Holiday.day is
                // shown as "Override: Holiday".
                return "Override: " + RepoGet_device_gpi_activeactionX(index).Replace(".day", "");
            }
            else if (index_repo == "sa" && type == "inactive") //Segregate override day active and inactive
            {
                return "Override: " + RepoGet_device_gpi_inactiveactionX(index).Replace(".day", "");
            }
            else if (index_repo == "sc")
            {
                return "Scheduler Cancel Override Day Schedule";
            }
            else if (index_repo == "cm")
            {
                return "Cancel Running Task";
            }
            else if (index_repo == "ll")
            {
                return "Logic Level";
            }
            else if (index_repo == "pl")
            {
                return "Pulse";
            }
            else
            {
                // Reached for an unknown code, for any code when type was unrecognised, and for
                // rt, rg, rp or sa when type is "output", since those codes are only handled for
                // the active and inactive types.
                Helper_Popup_ShowAlertMessage("Failed to retrieve repository value.", "Error", PromptAlertWindowButtonEnum.OK);
            }
            // Only the failure path gets here; every recognised code returns from its own branch
            // above.
            return "";
        }
    }
}
