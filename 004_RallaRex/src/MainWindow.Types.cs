/*
 * Nested MainWindow types: a struct pairing a source and a destination string, and two enums that
 * select an update stage or which array elements a string format uses.
 */
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using RallaRex.Properties;

namespace RallaRex
{
	public partial class MainWindow : Window
    {
        public struct FileSystem_XMODEMTransferProperties_Struct
        {
            public string source { get; set; }
            public string destination { get; set; }
        }

        public enum UpdateMainWindow_StateMachineEnum
        {
            /// <summary>
            /// The explicit zero makes STATE_UPDATE_INPUTS the default value of this enum.
            /// </summary>
            STATE_UPDATE_INPUTS = 0,
            STATE_UPDATE_MIXERS,
            STATE_UPDATE_OUTPUTS,
        }

        public enum Helper_GetStringFormatFromArrayObject_ElementSelect_Enum
        {
            NoElement = 0,
            FirstElement,
            SecondElement,
            BothElement,
        }
    }
}
