/*
 * Snaps each mixer-cell and output volume slider to the nearest half step, mirrors the snapped
 * value into the paired up-down control, and queues a save of that value to the repository. Each
 * slider handler detaches both controls' ValueChanged handlers while it writes back the rounded
 * value, then reattaches them, so the write-back does not start another round of handlers. Mixer
 * handlers save to the cell for the currently active output and a fixed input index. Output
 * handlers save by a fixed output index. Saves run one at a time through a single pending slot
 * guarded by a lock, and the drain loop re-posts itself on the window dispatcher until that slot
 * is empty.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;
using System.Windows.Forms;
using System.Timers;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Text.Json;


using DevComponents.WpfSchedule;


using NLog;

using Task = System.Threading.Tasks.Task;
using Repository = RallaRex.Repository;


namespace RallaRex
{
    public partial class MainWindow : Window
    {
        #region Volume_savesynchroniser
        /// <summary>
        /// Wraps one repository write for the cell at (outputIndex, inputIndex) in an action and
        /// passes it to the synchroniser instead of writing directly. The indices and vol are
        /// captured by the lambda at call time, so a later slider move cannot change what this
        /// queued save writes.
        /// </summary>
        private void Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol(int outputIndex, int inputIndex, float vol)
        {
            Helper_VolumeSaveSynchroniser_Request(() =>
            {
                // A false result only writes a console line containing the volume. Nothing is
                // retried and the slider keeps its value, so the UI and the stored value can
                // differ after a failed write.
                if (!Repository.RepoHandler_Save.RepoSave_active_mixoutXinY_vol(outputIndex, inputIndex, vol))
                {
                    System.Console.WriteLine("Failed to update volume: " + vol);
                }
            });
        }

        /// <summary>
        /// Same pattern as the mixer-cell request, but it saves an output's master volume and takes
        /// no input index.
        /// </summary>
        private void Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(int outputIndex, float vol)
        {
            Helper_VolumeSaveSynchroniser_Request(() =>
            {
                // A false return is logged with the volume and then dropped, the same as in the
                // mixer-cell save.
                if (!Repository.RepoHandler_Save.RepoSave_active_outX_vol(outputIndex, vol))
                {
                    System.Console.WriteLine("Failed to update volume: " + vol);
                }
            });
        }

        /// <summary>
        /// Drains the pending slot one action at a time. Each pass takes the action under the gate,
        /// runs it outside the lock, and then posts itself back to the dispatcher, so only an empty
        /// slot ends the loop and clears the in-flight flag. Running the save outside the lock lets
        /// new requests fill the slot while a write is in progress.
        /// </summary>
        private void Helper_VolumeSaveSynchroniser_ProcessPending()
        {
            Action? action;

            // The check for null and the clearing of the in-flight flag happen under one lock. A
            // request that arrives after this check therefore sees the flag already cleared and
            // does not find the loop half-stopped.
            lock (Helper_VolumeSaveSynchroniser_Gate)
            {
                if (Helper_VolumeSaveSynchroniser_PendingSave == null)
                {
                    // This is the only place shown where the loop reports itself idle. Every
                    // non-empty pass reschedules itself, so this branch is how the chain ends.
                    Helper_VolumeSaveSynchroniser_InFlight = false;
                    return;
                }

                // Copying the action and nulling the slot inside the lock hands the action to this
                // pass. Anything stored in the slot after this point is picked up by the next
                // scheduled pass.
                action = Helper_VolumeSaveSynchroniser_PendingSave;
                Helper_VolumeSaveSynchroniser_PendingSave = null;
            }

            try
            {
                // The action is invoked after the lock is released, so a slow repository write
                // does not block callers that take the gate to store a newer save.
                action.Invoke();
            }
            catch (Exception e)
            {
                // Catching here keeps an exception from one save from breaking the reschedule
                // below. Without it, a throw would skip the BeginInvoke and the in-flight flag
                // would never be cleared.
                System.Console.WriteLine("Failed to update volume: " + e.Message);
            }

            // pull the newest pending value after this save completes
            this.Dispatcher.BeginInvoke(new Action(Helper_VolumeSaveSynchroniser_ProcessPending),
                DispatcherPriority.Background);
        }

        /// <summary>
        /// Drops a queued save that has not started yet, without touching the in-flight flag. A
        /// save that is already running still completes, and the drain loop then finds the slot
        /// empty and stops as usual.
        /// </summary>
        private void Helper_VolumeSaveSynchroniser_Reset()
        {
            lock (Helper_VolumeSaveSynchroniser_Gate)
            {
                Helper_VolumeSaveSynchroniser_PendingSave = null;
            }
        }
        #endregion

        #region volumecontrol_slider
        /// <summary>
        /// Handler for the first input of the active output's mix, which saves to input index 0.
        /// All mixer slider handlers below follow the same unhook, round, write back, rehook and
        /// save sequence, and differ only in their controls and input index.
        /// </summary>
        private void Slider_vol_mixoutXin1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Both handlers are detached before any value is written. Setting the slider's Value
            // raises its ValueChanged again when the rounded value differs, and setting the
            // up-down raises that control's own handler, so leaving them attached would re-enter
            // this code.
            this.UpDown_vol_mixoutXin1.ValueChanged -= this.UpDown_vol_mixoutXin1_ValueChanged;
            this.slider_vol_mixoutXin1.ValueChanged -= this.Slider_vol_mixoutXin1_ValueChanged;
            // Rounds to the nearest 0.5 by doubling, rounding to a whole number and halving. For
            // example, 3.26 becomes 6.52, then 7, then 3.5. The midpoint 3.25 becomes 6.5, which
            // rounds away from zero to 7, giving 3.5. A negative value such as -1.25 becomes -2.5,
            // then -3, then -1.5.
            double num = Math.Round(this.slider_vol_mixoutXin1.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            // The slider is overwritten with the snapped value, so the later save reads the
            // rounded value rather than the raw drag position.
            this.slider_vol_mixoutXin1.Value = num;
            // The up-down takes a nullable double, so the snapped value is wrapped. This keeps
            // both controls showing the same half-step value.
            this.UpDown_vol_mixoutXin1.Value = new double?(num);
            // Both handlers are reattached only after both controls hold the same value, so later
            // user changes on either control are handled again.
            this.slider_vol_mixoutXin1.ValueChanged += this.Slider_vol_mixoutXin1_ValueChanged;
            this.UpDown_vol_mixoutXin1.ValueChanged += this.UpDown_vol_mixoutXin1_ValueChanged;

            // The output index comes from the active output at the moment of the change. If the
            // active output changes before the queued save runs, the save still targets the output
            // captured here.
            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 0, (float)this.slider_vol_mixoutXin1.Value);
        }

        /// <summary>
        /// Second handler that also saves to input index 0, so this slider and the first one write
        /// the same mixer cell of the active output.
        /// </summary>
        private void Slider_vol_mixoutXin1_2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin1_2.ValueChanged -= this.UpDown_vol_mixoutXin1_2_ValueChanged;
            this.slider_vol_mixoutXin1_2.ValueChanged -= this.Slider_vol_mixoutXin1_2_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin1_2.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin1_2.Value = num;
            this.UpDown_vol_mixoutXin1_2.Value = new double?(num);
            this.slider_vol_mixoutXin1_2.ValueChanged += this.Slider_vol_mixoutXin1_2_ValueChanged;
            this.UpDown_vol_mixoutXin1_2.ValueChanged += this.UpDown_vol_mixoutXin1_2_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 0, (float)this.slider_vol_mixoutXin1_2.Value);
        }

        /// <summary>
        /// Saves to input index 1. The numbered sliders 2 to 6 map to input indices 1 to 5, one
        /// below the number in the control name.
        /// </summary>
        private void Slider_vol_mixoutXin2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin2.ValueChanged -= this.UpDown_vol_mixoutXin2_ValueChanged;
            this.slider_vol_mixoutXin2.ValueChanged -= this.Slider_vol_mixoutXin2_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin2.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin2.Value = num;
            this.UpDown_vol_mixoutXin2.Value = new double?(num);
            this.slider_vol_mixoutXin2.ValueChanged += this.Slider_vol_mixoutXin2_ValueChanged;
            this.UpDown_vol_mixoutXin2.ValueChanged += this.UpDown_vol_mixoutXin2_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 1, (float)this.slider_vol_mixoutXin2.Value);
        }

        /// <summary>
        /// Saves to input index 2 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin3.ValueChanged -= this.UpDown_vol_mixoutXin3_ValueChanged;
            this.slider_vol_mixoutXin3.ValueChanged -= this.Slider_vol_mixoutXin3_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin3.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin3.Value = num;
            this.UpDown_vol_mixoutXin3.Value = new double?(num);
            this.slider_vol_mixoutXin3.ValueChanged += this.Slider_vol_mixoutXin3_ValueChanged;
            this.UpDown_vol_mixoutXin3.ValueChanged += this.UpDown_vol_mixoutXin3_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 2, (float)this.slider_vol_mixoutXin3.Value);
        }

        /// <summary>
        /// Saves to input index 3 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin4.ValueChanged -= this.UpDown_vol_mixoutXin4_ValueChanged;
            this.slider_vol_mixoutXin4.ValueChanged -= this.Slider_vol_mixoutXin4_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin4.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin4.Value = num;
            this.UpDown_vol_mixoutXin4.Value = new double?(num);
            this.slider_vol_mixoutXin4.ValueChanged += this.Slider_vol_mixoutXin4_ValueChanged;
            this.UpDown_vol_mixoutXin4.ValueChanged += this.UpDown_vol_mixoutXin4_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 3, (float)this.slider_vol_mixoutXin4.Value);
        }

        /// <summary>
        /// Saves to input index 4 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin5.ValueChanged -= this.UpDown_vol_mixoutXin5_ValueChanged;
            this.slider_vol_mixoutXin5.ValueChanged -= this.Slider_vol_mixoutXin5_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin5.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin5.Value = num;
            this.UpDown_vol_mixoutXin5.Value = new double?(num);
            this.slider_vol_mixoutXin5.ValueChanged += this.Slider_vol_mixoutXin5_ValueChanged;
            this.UpDown_vol_mixoutXin5.ValueChanged += this.UpDown_vol_mixoutXin5_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 4, (float)this.slider_vol_mixoutXin5.Value);
        }

        /// <summary>
        /// Saves to input index 5, the last index in the first numbered block. Indices 6 to 9
        /// belong to the named sliders further down.
        /// </summary>
        private void Slider_vol_mixoutXin6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin6.ValueChanged -= this.UpDown_vol_mixoutXin6_ValueChanged;
            this.slider_vol_mixoutXin6.ValueChanged -= this.Slider_vol_mixoutXin6_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin6.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin6.Value = num;
            this.UpDown_vol_mixoutXin6.Value = new double?(num);
            this.slider_vol_mixoutXin6.ValueChanged += this.Slider_vol_mixoutXin6_ValueChanged;
            this.UpDown_vol_mixoutXin6.ValueChanged += this.UpDown_vol_mixoutXin6_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 5, (float)this.slider_vol_mixoutXin6.Value);
        }

        /// <summary>
        /// Saves to input index 10. Sliders 11 to 18 map to indices 10 to 17, one below the number
        /// in the name, and follow on from the named sliders that use 6 to 9.
        /// </summary>
        private void Slider_vol_mixoutXin11_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin11.ValueChanged -= this.UpDown_vol_mixoutXin11_ValueChanged;
            this.slider_vol_mixoutXin11.ValueChanged -= this.Slider_vol_mixoutXin11_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin11.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin11.Value = num;
            this.UpDown_vol_mixoutXin11.Value = new double?(num);
            this.slider_vol_mixoutXin11.ValueChanged += this.Slider_vol_mixoutXin11_ValueChanged;
            this.UpDown_vol_mixoutXin11.ValueChanged += this.UpDown_vol_mixoutXin11_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 10, (float)this.slider_vol_mixoutXin11.Value);
        }

        /// <summary>
        /// Saves to input index 11 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin12_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin12.ValueChanged -= this.UpDown_vol_mixoutXin12_ValueChanged;
            this.slider_vol_mixoutXin12.ValueChanged -= this.Slider_vol_mixoutXin12_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin12.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin12.Value = num;
            this.UpDown_vol_mixoutXin12.Value = new double?(num);
            this.slider_vol_mixoutXin12.ValueChanged += this.Slider_vol_mixoutXin12_ValueChanged;
            this.UpDown_vol_mixoutXin12.ValueChanged += this.UpDown_vol_mixoutXin12_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 11, (float)this.slider_vol_mixoutXin12.Value);
        }

        /// <summary>
        /// Saves to input index 12 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin13_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin13.ValueChanged -= this.UpDown_vol_mixoutXin13_ValueChanged;
            this.slider_vol_mixoutXin13.ValueChanged -= this.Slider_vol_mixoutXin13_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin13.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin13.Value = num;
            this.UpDown_vol_mixoutXin13.Value = new double?(num);
            this.slider_vol_mixoutXin13.ValueChanged += this.Slider_vol_mixoutXin13_ValueChanged;
            this.UpDown_vol_mixoutXin13.ValueChanged += this.UpDown_vol_mixoutXin13_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 12, (float)this.slider_vol_mixoutXin13.Value);
        }

        /// <summary>
        /// Saves to input index 13 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin14_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin14.ValueChanged -= this.UpDown_vol_mixoutXin14_ValueChanged;
            this.slider_vol_mixoutXin14.ValueChanged -= this.Slider_vol_mixoutXin14_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin14.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin14.Value = num;
            this.UpDown_vol_mixoutXin14.Value = new double?(num);
            this.slider_vol_mixoutXin14.ValueChanged += this.Slider_vol_mixoutXin14_ValueChanged;
            this.UpDown_vol_mixoutXin14.ValueChanged += this.UpDown_vol_mixoutXin14_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 13, (float)this.slider_vol_mixoutXin14.Value);
        }

        /// <summary>
        /// Saves to input index 14 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin15_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin15.ValueChanged -= this.UpDown_vol_mixoutXin15_ValueChanged;
            this.slider_vol_mixoutXin15.ValueChanged -= this.Slider_vol_mixoutXin15_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin15.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin15.Value = num;
            this.UpDown_vol_mixoutXin15.Value = new double?(num);
            this.slider_vol_mixoutXin15.ValueChanged += this.Slider_vol_mixoutXin15_ValueChanged;
            this.UpDown_vol_mixoutXin15.ValueChanged += this.UpDown_vol_mixoutXin15_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 14, (float)this.slider_vol_mixoutXin15.Value);
        }

        /// <summary>
        /// Saves to input index 15 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin16_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin16.ValueChanged -= this.UpDown_vol_mixoutXin16_ValueChanged;
            this.slider_vol_mixoutXin16.ValueChanged -= Slider_vol_mixoutXin16_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin16.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin16.Value = num;
            this.UpDown_vol_mixoutXin16.Value = new double?(num);
            this.slider_vol_mixoutXin16.ValueChanged += this.Slider_vol_mixoutXin16_ValueChanged;
            this.UpDown_vol_mixoutXin16.ValueChanged += this.UpDown_vol_mixoutXin16_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 15, (float)this.slider_vol_mixoutXin16.Value);
        }

        /// <summary>
        /// Saves to input index 16 of the active output's mix.
        /// </summary>
        private void Slider_vol_mixoutXin17_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin17.ValueChanged -= this.UpDown_vol_mixoutXin17_ValueChanged;
            this.slider_vol_mixoutXin17.ValueChanged -= this.Slider_vol_mixoutXin17_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin17.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin17.Value = num;
            this.UpDown_vol_mixoutXin17.Value = new double?(num);
            this.slider_vol_mixoutXin17.ValueChanged += this.Slider_vol_mixoutXin17_ValueChanged;
            this.UpDown_vol_mixoutXin17.ValueChanged += this.UpDown_vol_mixoutXin17_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 16, (float)this.slider_vol_mixoutXin17.Value);
        }

        /// <summary>
        /// Saves to input index 17, the highest input index used by these handlers.
        /// </summary>
        private void Slider_vol_mixoutXin18_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXin18.ValueChanged -= this.UpDown_vol_mixoutXin18_ValueChanged;
            this.slider_vol_mixoutXin18.ValueChanged -= this.Slider_vol_mixoutXin18_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXin18.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXin18.Value = num;
            this.UpDown_vol_mixoutXin18.Value = new double?(num);
            this.slider_vol_mixoutXin18.ValueChanged += this.Slider_vol_mixoutXin18_ValueChanged;
            this.UpDown_vol_mixoutXin18.ValueChanged += this.UpDown_vol_mixoutXin18_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 17, (float)this.slider_vol_mixoutXin18.Value);
        }

        /// <summary>
        /// Named slider that saves to input index 6. Its up-down handler name starts with a
        /// lower-case letter, so detaching and reattaching it here must use that exact name.
        /// </summary>
        private void Slider_vol_mixoutXinPaging_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXinPaging.ValueChanged -= this.upDown_vol_mixoutXinPaging_ValueChanged;
            this.slider_vol_mixoutXinPaging.ValueChanged -= this.Slider_vol_mixoutXinPaging_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXinPaging.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXinPaging.Value = num;
            this.UpDown_vol_mixoutXinPaging.Value = new double?(num);
            this.slider_vol_mixoutXinPaging.ValueChanged += this.Slider_vol_mixoutXinPaging_ValueChanged;
            this.UpDown_vol_mixoutXinPaging.ValueChanged += this.upDown_vol_mixoutXinPaging_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 6, (float)this.slider_vol_mixoutXinPaging.Value);
        }

        /// <summary>
        /// Named slider that saves to input index 7. Its paired up-down handler also has a
        /// lower-case name.
        /// </summary>
        private void Slider_vol_mixoutXinTone_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXinTone.ValueChanged -= this.upDown_vol_mixoutXinTone_ValueChanged;
            this.slider_vol_mixoutXinTone.ValueChanged -= this.Slider_vol_mixoutXinTone_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXinTone.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXinTone.Value = num;
            this.UpDown_vol_mixoutXinTone.Value = new double?(num);
            this.slider_vol_mixoutXinTone.ValueChanged += this.Slider_vol_mixoutXinTone_ValueChanged;
            this.UpDown_vol_mixoutXinTone.ValueChanged += this.upDown_vol_mixoutXinTone_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 7, (float)this.slider_vol_mixoutXinTone.Value);
        }

        /// <summary>
        /// Named slider that saves to input index 8, with a lower-case up-down handler name like
        /// the two before it.
        /// </summary>
        private void Slider_vol_mixoutXinMessage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXinMessage.ValueChanged -= this.upDown_vol_mixoutXinMessage_ValueChanged;
            this.slider_vol_mixoutXinMessage.ValueChanged -= this.Slider_vol_mixoutXinMessage_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXinMessage.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXinMessage.Value = num;
            this.UpDown_vol_mixoutXinMessage.Value = new double?(num);
            this.slider_vol_mixoutXinMessage.ValueChanged += this.Slider_vol_mixoutXinMessage_ValueChanged;
            this.UpDown_vol_mixoutXinMessage.ValueChanged += this.upDown_vol_mixoutXinMessage_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 8, (float)this.slider_vol_mixoutXinMessage.Value);
        }

        /// <summary>
        /// Named slider that saves to input index 9, which closes the gap between the numbered
        /// blocks at 5 and 10.
        /// </summary>
        private void Slider_vol_mixoutXinNoiseGen_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_mixoutXinNoiseGen.ValueChanged -= this.UpDown_vol_mixoutXinNoiseGen_ValueChanged;
            this.slider_vol_mixoutXinNoiseGen.ValueChanged -= this.Slider_vol_mixoutXinNoiseGen_ValueChanged;
            double num = Math.Round(this.slider_vol_mixoutXinNoiseGen.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_mixoutXinNoiseGen.Value = num;
            this.UpDown_vol_mixoutXinNoiseGen.Value = new double?(num);
            this.slider_vol_mixoutXinNoiseGen.ValueChanged += this.Slider_vol_mixoutXinNoiseGen_ValueChanged;
            this.UpDown_vol_mixoutXinNoiseGen.ValueChanged += this.UpDown_vol_mixoutXinNoiseGen_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_mixoutXinY_vol((int)this.MainWindow_activeOutput, 9, (float)this.slider_vol_mixoutXinNoiseGen.Value);
        }

        // ---------------- out ----------------
        private void Slider_vol_out1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Output master volume handler for output 0. It rounds and mirrors the value like the
            // mixer handlers, but it ignores the active output and saves by the fixed index.
            this.UpDown_vol_out1.ValueChanged -= this.UpDown_vol_out1_ValueChanged;
            this.slider_vol_out1.ValueChanged -= this.Slider_vol_out1_ValueChanged;
            double num = Math.Round(this.slider_vol_out1.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_out1.Value = num;
            this.UpDown_vol_out1.Value = new double?(num);

            this.slider_vol_out1.ValueChanged += this.Slider_vol_out1_ValueChanged;
            this.UpDown_vol_out1.ValueChanged += this.UpDown_vol_out1_ValueChanged;

            // Writes the snapped value to the console before queuing the save. The other output
            // handlers do not log.
            Console.WriteLine("Update: " + num);
            // Reads back the slider, which already holds the snapped value, so the saved float
            // matches the value logged above.
            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(0, (float)this.slider_vol_out1.Value);
        }

        /// <summary>
        /// Output master volume handler for output 1. It uses the same half-step snap and control
        /// mirroring as the first output handler.
        /// </summary>
        private void Slider_vol_out2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_out2.ValueChanged -= this.UpDown_vol_out2_ValueChanged;
            this.slider_vol_out2.ValueChanged -= this.Slider_vol_out2_ValueChanged;
            double num = Math.Round(this.slider_vol_out2.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_out2.Value = num;
            this.UpDown_vol_out2.Value = new double?(num);
            this.slider_vol_out2.ValueChanged += this.Slider_vol_out2_ValueChanged;
            this.UpDown_vol_out2.ValueChanged += this.UpDown_vol_out2_ValueChanged;

            // Fixed output index 1, one below the number in the control name, which matches the
            // zero-based indexing of the other handlers.
            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(1, (float)this.slider_vol_out2.Value);
        }

        /// <summary>
        /// Output master volume handler for output 2, which saves through the same single-slot
        /// queue as the mixer cells.
        /// </summary>
        private void Slider_vol_out3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_out3.ValueChanged -= this.UpDown_vol_out3_ValueChanged;
            this.slider_vol_out3.ValueChanged -= this.Slider_vol_out3_ValueChanged;
            double num = Math.Round(this.slider_vol_out3.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_out3.Value = num;
            this.UpDown_vol_out3.Value = new double?(num);
            this.slider_vol_out3.ValueChanged += this.Slider_vol_out3_ValueChanged;
            this.UpDown_vol_out3.ValueChanged += this.UpDown_vol_out3_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(2, (float)this.slider_vol_out3.Value);
        }

        /// <summary>
        /// Output master volume handler for output 3, the last output handled here, mapped to index
        /// 3.
        /// </summary>
        private void Slider_vol_out4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.UpDown_vol_out4.ValueChanged -= this.UpDown_vol_out4_ValueChanged;
            this.slider_vol_out4.ValueChanged -= this.Slider_vol_out4_ValueChanged;
            double num = Math.Round(this.slider_vol_out4.Value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
            this.slider_vol_out4.Value = num;
            this.UpDown_vol_out4.Value = new double?(num);
            this.slider_vol_out4.ValueChanged += this.Slider_vol_out4_ValueChanged;
            this.UpDown_vol_out4.ValueChanged += this.UpDown_vol_out4_ValueChanged;

            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(3, (float)this.slider_vol_out4.Value);
        }
        #endregion
    }
}
