/*
 * Refreshes every level meter in the main window, and in any open output compressor windows, on
 * each pass. When offline mode is on, the meters get fixed figures built from one offset;
 * otherwise they get the status data that RepoManagement.GetStatusRepo reads into StatusRepo. Each
 * pass first writes every ProgressBar.Value, then reads each value back to pick its foreground:
 * Red at zero or above, otherwise the group's fixed ARGB brush. A shared counter tracks
 * consecutive failed reads, and after twenty it hands a message to
 * MainWindow_Serial_ConfigUpdateFailHandler.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using RallaRex.Repository;

using System.Numerics;

//WPF - WPF TOOLKIT
using MessageBox = System.Windows.MessageBox;
using Brush = System.Windows.Media.Brush;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Every input comes from window fields: the two
        /// flags, StatusRepo, the eight compressor window references and the failure counter. Every
        /// result is a property write on a control. Because it sets WPF dependency properties
        /// directly, it has to run on the thread that owns these controls, or the framework throws
        /// on the first write.
        /// </summary>
        private void UpdateStatusLevels()
        {
            // When the flag is false the pass does nothing at all. No meter is written, no colour
            // changes, and statusUpdateFailureCounter keeps its value. A run of failures counted
            // before the pause therefore still counts toward the threshold of twenty once passes
            // resume.
            if (!Updater_ExecuteFlag)
                return;

            int _OfflineMode_LedsColorCode = 0;
            int _ledOffValue = -70;
            if (_OfflineMode_LedsColorCode == 0)
            {
                // Offline mode never calls GetStatusRepo or reads StatusRepo. It parks every meter
                // at figures derived from _ledOffValue, then runs the same colour tests the online
                // branch uses. Nothing in this branch changes statusUpdateFailureCounter, so
                // failed reads counted before going offline are still counted after coming back
                // online.
                if (OfflineModeFlag == true)
                {
                    //Input Levels
                    _ledOffValue = -10;
                    // _ledOffValue is -10 from here on, so both mono input bars get -10. A
                    // ProgressBar coerces Value into its Minimum to Maximum range. What is drawn,
                    // and what the colour tests read back later, therefore depends on the range
                    // set on each bar.
                    progressBar_leveli_in1.Value = _ledOffValue;
                    progressBar_leveli_in2.Value = _ledOffValue;

                    // Both halves of the paired input get the same -10, so offline the left and
                    // right halves always show the same level.
                    progressBar_leveli_in1_2_left.Value = _ledOffValue;
                    progressBar_leveli_in1_2_right.Value = _ledOffValue;

                    // The left and right bars of input 3 stay at the plain -10, while its single
                    // bar below gets a larger negative figure.
                    progressBar_leveli_in3_left.Value = _ledOffValue;
                    progressBar_leveli_in3_right.Value = _ledOffValue;
                    // The sum of two offsets gives -10 + -10 = -20. Offline, the single input 3
                    // bar therefore sits lower than its own left and right halves.
                    progressBar_leveli_in3.Value = _ledOffValue + _ledOffValue;

                    progressBar_leveli_in4_left.Value = _ledOffValue;
                    progressBar_leveli_in4_right.Value = _ledOffValue;
                    // Three offsets sum to -30 for the single input 4 bar, while its left and
                    // right halves stay at -10.
                    progressBar_leveli_in4.Value = _ledOffValue + _ledOffValue + _ledOffValue;

                    progressBar_leveli_in5_left.Value = _ledOffValue;
                    progressBar_leveli_in5_right.Value = _ledOffValue;
                    // Input 5's single bar is not scaled. It gets -10, the same as its left and
                    // right halves, unlike inputs 3, 4 and 6.
                    progressBar_leveli_in5.Value = _ledOffValue;

                    progressBar_leveli_in6_left.Value = _ledOffValue;
                    progressBar_leveli_in6_right.Value = _ledOffValue;
                    // Six offsets sum to -60, the lowest offline figure given to any main-window
                    // bar. If this bar's Minimum is above -60, coercion pins it at that Minimum
                    // instead.
                    progressBar_leveli_in6.Value = _ledOffValue + _ledOffValue + _ledOffValue + _ledOffValue + _ledOffValue + _ledOffValue;

                    // This line mixes integer and double arithmetic. -10 * 0.85 is -8.5 as a
                    // double, and -10 + -8.5 gives -18.5. Value is a double, so the fraction is
                    // kept.
                    progressBar_leveli_inPaging.Value = _ledOffValue + (_ledOffValue * 0.85);
                    // The tone input bar stays at the plain offset of -10.
                    progressBar_leveli_inTone.Value = _ledOffValue;
                    // Three offsets give -30 for the message input bar, the same figure as the
                    // single input 4 bar.
                    progressBar_leveli_inMessage.Value = _ledOffValue + _ledOffValue + _ledOffValue;

                    // Inputs 11 to 18 each get the plain -10. No bars numbered 7 to 10 are written
                    // in this method, so these eight plus the blocks above are all the input
                    // meters it touches.
                    progressBar_leveli_in11.Value = _ledOffValue;
                    progressBar_leveli_in12.Value = _ledOffValue;
                    progressBar_leveli_in13.Value = _ledOffValue;
                    progressBar_leveli_in14.Value = _ledOffValue;
                    progressBar_leveli_in15.Value = _ledOffValue;
                    progressBar_leveli_in16.Value = _ledOffValue;
                    progressBar_leveli_in17.Value = _ledOffValue;
                    progressBar_leveli_in18.Value = _ledOffValue;

                    //Output Level
                    progressBar_levelo_mix1.Value = _ledOffValue;
                    // Each of the eight output groups has six bars: a mix trio (single, left,
                    // right) and an out trio (left, right, single). Offline, all 48 of them get
                    // the unscaled -10.
                    progressBar_levelo_mix1_left.Value = _ledOffValue;
                    progressBar_levelo_mix1_right.Value = _ledOffValue;
                    // The out bars follow the mix bars of the same group. The order has no effect,
                    // because no bar's value is read until the colour pass below.
                    progressBar_levelo_out1_left.Value = _ledOffValue;
                    progressBar_levelo_out1_right.Value = _ledOffValue;
                    progressBar_levelo_out1.Value = _ledOffValue;

                    // Group 2 repeats group 1 exactly. There is no loop, so changing the offline
                    // figure for the outputs means editing every group by hand.
                    progressBar_levelo_mix2.Value = _ledOffValue;
                    progressBar_levelo_mix2_left.Value = _ledOffValue;
                    progressBar_levelo_mix2_right.Value = _ledOffValue;
                    progressBar_levelo_out2_left.Value = _ledOffValue;
                    progressBar_levelo_out2_right.Value = _ledOffValue;
                    progressBar_levelo_out2.Value = _ledOffValue;

                    progressBar_levelo_mix3.Value = _ledOffValue;
                    progressBar_levelo_mix3_left.Value = _ledOffValue;
                    progressBar_levelo_mix3_right.Value = _ledOffValue;
                    progressBar_levelo_out3_left.Value = _ledOffValue;
                    progressBar_levelo_out3_right.Value = _ledOffValue;
                    progressBar_levelo_out3.Value = _ledOffValue;

                    // Group 4 gets the same six writes. Only the control names change from group
                    // to group, never the value.
                    progressBar_levelo_mix4.Value = _ledOffValue;
                    progressBar_levelo_mix4_left.Value = _ledOffValue;
                    progressBar_levelo_mix4_right.Value = _ledOffValue;
                    progressBar_levelo_out4_left.Value = _ledOffValue;
                    progressBar_levelo_out4_right.Value = _ledOffValue;
                    progressBar_levelo_out4.Value = _ledOffValue;

                    progressBar_levelo_mix5.Value = _ledOffValue;
                    progressBar_levelo_mix5_left.Value = _ledOffValue;
                    progressBar_levelo_mix5_right.Value = _ledOffValue;
                    progressBar_levelo_out5_left.Value = _ledOffValue;
                    progressBar_levelo_out5_right.Value = _ledOffValue;
                    progressBar_levelo_out5.Value = _ledOffValue;

                    progressBar_levelo_mix6.Value = _ledOffValue;
                    progressBar_levelo_mix6_left.Value = _ledOffValue;
                    progressBar_levelo_mix6_right.Value = _ledOffValue;
                    progressBar_levelo_out6_left.Value = _ledOffValue;
                    progressBar_levelo_out6_right.Value = _ledOffValue;
                    progressBar_levelo_out6.Value = _ledOffValue;

                    progressBar_levelo_mix7.Value = _ledOffValue;
                    progressBar_levelo_mix7_left.Value = _ledOffValue;
                    progressBar_levelo_mix7_right.Value = _ledOffValue;
                    progressBar_levelo_out7_left.Value = _ledOffValue;
                    progressBar_levelo_out7_right.Value = _ledOffValue;
                    progressBar_levelo_out7.Value = _ledOffValue;

                    progressBar_levelo_mix8.Value = _ledOffValue;
                    progressBar_levelo_mix8_left.Value = _ledOffValue;
                    progressBar_levelo_mix8_right.Value = _ledOffValue;
                    progressBar_levelo_out8_left.Value = _ledOffValue;
                    progressBar_levelo_out8_right.Value = _ledOffValue;
                    // This is the last of the 48 output writes. Every main-window meter now holds
                    // its offline value, ready for the colour pass to read back.
                    progressBar_levelo_out8.Value = _ledOffValue;

                    //Compressors Level
                    if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded)
                    {
                        // A compressor window is updated only while its reference is set and WPF
                        // reports it loaded. A null reference or an unloaded window is skipped
                        // without error. The input and output bars of each loaded window get -10.
                        Output1CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output1CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        // Gain reduction is set to a literal 0 instead of being derived. That
                        // equals what the online formula leveli - levelo would give here, since
                        // -10 - (-10) = 0.
                        Output1CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    // Each of the eight compressor windows has its own guard, so any mix of open
                    // and absent windows is handled. The same three writes repeat for windows 2 to
                    // 8.
                    if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded)
                    {
                        Output2CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output2CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output2CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded)
                    {
                        Output3CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output3CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output3CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded)
                    {
                        Output4CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output4CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output4CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    if (Output5CompressorWindow != null && Output5CompressorWindow.IsLoaded)
                    {
                        Output5CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output5CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output5CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    if (Output6CompressorWindow != null && Output6CompressorWindow.IsLoaded)
                    {
                        Output6CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output6CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output6CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    if (Output7CompressorWindow != null && Output7CompressorWindow.IsLoaded)
                    {
                        Output7CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output7CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output7CompressorWindow.progressBar_levelgr.Value = 0;
                    }
                    // Window 8 is the last. Compressor bars get no colour test in this offline
                    // branch, so they keep whatever foreground they had before.
                    if (Output8CompressorWindow != null && Output8CompressorWindow.IsLoaded)
                    {
                        Output8CompressorWindow.progressBar_leveli.Value = _ledOffValue;
                        Output8CompressorWindow.progressBar_levelo.Value = _ledOffValue;
                        Output8CompressorWindow.progressBar_levelgr.Value = 0;
                    }

                    // One converter serves the whole offline colour pass. ConvertFrom returns
                    // object, hence the cast to Brush. It parses the hex ARGB text on every call,
                    // so each non-red bar gets a brush built from the same string.
                    BrushConverter bc = new BrushConverter();
                    // The test reads Value back from the control instead of reusing _ledOffValue,
                    // so it sees the figure after any coercion by the bar. The boundary is
                    // inclusive: exactly 0 turns the bar Red, and any negative value gets the
                    // parsed brush. An unclamped -10 takes the brush branch.
                    if (progressBar_leveli_in1.Value >= 0)
                        progressBar_leveli_in1.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in1.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // Every input bar uses the same rule and the same ARGB string. Only the out
                    // bars, and online the compressor bars, use the second string.
                    if (progressBar_leveli_in2.Value >= 0)
                        progressBar_leveli_in2.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in2.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // The two halves of a pair are tested separately. If their ranges differ, one
                    // half can be coerced up to 0 or above and turn Red while the other does not.
                    if (progressBar_leveli_in1_2_left.Value >= 0)
                        progressBar_leveli_in1_2_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in1_2_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in1_2_right.Value >= 0)
                        progressBar_leveli_in1_2_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in1_2_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in3_left.Value >= 0)
                        progressBar_leveli_in3_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in3_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in3_right.Value >= 0)
                        progressBar_leveli_in3_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in3_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // An unclamped -20 takes the brush branch. Only a Minimum of 0 or more on this
                    // bar would coerce it to a value that passes the >= 0 test.
                    if (progressBar_leveli_in3.Value >= 0)
                        progressBar_leveli_in3.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in3.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in4_left.Value >= 0)
                        progressBar_leveli_in4_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in4_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in4_right.Value >= 0)
                        progressBar_leveli_in4_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in4_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // The single input 4 bar holds -30 here. Only the sign of the read-back value
                    // matters, so the result is the same for -10 or -30.
                    if (progressBar_leveli_in4.Value >= 0)
                        progressBar_leveli_in4.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in4.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in5_left.Value >= 0)
                        progressBar_leveli_in5_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in5_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in5_right.Value >= 0)
                        progressBar_leveli_in5_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in5_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in5.Value >= 0)
                        progressBar_leveli_in5.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in5.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in6_left.Value >= 0)
                        progressBar_leveli_in6_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in6_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in6_right.Value >= 0)
                        progressBar_leveli_in6_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in6_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // This reads back -60, or the bar's Minimum if that is higher, and colours
                    // from that.
                    if (progressBar_leveli_in6.Value >= 0)
                        progressBar_leveli_in6.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in6.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // In this branch message is tested before paging and tone, while the online
                    // branch does paging first. Each test looks only at its own bar, so the order
                    // changes nothing.
                    if (progressBar_leveli_inMessage.Value >= 0)
                        progressBar_leveli_inMessage.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_inMessage.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // Paging reads back -18.5, or its coerced value. The fraction makes no
                    // difference to a sign test.
                    if (progressBar_leveli_inPaging.Value >= 0)
                        progressBar_leveli_inPaging.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_inPaging.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_inTone.Value >= 0)
                        progressBar_leveli_inTone.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_inTone.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // Inputs 11 to 18 follow, each tested against its own Value alone.
                    if (progressBar_leveli_in11.Value >= 0)
                        progressBar_leveli_in11.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in11.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in12.Value >= 0)
                        progressBar_leveli_in12.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in12.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in13.Value >= 0)
                        progressBar_leveli_in13.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in13.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in14.Value >= 0)
                        progressBar_leveli_in14.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in14.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in15.Value >= 0)
                        progressBar_leveli_in15.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in15.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in16.Value >= 0)
                        progressBar_leveli_in16.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in16.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in17.Value >= 0)
                        progressBar_leveli_in17.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in17.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_leveli_in18.Value >= 0)
                        progressBar_leveli_in18.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_leveli_in18.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // Output mix bars share the input colour string, so below zero the mix meters
                    // look like the input meters.
                    if (progressBar_levelo_mix1_left.Value >= 0)
                        progressBar_levelo_mix1_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix1_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix1_right.Value >= 0)
                        progressBar_levelo_mix1_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix1_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix2_left.Value >= 0)
                        progressBar_levelo_mix2_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix2_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix2_right.Value >= 0)
                        progressBar_levelo_mix2_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix2_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix3_left.Value >= 0)
                        progressBar_levelo_mix3_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix3_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix3_right.Value >= 0)
                        progressBar_levelo_mix3_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix3_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix4_left.Value >= 0)
                        progressBar_levelo_mix4_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix4_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix4_right.Value >= 0)
                        progressBar_levelo_mix4_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix4_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix5_left.Value >= 0)
                        progressBar_levelo_mix5_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix5_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix5_right.Value >= 0)
                        progressBar_levelo_mix5_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix5_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix6_left.Value >= 0)
                        progressBar_levelo_mix6_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix6_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix6_right.Value >= 0)
                        progressBar_levelo_mix6_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix6_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix7_left.Value >= 0)
                        progressBar_levelo_mix7_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix7_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix7_right.Value >= 0)
                        progressBar_levelo_mix7_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix7_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix8_left.Value >= 0)
                        progressBar_levelo_mix8_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix8_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix8_right.Value >= 0)
                        progressBar_levelo_mix8_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix8_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // The single mix bars come after their left and right halves. As with the
                    // inputs, the order of independent tests is free.
                    if (progressBar_levelo_mix1.Value >= 0)
                        progressBar_levelo_mix1.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix1.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix2.Value >= 0)
                        progressBar_levelo_mix2.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix2.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix3.Value >= 0)
                        progressBar_levelo_mix3.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix3.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix4.Value >= 0)
                        progressBar_levelo_mix4.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix4.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix5.Value >= 0)
                        progressBar_levelo_mix5.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix5.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix6.Value >= 0)
                        progressBar_levelo_mix6.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix6.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix7.Value >= 0)
                        progressBar_levelo_mix7.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix7.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    if (progressBar_levelo_mix8.Value >= 0)
                        progressBar_levelo_mix8.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_mix8.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                    // From here the out bars use the second ARGB string. Below zero, the final
                    // output meters are drawn in a different colour from the mix meters.
                    if (progressBar_levelo_out1_left.Value >= 0)
                        progressBar_levelo_out1_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out1_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out1_right.Value >= 0)
                        progressBar_levelo_out1_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out1_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out2_left.Value >= 0)
                        progressBar_levelo_out2_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out2_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out2_right.Value >= 0)
                        progressBar_levelo_out2_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out2_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out3_left.Value >= 0)
                        progressBar_levelo_out3_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out3_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out3_right.Value >= 0)
                        progressBar_levelo_out3_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out3_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out4_left.Value >= 0)
                        progressBar_levelo_out4_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out4_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out4_right.Value >= 0)
                        progressBar_levelo_out4_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out4_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out5_left.Value >= 0)
                        progressBar_levelo_out5_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out5_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out5_right.Value >= 0)
                        progressBar_levelo_out5_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out5_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out6_left.Value >= 0)
                        progressBar_levelo_out6_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out6_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out6_right.Value >= 0)
                        progressBar_levelo_out6_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out6_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out7_left.Value >= 0)
                        progressBar_levelo_out7_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out7_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out7_right.Value >= 0)
                        progressBar_levelo_out7_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out7_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out8_left.Value >= 0)
                        progressBar_levelo_out8_left.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out8_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out8_right.Value >= 0)
                        progressBar_levelo_out8_right.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out8_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    // Single out bars are tested last, with the same second string as their left
                    // and right halves.
                    if (progressBar_levelo_out1.Value >= 0)
                        progressBar_levelo_out1.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out1.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out2.Value >= 0)
                        progressBar_levelo_out2.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out2.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out3.Value >= 0)
                        progressBar_levelo_out3.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out3.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out4.Value >= 0)
                        progressBar_levelo_out4.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out4.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out5.Value >= 0)
                        progressBar_levelo_out5.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out5.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out6.Value >= 0)
                        progressBar_levelo_out6.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out6.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    if (progressBar_levelo_out7.Value >= 0)
                        progressBar_levelo_out7.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out7.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                    // The offline branch ends here without touching statusUpdateFailureCounter or
                    // LastOperationError.
                    if (progressBar_levelo_out8.Value >= 0)
                        progressBar_levelo_out8.Foreground = System.Windows.Media.Brushes.Red;
                    else
                        progressBar_levelo_out8.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                }
                else
                {
                    // GetStatusRepo runs once per online pass, and its boolean result picks the
                    // path. On true, StatusRepo is read and every meter is rewritten. On false,
                    // all writes are skipped: meters keep their previous values and colours, and
                    // only the failure counter moves.
                    if (RepoManagement.GetStatusRepo())
                    {
                        //Input Levels
                        progressBar_leveli_in1.Value = StatusRepo.input_inX_status[0].leveli[0];
                        // input_inX_status is indexed from zero, and leveli[0] is the first
                        // channel. in1 reads element 0 and in2 reads element 1, each from channel
                        // 0.
                        progressBar_leveli_in2.Value = StatusRepo.input_inX_status[1].leveli[0];

                        // The paired bars take both channels of element 0. So in1 and the pair's
                        // left half always show the same number. The right half shows element 0's
                        // channel 1, not element 1. Element 0's leveli needs at least two entries.
                        progressBar_leveli_in1_2_left.Value = StatusRepo.input_inX_status[0].leveli[0];
                        progressBar_leveli_in1_2_right.Value = StatusRepo.input_inX_status[0].leveli[1];

                        progressBar_leveli_in3_left.Value = StatusRepo.input_inX_status[2].leveli[0];
                        progressBar_leveli_in3_right.Value = StatusRepo.input_inX_status[2].leveli[1];
                        // The single input 3 bar shows channel 0, the same number as its left
                        // half. Offline, by contrast, it holds twice the offset.
                        progressBar_leveli_in3.Value = StatusRepo.input_inX_status[2].leveli[0];

                        progressBar_leveli_in4_left.Value = StatusRepo.input_inX_status[3].leveli[0];
                        progressBar_leveli_in4_right.Value = StatusRepo.input_inX_status[3].leveli[1];
                        // Elements 3 to 5 follow the same pattern: left is channel 0, right is
                        // channel 1, single is channel 0 again. Each of their leveli arrays
                        // therefore needs at least two entries.
                        progressBar_leveli_in4.Value = StatusRepo.input_inX_status[3].leveli[0];

                        progressBar_leveli_in5_left.Value = StatusRepo.input_inX_status[4].leveli[0];
                        progressBar_leveli_in5_right.Value = StatusRepo.input_inX_status[4].leveli[1];
                        progressBar_leveli_in5.Value = StatusRepo.input_inX_status[4].leveli[0];

                        progressBar_leveli_in6_left.Value = StatusRepo.input_inX_status[5].leveli[0];
                        progressBar_leveli_in6_right.Value = StatusRepo.input_inX_status[5].leveli[1];
                        progressBar_leveli_in6.Value = StatusRepo.input_inX_status[5].leveli[0];

                        // Paging, tone and message read elements 6, 7 and 8, channel 0 only.
                        progressBar_leveli_inPaging.Value = StatusRepo.input_inX_status[6].leveli[0];
                        progressBar_leveli_inTone.Value = StatusRepo.input_inX_status[7].leveli[0];
                        progressBar_leveli_inMessage.Value = StatusRepo.input_inX_status[8].leveli[0];

                        // Element 9 is never read in this method. From here the index is the bar
                        // number minus one: in11 reads element 10 and in18 reads element 17.
                        // input_inX_status therefore needs at least 18 entries, or the indexing
                        // throws.
                        progressBar_leveli_in11.Value = StatusRepo.input_inX_status[10].leveli[0];
                        progressBar_leveli_in12.Value = StatusRepo.input_inX_status[11].leveli[0];
                        progressBar_leveli_in13.Value = StatusRepo.input_inX_status[12].leveli[0];
                        progressBar_leveli_in14.Value = StatusRepo.input_inX_status[13].leveli[0];
                        progressBar_leveli_in15.Value = StatusRepo.input_inX_status[14].leveli[0];
                        progressBar_leveli_in16.Value = StatusRepo.input_inX_status[15].leveli[0];
                        progressBar_leveli_in17.Value = StatusRepo.input_inX_status[16].leveli[0];
                        progressBar_leveli_in18.Value = StatusRepo.input_inX_status[17].leveli[0];

                        //Output Level
                        progressBar_levelo_mix1.Value = StatusRepo.output_outX_status[0].leveli[0];
                        // Output elements 0 to 7 feed groups 1 to 8. The mix bars show leveli, and
                        // the single mix bar repeats channel 0, the same number as the left half.
                        progressBar_levelo_mix1_left.Value = StatusRepo.output_outX_status[0].leveli[0];
                        progressBar_levelo_mix1_right.Value = StatusRepo.output_outX_status[0].leveli[1];
                        // levelo is a separate array on the same element, read at indexes 0 and 1.
                        // Each output element therefore needs two entries in both leveli and
                        // levelo.
                        progressBar_levelo_out1_left.Value = StatusRepo.output_outX_status[0].levelo[0];
                        progressBar_levelo_out1_right.Value = StatusRepo.output_outX_status[0].levelo[1];
                        progressBar_levelo_out1.Value = StatusRepo.output_outX_status[0].levelo[0];

                        // Group 2 reads element 1. In general, group n reads element n - 1 for all
                        // six of its bars.
                        progressBar_levelo_mix2.Value = StatusRepo.output_outX_status[1].leveli[0];
                        progressBar_levelo_mix2_left.Value = StatusRepo.output_outX_status[1].leveli[0];
                        progressBar_levelo_mix2_right.Value = StatusRepo.output_outX_status[1].leveli[1];
                        progressBar_levelo_out2_left.Value = StatusRepo.output_outX_status[1].levelo[0];
                        progressBar_levelo_out2_right.Value = StatusRepo.output_outX_status[1].levelo[1];
                        progressBar_levelo_out2.Value = StatusRepo.output_outX_status[1].levelo[0];

                        progressBar_levelo_mix3.Value = StatusRepo.output_outX_status[2].leveli[0];
                        progressBar_levelo_mix3_left.Value = StatusRepo.output_outX_status[2].leveli[0];
                        progressBar_levelo_mix3_right.Value = StatusRepo.output_outX_status[2].leveli[1];
                        progressBar_levelo_out3_left.Value = StatusRepo.output_outX_status[2].levelo[0];
                        progressBar_levelo_out3_right.Value = StatusRepo.output_outX_status[2].levelo[1];
                        progressBar_levelo_out3.Value = StatusRepo.output_outX_status[2].levelo[0];

                        progressBar_levelo_mix4.Value = StatusRepo.output_outX_status[3].leveli[0];
                        progressBar_levelo_mix4_left.Value = StatusRepo.output_outX_status[3].leveli[0];
                        progressBar_levelo_mix4_right.Value = StatusRepo.output_outX_status[3].leveli[1];
                        progressBar_levelo_out4_left.Value = StatusRepo.output_outX_status[3].levelo[0];
                        progressBar_levelo_out4_right.Value = StatusRepo.output_outX_status[3].levelo[1];
                        progressBar_levelo_out4.Value = StatusRepo.output_outX_status[3].levelo[0];

                        progressBar_levelo_mix5.Value = StatusRepo.output_outX_status[4].leveli[0];
                        progressBar_levelo_mix5_left.Value = StatusRepo.output_outX_status[4].leveli[0];
                        progressBar_levelo_mix5_right.Value = StatusRepo.output_outX_status[4].leveli[1];
                        progressBar_levelo_out5_left.Value = StatusRepo.output_outX_status[4].levelo[0];
                        progressBar_levelo_out5_right.Value = StatusRepo.output_outX_status[4].levelo[1];
                        progressBar_levelo_out5.Value = StatusRepo.output_outX_status[4].levelo[0];

                        progressBar_levelo_mix6.Value = StatusRepo.output_outX_status[5].leveli[0];
                        progressBar_levelo_mix6_left.Value = StatusRepo.output_outX_status[5].leveli[0];
                        progressBar_levelo_mix6_right.Value = StatusRepo.output_outX_status[5].leveli[1];
                        progressBar_levelo_out6_left.Value = StatusRepo.output_outX_status[5].levelo[0];
                        progressBar_levelo_out6_right.Value = StatusRepo.output_outX_status[5].levelo[1];
                        progressBar_levelo_out6.Value = StatusRepo.output_outX_status[5].levelo[0];

                        progressBar_levelo_mix7.Value = StatusRepo.output_outX_status[6].leveli[0];
                        progressBar_levelo_mix7_left.Value = StatusRepo.output_outX_status[6].leveli[0];
                        progressBar_levelo_mix7_right.Value = StatusRepo.output_outX_status[6].leveli[1];
                        progressBar_levelo_out7_left.Value = StatusRepo.output_outX_status[6].levelo[0];
                        progressBar_levelo_out7_right.Value = StatusRepo.output_outX_status[6].levelo[1];
                        progressBar_levelo_out7.Value = StatusRepo.output_outX_status[6].levelo[0];

                        // Group 8 reads element 7, so output_outX_status needs at least 8 entries.
                        progressBar_levelo_mix8.Value = StatusRepo.output_outX_status[7].leveli[0];
                        progressBar_levelo_mix8_left.Value = StatusRepo.output_outX_status[7].leveli[0];
                        progressBar_levelo_mix8_right.Value = StatusRepo.output_outX_status[7].leveli[1];
                        progressBar_levelo_out8_left.Value = StatusRepo.output_outX_status[7].levelo[0];
                        progressBar_levelo_out8_right.Value = StatusRepo.output_outX_status[7].levelo[1];
                        progressBar_levelo_out8.Value = StatusRepo.output_outX_status[7].levelo[0];

                        //Compressors Level
                        if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded)
                        {
                            // Compressor meters come from output_outX_compressor_status, a
                            // separate array from the one the output groups use. Window n reads
                            // element n - 1, channel 0 only.
                            Output1CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[0].leveli[0];
                            Output1CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[0].levelo[0];
                            // Gain reduction is the input level minus the output level of the same
                            // element. For example, an input of -6 and an output of -10 give 4. An
                            // output above the input gives a negative figure, which the bar
                            // coerces if it is below its Minimum.
                            Output1CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[0].leveli[0] - StatusRepo.output_outX_compressor_status[0].levelo[0];
                        }
                        // Window 2 reads element 1. The guard is repeated per window, so an absent
                        // window never stops the others from updating.
                        if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded)
                        {
                            Output2CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[1].leveli[0];
                            Output2CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[1].levelo[0];
                            Output2CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[1].leveli[0] - StatusRepo.output_outX_compressor_status[1].levelo[0];
                        }
                        if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded)
                        {
                            Output3CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[2].leveli[0];
                            Output3CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[2].levelo[0];
                            Output3CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[2].leveli[0] - StatusRepo.output_outX_compressor_status[2].levelo[0];
                        }
                        if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded)
                        {
                            Output4CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[3].leveli[0];
                            Output4CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[3].levelo[0];
                            Output4CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[3].leveli[0] - StatusRepo.output_outX_compressor_status[3].levelo[0];
                        }
                        if (Output5CompressorWindow != null && Output5CompressorWindow.IsLoaded)
                        {
                            Output5CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[4].leveli[0];
                            Output5CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[4].levelo[0];
                            Output5CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[4].leveli[0] - StatusRepo.output_outX_compressor_status[4].levelo[0];
                        }
                        if (Output6CompressorWindow != null && Output6CompressorWindow.IsLoaded)
                        {
                            Output6CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[5].leveli[0];
                            Output6CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[5].levelo[0];
                            Output6CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[5].leveli[0] - StatusRepo.output_outX_compressor_status[5].levelo[0];
                        }
                        if (Output7CompressorWindow != null && Output7CompressorWindow.IsLoaded)
                        {
                            Output7CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[6].leveli[0];
                            Output7CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[6].levelo[0];
                            Output7CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[6].leveli[0] - StatusRepo.output_outX_compressor_status[6].levelo[0];
                        }
                        if (Output8CompressorWindow != null && Output8CompressorWindow.IsLoaded)
                        {
                            Output8CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[7].leveli[0];
                            Output8CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[7].levelo[0];
                            // Window 8 reads element 7, so the compressor array needs 8 entries
                            // only while window 8 is loaded. Elements for skipped windows are
                            // never indexed.
                            Output8CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[7].leveli[0] - StatusRepo.output_outX_compressor_status[7].levelo[0];
                        }

                        // A fresh converter serves the online colour pass. The rules match the
                        // offline branch, reading each Value back after the writes above.
                        BrushConverter bc = new BrushConverter();
                        //Input Levels
                        if (progressBar_leveli_in1.Value >= 0)
                            progressBar_leveli_in1.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in1.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        // A device level of exactly 0 is enough to turn a bar Red, while -0.1
                        // keeps the parsed brush.
                        if (progressBar_leveli_in2.Value >= 0)
                            progressBar_leveli_in2.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in2.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        // in1_2_left holds the same number as in1, so those two bars get the same
                        // colour unless their ranges coerce differently.
                        if (progressBar_leveli_in1_2_left.Value >= 0)
                            progressBar_leveli_in1_2_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in1_2_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in1_2_right.Value >= 0)
                            progressBar_leveli_in1_2_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in1_2_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_leveli_in3_left.Value >= 0)
                            progressBar_leveli_in3_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in3_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in3_right.Value >= 0)
                            progressBar_leveli_in3_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in3_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        // Input 3's single bar and its left half carry the same channel 0 value,
                        // so online they normally match in colour. Offline, the single bar holds
                        // -20 instead.
                        if (progressBar_leveli_in3.Value >= 0)
                            progressBar_leveli_in3.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in3.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_leveli_in4_left.Value >= 0)
                            progressBar_leveli_in4_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in4_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in4_right.Value >= 0)
                            progressBar_leveli_in4_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in4_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in4.Value >= 0)
                            progressBar_leveli_in4.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in4.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_leveli_in5_left.Value >= 0)
                            progressBar_leveli_in5_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in5_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in5_right.Value >= 0)
                            progressBar_leveli_in5_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in5_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in5.Value >= 0)
                            progressBar_leveli_in5.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in5.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_leveli_in6_left.Value >= 0)
                            progressBar_leveli_in6_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in6_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in6_right.Value >= 0)
                            progressBar_leveli_in6_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in6_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in6.Value >= 0)
                            progressBar_leveli_in6.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in6.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        // Paging, message and tone are tested in a different order from the
                        // offline branch. The results do not depend on the order.
                        if (progressBar_leveli_inPaging.Value >= 0)
                            progressBar_leveli_inPaging.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_inPaging.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_inMessage.Value >= 0)
                            progressBar_leveli_inMessage.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_inMessage.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_inTone.Value >= 0)
                            progressBar_leveli_inTone.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_inTone.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        // Inputs 11 to 18 each have one bar and one test.
                        if (progressBar_leveli_in11.Value >= 0)
                            progressBar_leveli_in11.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in11.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in12.Value >= 0)
                            progressBar_leveli_in12.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in12.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in13.Value >= 0)
                            progressBar_leveli_in13.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in13.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in14.Value >= 0)
                            progressBar_leveli_in14.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in14.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in15.Value >= 0)
                            progressBar_leveli_in15.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in15.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in16.Value >= 0)
                            progressBar_leveli_in16.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in16.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in17.Value >= 0)
                            progressBar_leveli_in17.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in17.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_leveli_in18.Value >= 0)
                            progressBar_leveli_in18.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_leveli_in18.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        //Output Levels
                        if (progressBar_levelo_mix1_left.Value >= 0)
                            progressBar_levelo_mix1_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix1_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        // Right-hand mix halves show channel 1 and are tested on their own. A
                        // group can therefore show one Red half and one non-Red half.
                        if (progressBar_levelo_mix1_right.Value >= 0)
                            progressBar_levelo_mix1_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix1_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix2_left.Value >= 0)
                            progressBar_levelo_mix2_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix2_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix2_right.Value >= 0)
                            progressBar_levelo_mix2_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix2_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix3_left.Value >= 0)
                            progressBar_levelo_mix3_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix3_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix3_right.Value >= 0)
                            progressBar_levelo_mix3_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix3_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix4_left.Value >= 0)
                            progressBar_levelo_mix4_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix4_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix4_right.Value >= 0)
                            progressBar_levelo_mix4_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix4_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix5_left.Value >= 0)
                            progressBar_levelo_mix5_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix5_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix5_right.Value >= 0)
                            progressBar_levelo_mix5_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix5_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix6_left.Value >= 0)
                            progressBar_levelo_mix6_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix6_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix6_right.Value >= 0)
                            progressBar_levelo_mix6_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix6_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix7_left.Value >= 0)
                            progressBar_levelo_mix7_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix7_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix7_right.Value >= 0)
                            progressBar_levelo_mix7_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix7_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix8_left.Value >= 0)
                            progressBar_levelo_mix8_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix8_left.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix8_right.Value >= 0)
                            progressBar_levelo_mix8_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix8_right.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        // The single mix bar mirrors the left half's number, so its colour
                        // normally follows the left half.
                        if (progressBar_levelo_mix1.Value >= 0)
                            progressBar_levelo_mix1.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix1.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix2.Value >= 0)
                            progressBar_levelo_mix2.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix2.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix3.Value >= 0)
                            progressBar_levelo_mix3.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix3.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix4.Value >= 0)
                            progressBar_levelo_mix4.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix4.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix5.Value >= 0)
                            progressBar_levelo_mix5.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix5.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix6.Value >= 0)
                            progressBar_levelo_mix6.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix6.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");
                        if (progressBar_levelo_mix7.Value >= 0)
                            progressBar_levelo_mix7.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix7.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        if (progressBar_levelo_mix8.Value >= 0)
                            progressBar_levelo_mix8.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_mix8.Foreground = (Brush)bc.ConvertFrom("#FF013AD3");

                        // Out bars switch to the second ARGB string here, as in the offline
                        // branch.
                        if (progressBar_levelo_out1_left.Value >= 0)
                            progressBar_levelo_out1_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out1_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out1_right.Value >= 0)
                            progressBar_levelo_out1_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out1_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out2_left.Value >= 0)
                            progressBar_levelo_out2_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out2_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out2_right.Value >= 0)
                            progressBar_levelo_out2_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out2_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out3_left.Value >= 0)
                            progressBar_levelo_out3_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out3_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out3_right.Value >= 0)
                            progressBar_levelo_out3_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out3_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out4_left.Value >= 0)
                            progressBar_levelo_out4_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out4_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out4_right.Value >= 0)
                            progressBar_levelo_out4_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out4_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out5_left.Value >= 0)
                            progressBar_levelo_out5_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out5_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out5_right.Value >= 0)
                            progressBar_levelo_out5_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out5_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out6_left.Value >= 0)
                            progressBar_levelo_out6_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out6_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out6_right.Value >= 0)
                            progressBar_levelo_out6_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out6_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out7_left.Value >= 0)
                            progressBar_levelo_out7_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out7_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out7_right.Value >= 0)
                            progressBar_levelo_out7_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out7_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out8_left.Value >= 0)
                            progressBar_levelo_out8_left.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out8_left.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out8_right.Value >= 0)
                            progressBar_levelo_out8_right.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out8_right.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        // Single out bars hold channel 0 of levelo and normally match their left
                        // halves in colour.
                        if (progressBar_levelo_out1.Value >= 0)
                            progressBar_levelo_out1.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out1.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out2.Value >= 0)
                            progressBar_levelo_out2.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out2.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out3.Value >= 0)
                            progressBar_levelo_out3.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out3.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out4.Value >= 0)
                            progressBar_levelo_out4.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out4.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        if (progressBar_levelo_out5.Value >= 0)
                            progressBar_levelo_out5.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out5.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out6.Value >= 0)
                            progressBar_levelo_out6.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out6.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        if (progressBar_levelo_out7.Value >= 0)
                            progressBar_levelo_out7.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out7.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        // This is the last main-window colour test. The compressor windows follow.
                        if (progressBar_levelo_out8.Value >= 0)
                            progressBar_levelo_out8.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            progressBar_levelo_out8.Foreground = (Brush)bc.ConvertFrom("#FF01D328");

                        //Compressors Level
                        if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded)
                        {
                            // Online, compressor input and output bars use the second ARGB string,
                            // the same one the out bars use. This method never recolours the
                            // gain-reduction bar.
                            if (Output1CompressorWindow.progressBar_leveli.Value >= 0)
                                Output1CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output1CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output1CompressorWindow.progressBar_levelo.Value >= 0)
                                Output1CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output1CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        // Each window is recoloured only if it passes the same null and IsLoaded
                        // guard as its value writes above.
                        if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded)
                        {
                            if (Output2CompressorWindow.progressBar_leveli.Value >= 0)
                                Output2CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output2CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output2CompressorWindow.progressBar_levelo.Value >= 0)
                                Output2CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output2CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded)
                        {
                            if (Output3CompressorWindow.progressBar_leveli.Value >= 0)
                                Output3CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output3CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output3CompressorWindow.progressBar_levelo.Value >= 0)
                                Output3CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output3CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded)
                        {
                            if (Output4CompressorWindow.progressBar_leveli.Value >= 0)
                                Output4CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output4CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output4CompressorWindow.progressBar_levelo.Value >= 0)
                                Output4CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output4CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        if (Output5CompressorWindow != null && Output5CompressorWindow.IsLoaded)
                        {
                            if (Output5CompressorWindow.progressBar_leveli.Value >= 0)
                                Output5CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output5CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output5CompressorWindow.progressBar_levelo.Value >= 0)
                                Output5CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output5CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        if (Output6CompressorWindow != null && Output6CompressorWindow.IsLoaded)
                        {
                            if (Output6CompressorWindow.progressBar_leveli.Value >= 0)
                                Output6CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output6CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output6CompressorWindow.progressBar_levelo.Value >= 0)
                                Output6CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output6CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        if (Output7CompressorWindow != null && Output7CompressorWindow.IsLoaded)
                        {
                            if (Output7CompressorWindow.progressBar_leveli.Value >= 0)
                                Output7CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output7CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output7CompressorWindow.progressBar_levelo.Value >= 0)
                                Output7CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output7CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }
                        // Window 8 closes the colour pass. Only its two level bars are tested,
                        // like every other window.
                        if (Output8CompressorWindow != null && Output8CompressorWindow.IsLoaded)
                        {
                            if (Output8CompressorWindow.progressBar_leveli.Value >= 0)
                                Output8CompressorWindow.progressBar_leveli.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output8CompressorWindow.progressBar_leveli.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                            if (Output8CompressorWindow.progressBar_levelo.Value >= 0)
                                Output8CompressorWindow.progressBar_levelo.Foreground = System.Windows.Media.Brushes.Red;
                            else
                                Output8CompressorWindow.progressBar_levelo.Foreground = (Brush)bc.ConvertFrom("#FF01D328");
                        }

                        // This is reached only after the whole online branch has run, so a single
                        // good read clears the count. The counter therefore always holds
                        // consecutive failed reads.
                        statusUpdateFailureCounter = 0;

                    }
                    else
                    {
                        // A failed GetStatusRepo leaves every meter showing its last values and
                        // colours. Only this counter changes.
                        statusUpdateFailureCounter++;

                        // Each failure is logged to the console with the running count, from 1 up
                        // to 20.
                        Console.WriteLine("[STATUS UPDATER]: Counter count " + statusUpdateFailureCounter.ToString());
                        // The threshold is 20. If every pass fails, the handler fires on the 20th
                        // consecutive failed read. Passes that are paused or offline neither add
                        // to nor clear the count.
                        if (statusUpdateFailureCounter >= 20)
                        {
                            // The counter is reset before the handler is called. The next report
                            // therefore needs another 20 failures, and the handler does not fire
                            // again on the very next failed pass.
                            statusUpdateFailureCounter = 0;

                            // string.Contains is an ordinal, case-sensitive match. Only
                            // LastOperationError text holding exactly this marker picks the
                            // access-denied message; any other text gets the generic connection
                            // message.
                            if (LastOperationError.Contains("error:Operation_Denied"))
                                MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                            else
                                MainWindow_Serial_ConfigUpdateFailHandler("Cannot read status data from device.\n\nCheck connection to device.");
                        }
                    }
                }
            }
        }
    }
}
