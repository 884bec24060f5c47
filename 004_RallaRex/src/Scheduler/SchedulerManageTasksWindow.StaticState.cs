/*
 * Declares two static fields of this window class, so every instance of the window shares their
 * values for the life of the process.
 */
using DevComponents.WpfEditors;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using RallaRex.Scheduler;
using ListView = System.Windows.Controls.ListView;
using ListViewItem = System.Windows.Controls.ListViewItem;

namespace RallaRex.Scheduler
{
    public partial class SchedulerManageTasksWindow : Window
    {
        /// <summary>
        /// Starts true, and being public, code outside the window can change it.
        /// </summary>
        public static bool runBusyStatus = true;

        /// <summary>
        /// Starts at zero, the index of the first list item.
        /// </summary>
        private static int listView_TaskList_selectedPreviousIndex = 0;

    }
}
