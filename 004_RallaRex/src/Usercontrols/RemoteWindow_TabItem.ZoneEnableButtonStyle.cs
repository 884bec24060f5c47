/*
 * Stores a zone-enable button's on/off state in its Style: one helper applies the active or
 * inactive resource style, and the other reads the state back from the style that is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Text.Json;
using System.ComponentModel.Design;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        private void Helper_SetZoneEnableButtonActiveInactive(ref Button button, bool value)
        {
            if (value)
            {
                button.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            } else
            {
                button.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }
        }

        private bool Helper_IsEnableButtonActive(ref Button button)
        {
            // Compares by reference with the resource instance, so any other style, even an
            // equivalent copy, reads as inactive.
            if (button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                return true;
            }
            return false;
        }
    }
}
