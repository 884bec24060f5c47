/*
 * Opens or refocuses a per-output tone control editor window, choosing one of eight window fields
 * by the active output index 0 to 7. If no live window exists for that output and offline mode is
 * off, the tone control data for that index is requested first through
 * GetActiveOutXToneControlRepo. A false result reports an error through
 * MainWindow_Serial_ConfigUpdateFailHandler, and no window opens. Otherwise a new window is
 * created, owned by the application's main window, given the index, filled by UpdateFormValues and
 * shown. An editor that is already open is only brought forward.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex
{
    public partial class MainWindow
    {
        /// <summary>
        /// Click handler for the tone control button, used for every output. It reads the target
        /// output from MainWindow_activeOutput, not from sender, so that field must already reflect
        /// the selected output when the click arrives. Each output keeps at most one tone control
        /// window reachable through its field, so repeated clicks on one output reuse that window.
        /// </summary>
        private void Button_toneControl_outX_Click(object sender, RoutedEventArgs e)
        {
            // Values 0 through 7 select Output1ToneControlWindow through Output8ToneControlWindow,
            // whose names run one higher than the index. Anything else only logs to the console in
            // the default branch.
            switch (this.MainWindow_activeOutput)
            {
                case 0:
                    // A window the user closed still sits in its field but has IsLoaded false.
                    // Closed WPF windows cannot be reopened, so that case is treated like null and
                    // a new window is built.
                    if (Output1ToneControlWindow == null || !Output1ToneControlWindow.IsLoaded)
                    {
                        // Offline mode skips the device read, and the window is created with no
                        // fetch before it.
                        if (OfflineModeFlag == false)
                        {
                            // A false return means the fetch for output index 0 failed. The same
                            // literal index is later given to outputIndex, tying the fetched data
                            // and the window to one output.
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(0) == false)
                            {
                                // The error text is matched case-sensitively for the substring
                                // error:Operation_Denied to show the access-denied message. Any
                                // other text, including an empty one, falls through to the generic
                                // ToneControl read-error message.
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                // Leaving here keeps the field unchanged, so the next click checks
                                // again and repeats the fetch instead of opening an editor.
                                return;
                            }
                        }

                        // Storing the new instance in the field first lets later clicks find it
                        // through the IsLoaded check and merely activate it.
                        Output1ToneControlWindow = new OutputToneControlWindow();

                        // The owned editor still gets its own taskbar entry.
                        Output1ToneControlWindow.ShowInTaskbar = true;
                        // Owning the editor by the application's main window keeps it in front of
                        // that window, minimizes it together with it and closes it when the owner
                        // closes.
                        Output1ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        // The index is assigned before UpdateFormValues and Show, so anything
                        // those calls do with outputIndex sees 0.
                        Output1ToneControlWindow.outputIndex = 0;
                        Output1ToneControlWindow.UpdateFormValues();

                        // Non-modal Show returns at once, leaving the editor open beside the main
                        // window.
                        Output1ToneControlWindow.Show();
                    }
                    else
                    {
                        // An existing live window is just focused and raised. Its form is not
                        // refreshed and no device read happens.
                        Output1ToneControlWindow.Activate();
                    }
                    break;

                // Index 1 pairs with Output2ToneControlWindow. Every case repeats the same steps
                // with its own literal, so the fetch index, outputIndex and field name must change
                // together when a case is edited.
                case 1:
                    if (Output2ToneControlWindow == null || !Output2ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            // Online fetch for output index 1. A false result leads to the same
                            // message choice and early return as case 0.
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(1) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                return;
                            }
                        }

                        Output2ToneControlWindow = new OutputToneControlWindow();

                        Output2ToneControlWindow.ShowInTaskbar = true;
                        Output2ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        // outputIndex 1 matches the index given to the fetch in this case.
                        Output2ToneControlWindow.outputIndex = 1;
                        Output2ToneControlWindow.UpdateFormValues();

                        Output2ToneControlWindow.Show();
                    }
                    else
                    {
                        Output2ToneControlWindow.Activate();
                    }
                    break;

                // Index 2 pairs with Output3ToneControlWindow.
                case 2:
                    if (Output3ToneControlWindow == null || !Output3ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(2) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                // The early exit prevents any window for output index 2 after the
                                // failure message.
                                return;
                            }
                        }

                        Output3ToneControlWindow = new OutputToneControlWindow();

                        Output3ToneControlWindow.ShowInTaskbar = true;
                        Output3ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output3ToneControlWindow.outputIndex = 2;
                        Output3ToneControlWindow.UpdateFormValues();

                        Output3ToneControlWindow.Show();
                    }
                    else
                    {
                        Output3ToneControlWindow.Activate();
                    }
                    break;

                // Index 3 pairs with Output4ToneControlWindow.
                case 3:
                    if (Output4ToneControlWindow == null || !Output4ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(3) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                return;
                            }
                        }
                        
                        Output4ToneControlWindow = new OutputToneControlWindow();

                        Output4ToneControlWindow.ShowInTaskbar = true;
                        Output4ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output4ToneControlWindow.outputIndex = 3;
                        Output4ToneControlWindow.UpdateFormValues();

                        Output4ToneControlWindow.Show();
                    }
                    else
                    {
                        Output4ToneControlWindow.Activate();
                    }
                    break;

                // Index 4 pairs with Output5ToneControlWindow. Offline mode again bypasses the
                // fetch.
                case 4:
                    if (Output5ToneControlWindow == null || !Output5ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(4) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                return;
                            }
                        }

                        Output5ToneControlWindow = new OutputToneControlWindow();

                        Output5ToneControlWindow.ShowInTaskbar = true;
                        Output5ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output5ToneControlWindow.outputIndex = 4;
                        Output5ToneControlWindow.UpdateFormValues();

                        Output5ToneControlWindow.Show();
                    }
                    else
                    {
                        Output5ToneControlWindow.Activate();
                    }
                    break;

                // Index 5 pairs with Output6ToneControlWindow.
                case 5:
                    if (Output6ToneControlWindow == null || !Output6ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(5) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                return;
                            }
                        }

                        Output6ToneControlWindow = new OutputToneControlWindow();

                        Output6ToneControlWindow.ShowInTaskbar = true;
                        Output6ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output6ToneControlWindow.outputIndex = 5;
                        Output6ToneControlWindow.UpdateFormValues();

                        Output6ToneControlWindow.Show();
                    }
                    else
                    {
                        Output6ToneControlWindow.Activate();
                    }
                    break;

                // Index 6 pairs with Output7ToneControlWindow.
                case 6:
                    if (Output7ToneControlWindow == null || !Output7ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(6) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                return;
                            }
                        }

                        Output7ToneControlWindow = new OutputToneControlWindow();

                        Output7ToneControlWindow.ShowInTaskbar = true;
                        Output7ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output7ToneControlWindow.outputIndex = 6;
                        Output7ToneControlWindow.UpdateFormValues();

                        Output7ToneControlWindow.Show();
                    }
                    else
                    {
                        Output7ToneControlWindow.Activate();
                    }
                    break;

                // Index 7 is the last handled value and pairs with Output8ToneControlWindow. There
                // is no array of windows, so each output needs its own case and field.
                case 7:
                    if (Output8ToneControlWindow == null || !Output8ToneControlWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXToneControlRepo(7) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading ToneControl config data from device");
                                }

                                return;
                            }
                        }

                        Output8ToneControlWindow = new OutputToneControlWindow();

                        Output8ToneControlWindow.ShowInTaskbar = true;
                        Output8ToneControlWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output8ToneControlWindow.outputIndex = 7;
                        Output8ToneControlWindow.UpdateFormValues();

                        Output8ToneControlWindow.Show();
                    }
                    else
                    {
                        Output8ToneControlWindow.Activate();
                    }
                    break;

                // Any active output outside 0 to 7, such as -1 or 8, ends here. The value is
                // written to the console and nothing opens, with no message to the user.
                default:
                    System.Console.WriteLine("Button_ToneControl_outX_Click switch param not found. Param was :" + this.MainWindow_activeOutput.ToString());                    
                    break;
            }
        }

    }
}
