/*
 * Drives the global preset drop-down. Opening it requests every preset name from the device and
 * then calls UpdatePresetAction. A selection reaches comboBox_preset_action_global_SelectionMade
 * through a flag shared by the SelectionChanged and DropDownClosed handlers, so a choice made in
 * the open list is handled once rather than twice. A separate button toggles the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex
{
    public partial class MainWindow
    {
        /// <summary>
        /// Maps a list position to a preset number from 1 to 10, using three blocks of ten
        /// positions that start at 4, 17 and 30. For example, 21 gives 21 - 17 + 1 = 5, and 39
        /// gives 10. Positions 0 to 3, 14 to 16, 27 to 29, 40 and up, and negatives give 0.
        /// </summary>
        private int comboBox_preset_action_global_GetPresetNumFromListIndex(int listIndex)
        {
            int x = 0;
            switch (listIndex)
            {
                case 4:
                case 17:
                case 30:
                    x = 1;
                    break;
                case 5:
                case 18:
                case 31:
                    x = 2;
                    break;
                case 6:
                case 19:
                case 32:
                    x = 3;
                    break;
                case 7:
                case 20:
                case 33:
                    x = 4;
                    break;
                case 8:
                case 21:
                case 34:
                    x = 5;
                    break;
                case 9:
                case 22:
                case 35:
                    x = 6;
                    break;
                case 10:
                case 23:
                case 36:
                    x = 7;
                    break;
                case 11:
                case 24:
                case 37:
                    x = 8;
                    break;
                case 12:
                case 25:
                case 38:
                    x = 9;
                    break;
                case 13:
                case 26:
                case 39:
                    x = 10;
                    break;
                default:
                    x = 0;
                    break;
            }

            return x;
        }


        private void comboBox_preset_action_global_DropDownOpened(object sender, EventArgs e)
        {
            System.Console.WriteLine("comboBox_preset_action_global_DropDownOpened");
            // One command object is reused for every preset, and only param changes per iteration.
            // Each get is sent before param is overwritten.
            Repository.RepoConfig.CommandHandler cmdHandler = new Repository.RepoConfig.CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "preset";
            cmdHandler.valueHandler = new Repository.RepoConfig.CommandHandler.ValueHandler(Repository.RepoHandler_Set.RepoSet_device_preset_nameX);

            // Presets are numbered from 1 to numpreset inclusive, for example name1 to name10 for
            // ten presets. A count of 0 sends no requests.
            for (int x = 1; x <= ActiveRepo.device_config.numpreset; x++)
            {
                cmdHandler.param = "name" + x.ToString() + "";

                this.MainWindow_SendCommand_ProcessGet(cmdHandler);
            }

            UpdatePresetAction(); //Causes result to be available in dropdown by default

        }

        private void comboBox_preset_action_global_DropDownClosed(object sender, EventArgs e)
        {
            System.Console.WriteLine("comboBox_preset_action_global_DropDownClosed");
            // The flag stays true unless SelectionChanged already handled a choice made while the
            // list was open. So closing the list without a new selection still runs SelectionMade.
            if (comboBox_Preset_handleFlag == true)
            {
                comboBox_preset_action_global_SelectionMade();
            }
            comboBox_Preset_handleFlag = true; // set back to default
        }

        private void comboBox_preset_action_global_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Console.WriteLine("comboBox_preset_action_global_SelectionChanged");
            ComboBox combobox = sender as ComboBox;

            // A change made while the list is closed is handled below and leaves the flag at its
            // default of true.
            if (combobox.IsDropDownOpen == false)
            {
                comboBox_Preset_handleFlag = true;
            }
            else
            {
                // Selection is handled here, so the DropDownClosed event must not handle it again
                comboBox_Preset_handleFlag = false;

            }

            comboBox_preset_action_global_SelectionMade();

        }

        private void button_global_preset_Clicked(object sender, EventArgs e)
        {
            System.Console.WriteLine("button_global_preset_Clicked");
            // Inverts IsDropDownOpen. Opening the list this way raises DropDownOpened, which
            // refreshes the names just as a click on the box does.
            comboBox_preset_action_global.IsDropDownOpen = !comboBox_preset_action_global.IsDropDownOpen;
        }

    }
}
