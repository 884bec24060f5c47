/*
 * Sets the pairing hold-time labels and the pairing image on the remote tab from version numbers
 * read by the version helper, doing nothing in offline mode. The versions are read into a config
 * structure, formatted as strings and compared with fixed thresholds, and each label gets either 5
 * or 10 seconds.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NLog;
using RallaRex.Helpers;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        public void Helper_UpdatePairTimeLabel()
        {
            //BELOW IT CHECKS THE REMOTES' VERSION NUMBERS AND SHOWS THE MATCHING PAIRING HOLD TIME.
            if (MainWindowRef.OfflineModeFlag == false)
            {
                // Filled in by the call below, which receives it by ref.
                Repository.RepoConfig.VersionNumbers Version_OLD = new Repository.RepoConfig.VersionNumbers();

                // Any non-empty return string ends the method early, so the labels and image keep
                // their previous content.
                if (Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref Version_OLD) != String.Empty)
                {
                    return;
                }

                // Only Major, Minor and Build are used, so values 3, 12 and 1 give "3.12.1".
                string VersionNumber_Zonemix =
                    string.Format("{0}.{1}.{2}", Version_OLD.WP4R_WPVOL.Major, Version_OLD.WP4R_WPVOL.Minor, Version_OLD.WP4R_WPVOL.Build);
                string VersionNumber_Ten =
                    string.Format("{0}.{1}.{2}", Version_OLD.WP10.Major, Version_OLD.WP10.Minor, Version_OLD.WP10.Build);

                // A comparison result of zero or more selects the 5-second label and image, and a
                // negative result selects 10 seconds.
                if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(VersionNumber_Zonemix, "3.11.0") >= 0)
                {
                    label_HoldPairWP4RWPVOL_Xseconds.Content = "5 SECONDS";
                    //image
                    image_RemotesPairing.Source = new BitmapImage(new Uri("pack://application:,,,/" + "RallaRex" + ";component/" + @"Resources/Remotes_Pairing_5s.png"));
                }
                else
                {
                    label_HoldPairWP4RWPVOL_Xseconds.Content = "10 SECONDS";
                    //image
                    image_RemotesPairing.Source = new BitmapImage(new Uri("pack://application:,,,/" + "RallaRex" + ";component/" + @"Resources/Remotes_Pairing.png"));
                }

                // This check runs after the one above and sets the same image control, so the
                // image left on screen follows this result.
                if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(VersionNumber_Ten, "3.7.0") >= 0)
                {
                    label_HoldPairWP10WPBT_Xseconds.Content = "5 SECONDS";
                    //image
                    image_RemotesPairing.Source = new BitmapImage(new Uri("pack://application:,,,/" + "RallaRex" + ";component/" + @"Resources/Remotes_Pairing_5s.png"));
                }
                else
                {
                    label_HoldPairWP10WPBT_Xseconds.Content = "10 SECONDS";
                    //image
                    image_RemotesPairing.Source = new BitmapImage(new Uri("pack://application:,,,/" + "RallaRex" + ";component/" + @"Resources/Remotes_Pairing.png"));
                }
            }
        }
    }
}
