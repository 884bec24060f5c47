/*
 * Opens the editor window for the filter, delay or compressor of whichever output is currently
 * selected on the main window. Each of the three click handlers switches on
 * MainWindow_activeOutput from 0 to 7 and keeps at most one live window per output and kind, each
 * in its own field. If that field holds no loaded window, the handler first asks RepoManagement to
 * read the matching config for that output, unless OfflineModeFlag is set. If the read fails, it
 * picks a message from LastOperationError, reports it through
 * MainWindow_Serial_ConfigUpdateFailHandler and opens nothing. Otherwise it builds the window,
 * sets its owner and outputIndex, fills it with UpdateFormValues and shows it; a window that is
 * already loaded is only brought to the front.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Timers;
using System.Collections.Concurrent;
using RallaRex.Repository;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Policy;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        //When forms are activated from mainWindow, set visibility.
        private void Button_filter_outX_Click(object sender, RoutedEventArgs e)
        {
            // Dispatches on MainWindow_activeOutput, a zero-based output index. Cases 0 to 7 map
            // to the fields Output1FilterWindow through Output8FilterWindow, so the number in the
            // field name is always one higher than the index passed to the repository and to
            // outputIndex. For example, index 2 uses Output3FilterWindow with
            // GetActiveOutXFilterRepo(2).
            switch (MainWindow_activeOutput)
            {
                // Index 0 uses Output1FilterWindow. The guard below treats a window never created
                // (null) and one no longer loaded, such as one the user has closed, as absent.
                // This keeps one live filter window per output and replaces a closed one with a
                // fresh instance.
                case 0://Output 1 filter
                    /*Make sure that the filter does not already exist*/
                    if (Output1FilterWindow == null || !Output1FilterWindow.IsLoaded)
                    {
                        // The && short-circuits. When OfflineModeFlag is true,
                        // GetActiveOutXFilterRepo is never called and the window opens without a
                        // device read. Online, a false return from the read stops the open, and
                        // true lets it go ahead.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(0)))
                        {
                            // LastOperationError is checked right after the failed read, so the
                            // message depends on what that field holds at this point. Any text
                            // containing "error:Operation_Denied" anywhere, not just at the start,
                            // is reported as a security denial.
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                // Every other failure reason, including an empty
                                // LastOperationError, falls through to this generic read-error
                                // message.
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            // This return leaves the whole handler, not just the switch. No window
                            // is built and Output1FilterWindow keeps its earlier null or closed
                            // value, so the next click on the button tries the device read again.
                            return;
                        }
                        // A new instance is created instead of reshowing the old reference,
                        // because WPF does not allow Show to be called again on a window that has
                        // been closed.
                        Output1FilterWindow = new OutputFilterWindow();
                        // An owned window normally has no taskbar button of its own. Setting
                        // ShowInTaskbar keeps one, so the filter window can be found from the
                        // taskbar.
                        Output1FilterWindow.ShowInTaskbar = true;
                        // Owner ties the window to the application's main window: it stays in
                        // front of it, minimizes with it and is closed when it closes. Owner has
                        // to be set before Show.
                        Output1FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex is assigned before UpdateFormValues and Show, so the window
                        // already holds index 0 when it fills its controls. This is the same value
                        // that was passed to GetActiveOutXFilterRepo(0) above.
                        Output1FilterWindow.outputIndex = 0;
                        Output1FilterWindow.UpdateFormValues(); //Update values in the window
                        // Show is modeless, so the handler returns at once and the main window
                        // stays usable. Because each output has its own field, filter windows for
                        // several outputs can be open at the same time.
                        Output1FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output1FilterWindow.Activate();
                    // When the guard found a loaded window, the else branch above only calls
                    // Activate. No device read happens and UpdateFormValues is not called again,
                    // so the open window keeps the values it already shows.
                    break;
                // Index 1 repeats the same steps with Output2FilterWindow and index 1. Each case
                // is written out separately, so a change to the flow has to be made in all eight
                // cases of this switch.
                case 1://Output 2 filter
                    //Make sure that the filter does not already exist
                    if (Output2FilterWindow == null || !Output2FilterWindow.IsLoaded)
                    {
                        // Example trace with MainWindow_activeOutput 1, online: if
                        // GetActiveOutXFilterRepo(1) returns false, the error branch runs and the
                        // handler returns. If it returns true, execution continues to build
                        // Output2FilterWindow.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(1)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        // This is reached only after a successful read, or in offline mode. The
                        // new reference replaces any closed instance held in Output2FilterWindow.
                        Output2FilterWindow = new OutputFilterWindow();
                        Output2FilterWindow.ShowInTaskbar = true;
                        Output2FilterWindow.Owner = Application.Current.MainWindow;
                        // Index 1 here matches the read above and the Output2 field. If these
                        // three numbers disagree, the window would edit a different output than
                        // the one that was read.
                        Output2FilterWindow.outputIndex = 1;
                        Output2FilterWindow.UpdateFormValues(); //Update values in the window
                        Output2FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output2FilterWindow.Activate();
                    break;
                // Index 2 uses Output3FilterWindow. The guard, read, error handling and creation
                // steps are the same as in case 0.
                case 2://Output 3 filter
                    //Make sure that the filter does not already exist
                    if (Output3FilterWindow == null || !Output3FilterWindow.IsLoaded)
                    {
                        // In offline mode this condition is false without any call, so the window
                        // opens with no read from the device.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(2)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output3FilterWindow = new OutputFilterWindow();
                        Output3FilterWindow.ShowInTaskbar = true;
                        Output3FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 2 identifies the third output; the Output3 field name is
                        // one-based.
                        Output3FilterWindow.outputIndex = 2;
                        Output3FilterWindow.UpdateFormValues(); //Update values in the window
                        Output3FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output3FilterWindow.Activate();
                    break;
                // Index 3 uses Output4FilterWindow with the same null-or-unloaded guard.
                case 3://Output 4 filter
                       //Make sure that the filter does not already exist
                    if (Output4FilterWindow == null || !Output4FilterWindow.IsLoaded)
                    {
                        // A failed read for output index 3 returns before the field is assigned,
                        // so Output4FilterWindow stays as it was.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(3)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output4FilterWindow = new OutputFilterWindow();
                        Output4FilterWindow.ShowInTaskbar = true;
                        Output4FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 3 is set before UpdateFormValues, following the same order
                        // as the other cases.
                        Output4FilterWindow.outputIndex = 3;
                        Output4FilterWindow.UpdateFormValues(); //Update values in the window
                        Output4FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output4FilterWindow.Activate();
                    break;
                // Index 4 uses Output5FilterWindow.
                case 4://Output 5 filter
                       //Make sure that the filter does not already exist
                    if (Output5FilterWindow == null || !Output5FilterWindow.IsLoaded)
                    {
                        // GetActiveOutXFilterRepo(4) runs only when not offline and only when no
                        // loaded window exists. Clicking again while the window is open does not
                        // read again.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(4)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output5FilterWindow = new OutputFilterWindow();
                        Output5FilterWindow.ShowInTaskbar = true;
                        Output5FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 4 matches the repository index used above.
                        Output5FilterWindow.outputIndex = 4;
                        Output5FilterWindow.UpdateFormValues(); //Update values in the window
                        Output5FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output5FilterWindow.Activate();
                    break;
                // Index 5 uses Output6FilterWindow.
                case 5://Output 6 filter
                       //Make sure that the filter does not already exist
                    if (Output6FilterWindow == null || !Output6FilterWindow.IsLoaded)
                    {
                        // The read for index 5 uses the same short-circuit: offline skips it, and
                        // a false result aborts the open.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(5)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output6FilterWindow = new OutputFilterWindow();
                        Output6FilterWindow.ShowInTaskbar = true;
                        Output6FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 5 is set before the form is filled and shown.
                        Output6FilterWindow.outputIndex = 5;
                        Output6FilterWindow.UpdateFormValues(); //Update values in the window
                        Output6FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output6FilterWindow.Activate();
                    break;
                // Index 6 uses Output7FilterWindow.
                case 6://Output 7 filter
                       //Make sure that the filter does not already exist
                    if (Output7FilterWindow == null || !Output7FilterWindow.IsLoaded)
                    {
                        // On failure for index 6, one of the two messages is reported and the
                        // handler returns.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(6)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output7FilterWindow = new OutputFilterWindow();
                        Output7FilterWindow.ShowInTaskbar = true;
                        Output7FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 6 matches the Output7 field and the read index.
                        Output7FilterWindow.outputIndex = 6;
                        Output7FilterWindow.UpdateFormValues(); //Update values in the window
                        Output7FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output7FilterWindow.Activate();
                    break;
                // Index 7, the last valid value, uses Output8FilterWindow.
                case 7://Output 8 filter
                       //Make sure that the filter does not already exist
                    if (Output8FilterWindow == null || !Output8FilterWindow.IsLoaded)
                    {
                        // The read for index 7 follows the same rules as the earlier cases.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXFilterRepo(7)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output8FilterWindow = new OutputFilterWindow();
                        Output8FilterWindow.ShowInTaskbar = true;
                        Output8FilterWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 7 is the highest index this switch handles.
                        Output8FilterWindow.outputIndex = 7;
                        Output8FilterWindow.UpdateFormValues(); //Update values in the window
                        Output8FilterWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output8FilterWindow.Activate();
                    break;
                // Any value outside 0 to 7, such as 8 or -1, ends here. It opens no window, shows
                // no message to the user and makes no device read.
                default:
                    // Only console output records the bad value. For example, 8 prints
                    // "Button_filter_outX_Click switch param not found. Param was :8".
                    Console.WriteLine("Button_filter_outX_Click switch param not found. Param was :" + MainWindow_activeOutput);
                    break;
            }
        }
        /// <summary>
        /// Same flow as the filter handler, but for delay windows. Each output index from 0 to 7
        /// has its own OutputDelayWindow field, and the config is read through
        /// GetActiveOutXDelayRepo.
        /// </summary>
        private void Button_delay_outX_Click(object sender, RoutedEventArgs e)
        {
            // MainWindow_activeOutput again picks the field: index n uses Output(n+1)DelayWindow,
            // for example 0 uses Output1DelayWindow.
            switch (MainWindow_activeOutput)
            {
                // Index 0 uses Output1DelayWindow. A null reference or a window that is no longer
                // loaded leads to a new read and a new window.
                case 0://Output 1 delay
                       /*Make sure that the delay does not already exist*/
                    if (Output1DelayWindow == null || !Output1DelayWindow.IsLoaded)
                    {
                        // When offline, the short-circuit skips GetActiveOutXDelayRepo and the
                        // window opens without a device read. Online, a false result stops the
                        // open.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(0)))
                        {
                            // The choice between the two messages rests only on whether
                            // LastOperationError contains "error:Operation_Denied".
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                // Any other failure shows the same message text used by the filter
                                // handler.
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            // Returning here leaves Output1DelayWindow unassigned for this click,
                            // so a later click repeats the read.
                            return;
                        }
                        // A fresh OutputDelayWindow is created, because a closed window cannot be
                        // shown again.
                        Output1DelayWindow = new OutputDelayWindow();
                        Output1DelayWindow.ShowInTaskbar = true;
                        // Owning the window by the application's main window keeps it in front of
                        // that window and closes it along with it.
                        Output1DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 0 is assigned before UpdateFormValues, so the index is in
                        // place when the form is filled.
                        Output1DelayWindow.outputIndex = 0;
                        Output1DelayWindow.UpdateFormValues(); //Update values in the window
                        // Modeless Show lets delay windows for different outputs stay open side by
                        // side with the main window.
                        Output1DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output1DelayWindow.Activate();
                    // An existing loaded window was only activated in the else branch above, with
                    // no read and no UpdateFormValues call.
                    break;
                // Index 1 uses Output2DelayWindow with the same steps. Each case repeats the code,
                // so a change must be made in all eight.
                case 1://Output 2 delay
                       //Make sure that the delay does not already exist
                    if (Output2DelayWindow == null || !Output2DelayWindow.IsLoaded)
                    {
                        // With index 1 online, a false return from GetActiveOutXDelayRepo(1)
                        // reports the error and returns before any window is made.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(1)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output2DelayWindow = new OutputDelayWindow();
                        Output2DelayWindow.ShowInTaskbar = true;
                        Output2DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 1 matches the read index and the Output2 field.
                        Output2DelayWindow.outputIndex = 1;
                        Output2DelayWindow.UpdateFormValues(); //Update values in the window
                        Output2DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output2DelayWindow.Activate();
                    break;
                // Index 2 uses Output3DelayWindow.
                case 2://Output 3 delay
                       //Make sure that the delay does not already exist
                    if (Output3DelayWindow == null || !Output3DelayWindow.IsLoaded)
                    {
                        // Offline mode skips the read for index 2, and online failure aborts the
                        // open.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(2)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output3DelayWindow = new OutputDelayWindow();
                        Output3DelayWindow.ShowInTaskbar = true;
                        Output3DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 2 is set before the form is filled.
                        Output3DelayWindow.outputIndex = 2;
                        Output3DelayWindow.UpdateFormValues(); //Update values in the window
                        Output3DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output3DelayWindow.Activate();
                    break;
                // Index 3 uses Output4DelayWindow.
                case 3://Output 4 delay
                       //Make sure that the delay does not already exist
                    if (Output4DelayWindow == null || !Output4DelayWindow.IsLoaded)
                    {
                        // Read for index 3, with the same short-circuit and abort rules.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(3)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output4DelayWindow = new OutputDelayWindow();
                        Output4DelayWindow.ShowInTaskbar = true;
                        Output4DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 3 matches GetActiveOutXDelayRepo(3).
                        Output4DelayWindow.outputIndex = 3;
                        Output4DelayWindow.UpdateFormValues(); //Update values in the window
                        Output4DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output4DelayWindow.Activate();
                    break;
                // Index 4 uses Output5DelayWindow.
                case 4://Output 5 delay
                       //Make sure that the delay does not already exist
                    if (Output5DelayWindow == null || !Output5DelayWindow.IsLoaded)
                    {
                        // The read for index 4 happens only when no loaded delay window exists for
                        // that output.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(4)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output5DelayWindow = new OutputDelayWindow();
                        Output5DelayWindow.ShowInTaskbar = true;
                        Output5DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 4 is set before UpdateFormValues and Show.
                        Output5DelayWindow.outputIndex = 4;
                        Output5DelayWindow.UpdateFormValues(); //Update values in the window
                        Output5DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output5DelayWindow.Activate();
                    break;
                // Index 5 uses Output6DelayWindow.
                case 5://Output 6 delay
                       //Make sure that the delay does not already exist
                    if (Output6DelayWindow == null || !Output6DelayWindow.IsLoaded)
                    {
                        // A failed read for index 5 leaves Output6DelayWindow unchanged.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(5)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output6DelayWindow = new OutputDelayWindow();
                        Output6DelayWindow.ShowInTaskbar = true;
                        Output6DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 5 matches the read index.
                        Output6DelayWindow.outputIndex = 5;
                        Output6DelayWindow.UpdateFormValues(); //Update values in the window
                        Output6DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output6DelayWindow.Activate();
                    break;
                // Index 6 uses Output7DelayWindow.
                case 6://Output 7 delay
                       //Make sure that the delay does not already exist
                    if (Output7DelayWindow == null || !Output7DelayWindow.IsLoaded)
                    {
                        // Read for index 6, skipped when offline.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(6)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output7DelayWindow = new OutputDelayWindow();
                        Output7DelayWindow.ShowInTaskbar = true;
                        Output7DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 6 matches the Output7 field.
                        Output7DelayWindow.outputIndex = 6;
                        Output7DelayWindow.UpdateFormValues(); //Update values in the window
                        Output7DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output7DelayWindow.Activate();
                    break;
                // Index 7, the highest handled value, uses Output8DelayWindow.
                case 7://Output 8 delay
                       //Make sure that the delay does not already exist
                    if (Output8DelayWindow == null || !Output8DelayWindow.IsLoaded)
                    {
                        // Read for index 7, with the same failure handling as the other cases.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXDelayRepo(7)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output8DelayWindow = new OutputDelayWindow();
                        Output8DelayWindow.ShowInTaskbar = true;
                        Output8DelayWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 7 matches GetActiveOutXDelayRepo(7).
                        Output8DelayWindow.outputIndex = 7;
                        Output8DelayWindow.UpdateFormValues(); //Update values in the window
                        Output8DelayWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output8DelayWindow.Activate();
                    break;
                // Values outside 0 to 7 open nothing and show nothing to the user.
                default:
                    // For example, an index of 9 prints "Button_delay_outX_Click switch param not
                    // found. Param was :9" to the console.
                    Console.WriteLine("Button_delay_outX_Click switch param not found. Param was :" + MainWindow_activeOutput);
                    break;
            }
        }
        /// <summary>
        /// Same flow as the filter and delay handlers, but for compressor windows. It reads through
        /// GetActiveOutXCompressorRepo and keeps one OutputCompressorWindow field per output index
        /// from 0 to 7.
        /// </summary>
        private void Button_compressor_outX_Click(object sender, RoutedEventArgs e)
        {
            // Index n again maps to Output(n+1)CompressorWindow and to repository index n.
            switch (MainWindow_activeOutput)
            {
                // Index 0 uses Output1CompressorWindow. A null or no-longer-loaded reference leads
                // to a new read and a new window; a loaded one is only activated.
                case 0://Output 1 compressor
                    //Make sure that the compressor does not already exist
                    if (Output1CompressorWindow == null || !Output1CompressorWindow.IsLoaded)
                    {
                        // OfflineModeFlag short-circuits the read. Online, a false return from
                        // GetActiveOutXCompressorRepo(0) stops the open.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(0)))
                        {
                            // A substring match on LastOperationError chooses between the denial
                            // message and the generic one.
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                // Every non-denial failure shows the same text as the filter and
                                // delay handlers.
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            // The return exits the handler, so no compressor window is created for
                            // this click and the next click retries the read.
                            return;
                        }
                        // A new instance is needed because a closed window cannot be shown again.
                        Output1CompressorWindow = new OutputCompressorWindow();
                        Output1CompressorWindow.ShowInTaskbar = true;
                        // The owner is set before Show, so the compressor window stays above the
                        // main window and closes with it.
                        Output1CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 0 is in place before UpdateFormValues runs.
                        Output1CompressorWindow.outputIndex = 0;
                        Output1CompressorWindow.UpdateFormValues(); //Update values in the window
                        // Modeless Show returns at once; the else branch below only activates a
                        // window that is already loaded.
                        Output1CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output1CompressorWindow.Activate();
                    break;

                // Index 1 uses Output2CompressorWindow. Each case is a separate copy, so a change
                // to the flow must be made in all eight.
                case 1://Output 2 compressor
                    //Make sure that the compressor does not already exist
                    if (Output2CompressorWindow == null || !Output2CompressorWindow.IsLoaded)
                    {
                        // With index 1 online, a successful read leads on to building the window;
                        // a failure reports an error and returns.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(1)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output2CompressorWindow = new OutputCompressorWindow();
                        Output2CompressorWindow.ShowInTaskbar = true;
                        Output2CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 1 matches the read index and the Output2 field.
                        Output2CompressorWindow.outputIndex = 1;
                        Output2CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output2CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output2CompressorWindow.Activate();
                    break;
                // Index 2 uses Output3CompressorWindow.
                case 2://Output 3 compressor
                    //Make sure that the compressor does not already exist
                    if (Output3CompressorWindow == null || !Output3CompressorWindow.IsLoaded)
                    {
                        // Read for index 2, skipped when offline.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(2)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output3CompressorWindow = new OutputCompressorWindow();
                        Output3CompressorWindow.ShowInTaskbar = true;
                        Output3CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 2 is set before the form is filled.
                        Output3CompressorWindow.outputIndex = 2;
                        Output3CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output3CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output3CompressorWindow.Activate();
                    break;
                // Index 3 uses Output4CompressorWindow.
                case 3://Output 4 compressor
                    //Make sure that the compressor does not already exist
                    if (Output4CompressorWindow == null || !Output4CompressorWindow.IsLoaded)
                    {
                        // A failed read for index 3 leaves Output4CompressorWindow unchanged.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(3)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output4CompressorWindow = new OutputCompressorWindow();
                        Output4CompressorWindow.ShowInTaskbar = true;
                        Output4CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 3 matches GetActiveOutXCompressorRepo(3).
                        Output4CompressorWindow.outputIndex = 3;
                        Output4CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output4CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output4CompressorWindow.Activate();
                    break;
                // Index 4 uses Output5CompressorWindow.
                case 4://Output 5 compressor
                    //Make sure that the compressor does not already exist
                    if (Output5CompressorWindow == null || !Output5CompressorWindow.IsLoaded)
                    {
                        // The read for index 4 runs only when no loaded compressor window exists
                        // for that output.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(4)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output5CompressorWindow = new OutputCompressorWindow();
                        Output5CompressorWindow.ShowInTaskbar = true;
                        Output5CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 4 is set before UpdateFormValues and Show.
                        Output5CompressorWindow.outputIndex = 4;
                        Output5CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output5CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output5CompressorWindow.Activate();
                    break;
                // Index 5 uses Output6CompressorWindow.
                case 5://Output 6 compressor
                    //Make sure that the compressor does not already exist
                    if (Output6CompressorWindow == null || !Output6CompressorWindow.IsLoaded)
                    {
                        // Read for index 5, with the same short-circuit and abort rules.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(5)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output6CompressorWindow = new OutputCompressorWindow();
                        Output6CompressorWindow.ShowInTaskbar = true;
                        Output6CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 5 matches the Output6 field.
                        Output6CompressorWindow.outputIndex = 5;
                        Output6CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output6CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output6CompressorWindow.Activate();
                    break;
                // Index 6 uses Output7CompressorWindow.
                case 6://Output 7 compressor
                    //Make sure that the compressor does not already exist
                    if (Output7CompressorWindow == null || !Output7CompressorWindow.IsLoaded)
                    {
                        // Read for index 6; a failure returns before the field is assigned.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(6)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output7CompressorWindow = new OutputCompressorWindow();
                        Output7CompressorWindow.ShowInTaskbar = true;
                        Output7CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 6 matches the read index.
                        Output7CompressorWindow.outputIndex = 6;
                        Output7CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output7CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output7CompressorWindow.Activate();
                    break;
                // Index 7, the last valid value, uses Output8CompressorWindow.
                case 7://Output 8 compressor
                    //Make sure that the compressor does not already exist
                    if (Output8CompressorWindow == null || !Output8CompressorWindow.IsLoaded)
                    {
                        // Read for index 7, with the same failure handling as the other cases.
                        if ((!OfflineModeFlag) && (!RepoManagement.GetActiveOutXCompressorRepo(7)))
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                            }
                            return;
                        }
                        Output8CompressorWindow = new OutputCompressorWindow();
                        Output8CompressorWindow.ShowInTaskbar = true;
                        Output8CompressorWindow.Owner = Application.Current.MainWindow;
                        // outputIndex 7 matches GetActiveOutXCompressorRepo(7).
                        Output8CompressorWindow.outputIndex = 7;
                        Output8CompressorWindow.UpdateFormValues(); //Update values in the window
                        Output8CompressorWindow.Show(); //Show the window on the screen
                    }
                    else
                        Output8CompressorWindow.Activate();
                    break;
                // Any index outside 0 to 7 opens nothing and shows no message to the user.
                default:
                    // Unlike the other two handlers, this message has no colon after "Param was".
                    // For example, an index of 8 prints "Button_compressor_outX_Click switch param
                    // not found. Param was 8".
                    Console.WriteLine("Button_compressor_outX_Click switch param not found. Param was " + MainWindow_activeOutput);
                    break;
            }
        }
    }
}
