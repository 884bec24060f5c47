using System.Windows;
using System.Windows.Controls;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        //Create a DependencyProperty to allow binding.
        /// <summary>
        /// Registered without a change callback, so a new value on this property runs no code in
        /// this class.
        /// </summary>
        public static readonly DependencyProperty state_property = DependencyProperty.Register("state", typeof(int), typeof(RemoteWindow_TabItem), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// A struct, so each assignment or pass copies both Tag and Command.
        /// </summary>
        public struct MenuItemData
        {
            private string gr;
            public string Tag { get => gr; set => gr = value; }
            public AccessoryCommand_Properties_Struct Command;
        }

        //Connection Mode Class to hold the connection setting.
        public class ConnectionMode
        {
            public ConnectionModeEnum connectionModeEnum { get; set; }
        }

        //Create the Main DataContext for the usercontrol.
        public class UserDataContext_RemoteWindow
        {
            /// <summary>
            /// Stays null until assigned, so readers must check it before reading the mode.
            /// </summary>
            public ConnectionMode connectionMode { get; set; }
        }

        //Create an Enum for the connectionMode.
        public enum ConnectionModeEnum
        {
            /// <summary>
            /// As the first member (value 0), this is the default, so a new ConnectionMode starts
            /// as AlwaysForget until set.
            /// </summary>
            AlwaysForget,
            ConnectLast,
            RememberDevices
        }
    }
}
