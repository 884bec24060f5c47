/*
 * Shows device and application identity details in a dialog sized relative to the main window. The
 * constructor only sizes the window; the public UpdateFormValues must be called to fill the text
 * blocks. It reads the main window's model name and offline flag, then fills each field with
 * placeholder text or with values from the repository getters. Small handlers drag the window by
 * its banner, close it, open hyperlinks with the shell, show the build date on double-click, and
 * open a fixed web address after every third click on a map element.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        /// <summary>
        /// Counts clicks on the map element and goes back to zero after the third.
        /// </summary>
        int tassieCounter = 0;


        public AboutWindow()
        {
            InitializeComponent();

            //Adjust UI base don main window
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 800.0 / 1024.0;
            // Width and height keep the 800:1024 and 600:832 ratios, so a 1280x1040 main window
            // gives a 1000x750 dialog; the cast throws if the main window is not a MainWindow.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 600.0 / 832.0;
        }

        /// <summary>
        /// Matches the exact strings "1", "2" and "3"; any other value, including null or "01",
        /// gives "Unknown".
        /// </summary>
        string GetMicroPcbRevFromPcbCode(string pcbCode)
        {
            if (pcbCode == "1")
            {
                return "00";
            }
            else if (pcbCode == "2")
            {
                return "00";
            }
            else if (pcbCode == "3")
            {
                return "00";
            }
            else
            {
                return "Unknown";
            }
        }
        /// <summary>
        /// Only the exact strings "6" and "11" map to "00", so "06" or " 6" give "Unknown".
        /// </summary>
        string GetAmpPcbRevFromPcbCode(string pcbCode)
        {
            if (pcbCode == "6")
            {
                return "00";
            }
            else if (pcbCode == "11")
            {
                return "00";
            }
            else
            {
                return "Unknown";
            }
        }

        /// <summary>
        /// MainWindow.OfflineModeFlag picks the branch; offline, the device name and PC application
        /// version are the only fields not set to "Offline".
        /// </summary>
        public void UpdateFormValues()
        {
            var modelName = ((MainWindow)Application.Current.MainWindow).GetModelName();
            textBlock_AM.Text = "GardaTra " + modelName;
            
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                textBlock_Amp12PcbRev.Text = "Offline";
                textBlock_MicroPcbRev.Text = "Offline";
                textBlock_SerialNumber.Text = "Offline";
                textBlock_DeviceName.Text = RepoHandler_Get.RepoGet_device_config_name();
                textBlock_Bootloader.Text = "Offline";
                textBlock_FirmwareRevision.Text = "Offline";
                textBlock_MACAddress.Text = "Offline";

                var applicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                var bodged = applicationVersion.Substring(0, applicationVersion.LastIndexOf('.'));
                textBlock_PCApplicationRevision.Text = bodged;
            }
            else
            {
                {
                    string tempMicroPcbRevString = "Unknown";
                    tempMicroPcbRevString = RepoHandler_Get.RepoGet_device_version_pcbrev(RepoConfig.PcbRevisionIndex.PcbRevisionIndex_Micro).ToString();
                    // Pads a single digit to two, so revision 5 shows as "05"; longer values are
                    // kept as they are.
                    if (tempMicroPcbRevString.Length == 1) tempMicroPcbRevString = "0" + tempMicroPcbRevString;
                    textBlock_MicroPcbRev.Text = tempMicroPcbRevString;
                }

                textBlock_SerialNumber.Text = RepoHandler_Get.RepoGet_device_version_serial();
                textBlock_DeviceName.Text = RepoHandler_Get.RepoGet_device_config_name();
                // Joins the version parts with dots, so parts 1, 4 and 2 show as "1.4.2".
                textBlock_Bootloader.Text = String.Join(".", RepoHandler_Get.RepoGet_device_version_boot());
                textBlock_FirmwareRevision.Text = String.Join(".", RepoHandler_Get.RepoGet_device_version_app());


                var macString = RepoHandler_Get.RepoGet_device_network_mac();

                for(var i = 0; i < macString.Length; i++)
                {
                    // Pads one-character parts in place, so "a" becomes "0a" and every shown part
                    // is two characters wide.
                    if (macString[i].Length == 1)
                    {
                        macString[i] = "0" + macString[i];
                    }
                }

                // Only the first six entries are used; an array with fewer than six throws
                // IndexOutOfRangeException.
                textBlock_MACAddress.Text = macString[0] + ":" + macString[1] + ":" + macString[2] + ":" + macString[3] + ":" + macString[4] + ":" + macString[5];

                var applicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                var bodged = applicationVersion.Substring(0, applicationVersion.LastIndexOf('.'));
                textBlock_PCApplicationRevision.Text = bodged;
            }

        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left mouse button is down, so the exception is
                // swallowed and the click is ignored.
                DragMove();
            }
            catch
            {

            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Shell execution lets the operating system open the address with its default handler;
            // marking the event handled stops the hyperlink from navigating itself.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        private void Australia_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            tassieCounter++;
            // The third click takes the counter to 3, opens the address and resets the count, so
            // every third click opens it.
            if (tassieCounter > 2)
            { 
                tassieCounter = 0;
                Process.Start(new ProcessStartInfo("https://goo.gl/maps/HFAGKPbwhBUevknKA") { UseShellExecute = true });
                return;
            }
            
        }

        private void BuildVersion_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The build writes the "BuildDate" metadata (RallaRex.csproj).
            var buildDate = Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "BuildDate").Value;
            // First throws InvalidOperationException if no "BuildDate" metadata entry exists; the
            // popup shows that date and the full four-part version.
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Build Date: " + buildDate + "\r\n" + "Build Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(), "Build Version", PromptAlertWindowButtonEnum.Continue);
        }
    }
}
