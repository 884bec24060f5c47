/*
 * Opens or refocuses a per-output tone control editor window, choosing one of eight window fields
 * by the active output index 0 to 7. If no live window exists for that output and offline mode is
 * off, the tone control data for that index is requested first through
 * GetActiveOutXToneControlRepo. A false result there reports an error through
 * MainWindow_Serial_ConfigUpdateFailHandler, and no window opens. Otherwise a new window is
 * created, owned by the application's main window, given the output index, filled by
 * UpdateFormValues and shown. An editor that is already open is only brought forward.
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
        /// Click handler for the crossover button, used for every output. The output comes from
        /// MainWindow_activeOutput rather than from sender, so that field must already hold the
        /// selected output when the click arrives. Each output keeps at most one crossover window
        /// reachable through its field, so a second click on the same output reuses that window
        /// instead of stacking copies.
        /// </summary>
        private void Button_crossover_outX_Click(object sender, RoutedEventArgs e)
        {
            // Values 0 through 7 select the fields Output1CrossoverWindow through
            // Output8CrossoverWindow, whose names run one higher than the index. Any other value
            // reaches the default branch, which only writes a console line and opens nothing.
            switch (this.MainWindow_activeOutput)
            {
                case 0:
                    // A closed window keeps its reference in the field but reports IsLoaded as
                    // false, and a closed WPF window cannot be shown again. So both a
                    // never-created window and a closed one lead to building a fresh window here.
                    if (Output1CrossoverWindow == null || !Output1CrossoverWindow.IsLoaded)
                    {
                        // In offline mode the device read is skipped entirely, and the window is
                        // built with no fetch before it.
                        if(OfflineModeFlag==false)
                        {
                            // A false return is treated as a failed fetch for output index 0. The
                            // same index is assigned to outputIndex below, so the fetch and the
                            // window refer to the same output.
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(0) == false)
                            {
                                // The failure reason is read from LastOperationError. A
                                // case-sensitive substring match on error:Operation_Denied picks
                                // the access-denied message; any other text, including an empty
                                // one, gets the generic read-error message.
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                // Returning here leaves the field as it was, null or a closed
                                // window, so the next click repeats the check and the fetch.
                                return;
                            }
                        }

                        // The new instance goes into the field first, so later clicks find this
                        // window through the IsLoaded check above and activate it.
                        Output1CrossoverWindow = new OutputCrossoverWindow();

                        // ShowInTaskbar gives the editor its own taskbar entry even though it has
                        // an owner.
                        Output1CrossoverWindow.ShowInTaskbar = true;
                        // With the application's main window as Owner, the editor stays above that
                        // window, is minimized with it and is closed when it closes.
                        Output1CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        // outputIndex is assigned before UpdateFormValues and Show, so any use of
                        // it during those calls already sees index 0.
                        Output1CrossoverWindow.outputIndex = 0;
                        Output1CrossoverWindow.UpdateFormValues();

                        // Show is non-modal and returns at once, so the handler ends while the
                        // editor stays open beside the main window.
                        Output1CrossoverWindow.Show();
                    }
                    else
                    {
                        // A live window is only raised and focused. Its form values are not
                        // refreshed and nothing is read from the device on this path.
                        Output1CrossoverWindow.Activate();
                    }
                    break;

                // Index 1 drives Output2CrossoverWindow. Each case repeats the same steps with its
                // own literal, so the fetch index, outputIndex and field must be kept in step
                // whenever a case is edited.
                case 1:
                    if (Output2CrossoverWindow == null || !Output2CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            // Online fetch for output index 1. On false, the message choice and
                            // early return work as in case 0.
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(1) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                return;
                            }
                        }

                        Output2CrossoverWindow = new OutputCrossoverWindow();

                        Output2CrossoverWindow.ShowInTaskbar = true;
                        Output2CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        // outputIndex 1 matches the index passed to the fetch in this case.
                        Output2CrossoverWindow.outputIndex = 1;
                        Output2CrossoverWindow.UpdateFormValues();

                        Output2CrossoverWindow.Show();
                    }
                    else
                    {
                        Output2CrossoverWindow.Activate();
                    }
                    break;

                // Index 2 pairs with Output3CrossoverWindow, the third of the eight fields.
                case 2:
                    if (Output3CrossoverWindow == null || !Output3CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(2) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                // The early exit skips creating a window for output index 2 once
                                // the failure message has been shown.
                                return;
                            }
                        }

                        Output3CrossoverWindow = new OutputCrossoverWindow();

                        Output3CrossoverWindow.ShowInTaskbar = true;
                        Output3CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output3CrossoverWindow.outputIndex = 2;
                        Output3CrossoverWindow.UpdateFormValues();

                        Output3CrossoverWindow.Show();
                    }
                    else
                    {
                        Output3CrossoverWindow.Activate();
                    }
                    break;

                // Index 3 pairs with Output4CrossoverWindow.
                case 3:
                    if (Output4CrossoverWindow == null || !Output4CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(3) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                return;
                            }
                        }

                        Output4CrossoverWindow = new OutputCrossoverWindow();

                        Output4CrossoverWindow.ShowInTaskbar = true;
                        Output4CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output4CrossoverWindow.outputIndex = 3;
                        Output4CrossoverWindow.UpdateFormValues();

                        Output4CrossoverWindow.Show();
                    }
                    else
                    {
                        Output4CrossoverWindow.Activate();
                    }
                    break;

                // Index 4 pairs with Output5CrossoverWindow. As in every case, offline mode
                // bypasses the fetch.
                case 4:
                    if (Output5CrossoverWindow == null || !Output5CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(4) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                return;
                            }
                        }

                        Output5CrossoverWindow = new OutputCrossoverWindow();

                        Output5CrossoverWindow.ShowInTaskbar = true;
                        Output5CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output5CrossoverWindow.outputIndex = 4;
                        Output5CrossoverWindow.UpdateFormValues();

                        Output5CrossoverWindow.Show();
                    }
                    else
                    {
                        Output5CrossoverWindow.Activate();
                    }
                    break;

                // Index 5 pairs with Output6CrossoverWindow.
                case 5:
                    if (Output6CrossoverWindow == null || !Output6CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(5) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                return;
                            }
                        }

                        Output6CrossoverWindow = new OutputCrossoverWindow();

                        Output6CrossoverWindow.ShowInTaskbar = true;
                        Output6CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output6CrossoverWindow.outputIndex = 5;
                        Output6CrossoverWindow.UpdateFormValues();

                        Output6CrossoverWindow.Show();
                    }
                    else
                    {
                        Output6CrossoverWindow.Activate();
                    }
                    break;

                // Index 6 pairs with Output7CrossoverWindow.
                case 6:
                    if (Output7CrossoverWindow == null || !Output7CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(6) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                return;
                            }
                        }

                        Output7CrossoverWindow = new OutputCrossoverWindow();

                        Output7CrossoverWindow.ShowInTaskbar = true;
                        Output7CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output7CrossoverWindow.outputIndex = 6;
                        Output7CrossoverWindow.UpdateFormValues();

                        Output7CrossoverWindow.Show();
                    }
                    else
                    {
                        Output7CrossoverWindow.Activate();
                    }
                    break;

                // Index 7 is the highest handled value and pairs with Output8CrossoverWindow.
                // Windows are looked up by case rather than from an array, so another output would
                // need its own case and field.
                case 7:
                    if (Output8CrossoverWindow == null || !Output8CrossoverWindow.IsLoaded)
                    {
                        if (OfflineModeFlag == false)
                        {
                            if (Repository.RepoManagement.GetActiveOutXCrossoverRepo(7) == false)
                            {
                                if ((this.LastOperationError.Contains("error:Operation_Denied")))
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                                }
                                else
                                {
                                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Crossover config data from device");
                                }

                                return;
                            }
                        }

                        Output8CrossoverWindow = new OutputCrossoverWindow();

                        Output8CrossoverWindow.ShowInTaskbar = true;
                        Output8CrossoverWindow.Owner = System.Windows.Application.Current.MainWindow;
                        Output8CrossoverWindow.outputIndex = 7;
                        Output8CrossoverWindow.UpdateFormValues();

                        Output8CrossoverWindow.Show();
                    }
                    else
                    {
                        Output8CrossoverWindow.Activate();
                    }
                    break;

                // Reached for any active output outside 0 to 7, such as -1 or 8. The value is
                // logged to the console, and the click otherwise has no effect and shows the user
                // no message.
                default:
                    System.Console.WriteLine("Button_Crossover_outX_Click switch param not found. Param was :" + this.MainWindow_activeOutput.ToString());
                    break;
            }            
        }

    }
}
