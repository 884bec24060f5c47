/*
 * Builds configuration objects for a pager tab and declares the types they rely on.
 * Helper_GenerateLedXConfig fills a Config_Led whose request script sends a device command and
 * whose process script turns the reply into an LED status. Helper_GenerateVersionConfig copies its
 * arguments into a Config_Version tagged with the tab index. The file also registers an int
 * dependency property and the enums used to pick the pager type and outputs.
 */
#region

using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using NLog;
using static RallaRex.Repository.RepoConfig;

#endregion

namespace RallaRex.Usercontrols
{
    /// <summary>
    ///     Interaction logic for PagerWindow_TabItem.xaml
    /// </summary>
    public partial class PagerWindow_TabItem : UserControl
    {
        #region DependencyProperties

        /// <summary>
        /// Registered as "state" with a null PropertyChangedCallback, so setting it runs no handler
        /// from this class.
        /// </summary>
        public static readonly DependencyProperty state_property =
            DependencyProperty.Register("state", typeof(int), typeof(PagerWindow_TabItem),
                new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        #endregion

        #region Methods

        #region Factory_Methods

        /// <summary>
        /// ledIndex is zero-based and LedNum is one-based, so index 0 gives LED 1. Only ZMPS with
        /// index 0 or 1 gets scripts; any other case returns an LED that carries just its number.
        /// </summary>
        private Config_Led Helper_GenerateLedXConfig(int ledIndex, PagerControlEnumType pagerType)
        {
            var newLed = new Config_Led();
            newLed.Led = new Config_LedX();

            newLed.Led.LedNum = ledIndex + 1;

            if (pagerType == PagerControlEnumType.ZMPS)
                switch (ledIndex)
                {
                    case 0:
                        // The script jumps to off when reply$ contains "false" and to on when
                        // owner$ contains "true"; otherwise the next line reached is the off
                        // branch, so this LED shows only green or off.
                        newLed.Led.StatusUsed = true;

                        // Process Reply
                        newLed.Led.StatusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:\n" +
                                                   "IF INSTR(owner$,\"true\",1) <> 0 THEN on:\n" +
                                                   "off: UPDATE_STATUS \"off\"\n" +
                                                   "END\n" +
                                                   "on: UPDATE_STATUS \"green\"\n" +
                                                   "END\n";

                        // Sent to the device to poll the chime state that the process script above
                        // then reads.
                        newLed.Led.StatusRequest = "SEND_CMD \"do IsChimePlaying 0\"\n";
                        break;
                    case 1:
                        // Unlike LED 1, a reply without "false" whose owner$ lacks "true" falls
                        // through to red, giving three states: off, red or green.
                        newLed.Led.StatusUsed = true;

                        // Process Reply
                        newLed.Led.StatusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:\n" +
                                                   "IF INSTR(owner$,\"true\",1) <> 0 THEN owner:\n" +
                                                   "UPDATE_STATUS \"red\"\n" +
                                                   "END\n" +
                                                   "off: UPDATE_STATUS \"off\"\n" +
                                                   "END\n" +
                                                   "owner: UPDATE_STATUS \"green\"\n" +
                                                   "END\n";

                        newLed.Led.StatusRequest = "SEND_CMD \"do IsPagingMessageChimeBusy 0\"\n";
                        break;
                    default:
                        // Unknown ZMPS indices raise a Continue alert that includes the index, and
                        // the LED is still returned without scripts.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                            "Helper_GenerateLedXConfig switch param not found. Param was " + ledIndex,
                            "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                }
            else
                Console.WriteLine("Unknown pager control type. Please try again.");


            return newLed;
        }

        /// <summary>
        /// Static with no validation, so any null or empty strings pass straight into the record.
        /// </summary>
        public static Config_Version Helper_GenerateVersionConfig(int tabIndex, int accJSONVersion,
            int configVersion,
            string UIVersion,
            string deviceName, string serialNumber, string appVersion, string bootloader, string modelName)
        {
            return new Config_Version
            {
                AccJSONVersion = accJSONVersion,
                ConfigVersionNumber = configVersion,
                UIVersion = UIVersion,
                DeviceName = deviceName,
                SerialNumber = serialNumber,
                AppVersion = appVersion,
                Bootloader = bootloader,
                ModelName = modelName,
                TabIndex = tabIndex
            };
        }

        #region Definitions

        public struct Accessory_FirmwareVersions
        {
            public string WP4R { get; set; }
            public string WPVOL { get; set; }
            public string WP10 { get; set; }
            public string WPBT { get; set; }
            public string ZMPS { get; set; }
            public string WP4S { get; set; }
            public string WP4M { get; set; }
            public string WP4S_EU { get; set; }
            public string WP4M_EU { get; set; }
            public string WPBT_EU { get; set; }
        }

        /// <summary>
        /// Pairs a tag string with the accessory command it belongs to.
        /// </summary>
        public struct MenuItemData
        {
            public string Tag { get; set; }
            public AccessoryCommand_Properties_Struct Command;
        }

        /// <summary>
        /// ZMPS is the only value that Helper_GenerateLedXConfig gives LED scripts to.
        /// </summary>
        public enum PagerControlEnumType
        {
            None,
            ZMPS
        };


        /// <summary>
        /// Each output is its own bit, so outputs can be combined with OR; for example, Output1 |
        /// Output3 equals 5, and None (0) means no outputs.
        /// </summary>
        [Flags]
        public enum OutputSelectorEnumType
        {
            None = 0,
            Output1 = 1,
            Output2 = 2,
            Output3 = 4,

            Output4 = 8,

            Output5 = 16,
            Output6 = 32,
            Output7 = 64,
            Output8 = 128
        }

        #endregion // Definitions

        #endregion // Factory_Methods

        #endregion // Methods
    }
}
