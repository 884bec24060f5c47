/*
 * Copies the stored mix settings of the output held in MainWindow_activeOutput into the mixer
 * controls of the main window. For each input channel, UpdateMixers reads volume, lower bound,
 * upper bound and mute from RepoHandler_Get, passing the active output and a zero-based channel
 * index. It then writes them into sliders, up/down boxes and mute toggle buttons. Data only flows
 * from the repository into the controls; nothing in this method writes back. The channel index,
 * not the control's number, decides which stored input a control shows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using System.Windows.Threading;

using NLog;
using RallaRex.Repository;
using RallaRex.Helpers;
using System.Text.Json;
using OxyPlot.Axes;
using System.Windows.Ink;
using System.Diagnostics.Eventing.Reader;
using DevComponents.WpfSchedule;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.Win32;
using System.Runtime.Serialization.Json;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Net.Sockets;
using OxyPlot.Series;
using Point = System.Windows.Point;
using Newtonsoft.Json;
using System.Windows.Media.Effects;
using System.Xaml.Schema;
using System.Security.Policy;
using System.Windows.Forms;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Refreshes every mixer control listed below from the repository for the output in
        /// MainWindow_activeOutput, in this order: volume values, ranges, up/down values, bound
        /// readouts, mute states. Each getter is called separately at the point it is used, so one
        /// channel's volume is read twice and its bounds four times each. Nothing is cached.
        /// Because it sets properties of WPF controls, it has to run on the window's dispatcher
        /// thread; WPF throws InvalidOperationException when these controls are touched from
        /// another thread.
        /// </summary>
        public void UpdateMixers()
        {
            // Slider values are set here, before the Minimum and Maximum blocks below. WPF
            // RangeBase keeps the requested Value and coerces it again each time Minimum or
            // Maximum changes. Example: if the slider still has the previous output's maximum of
            // 10 and the stored volume is 15, it first shows 10. Once Maximum becomes 20 further
            // down, coercion reruns and it shows 15. Controls numbered 1 to 6 read channel indices
            // 0 to 5, one less than the number in their name.
            slider_vol_mixoutXin1.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 0);
            slider_vol_mixoutXin2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 1);
            slider_vol_mixoutXin3.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 2);
            slider_vol_mixoutXin4.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 3);
            slider_vol_mixoutXin5.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 4);
            slider_vol_mixoutXin6.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 5);

            // Controls numbered 11 to 18 read indices 10 to 17, again the control number minus
            // one. Indices 6 to 9 belong to the named inputs set further down, so no numbered
            // control from 7 to 10 is touched in this method.
            slider_vol_mixoutXin11.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 10);
            slider_vol_mixoutXin12.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 11);
            slider_vol_mixoutXin13.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 12);
            slider_vol_mixoutXin14.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 13);
            slider_vol_mixoutXin15.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 14);
            slider_vol_mixoutXin16.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 15);
            slider_vol_mixoutXin17.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 16);
            slider_vol_mixoutXin18.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 17);

            // The 1_2 slider reads the same channel index 0 as slider_vol_mixoutXin1. Both
            // therefore show one stored value. Any change to which index feeds control 1 has to be
            // repeated on each of the 1_2 lines in every block.
            slider_vol_mixoutXin1_2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 0);

            // The named inputs hold the indices between the two numbered groups: Paging reads 6,
            // Tone 7, Message 8 and NoiseGen 9.
            slider_vol_mixoutXinPaging.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 6);
            slider_vol_mixoutXinTone.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 7);
            slider_vol_mixoutXinMessage.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 8);
            slider_vol_mixoutXinNoiseGen.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 9);

            /////////////// MIN MAX

            slider_vol_mixoutXin1.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 0);
            slider_vol_mixoutXin2.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 1);
            slider_vol_mixoutXin3.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 2);
            slider_vol_mixoutXin4.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 3);
            slider_vol_mixoutXin5.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 4);
            slider_vol_mixoutXin6.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 5);

            slider_vol_mixoutXin11.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 10);
            slider_vol_mixoutXin12.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 11);
            slider_vol_mixoutXin13.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 12);
            slider_vol_mixoutXin14.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 13);
            slider_vol_mixoutXin15.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 14);
            slider_vol_mixoutXin16.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 15);
            slider_vol_mixoutXin17.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 16);
            slider_vol_mixoutXin18.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 17);
            
            // Same index 0 as slider 1, so the two sliders also share a lower bound.
            slider_vol_mixoutXin1_2.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 0);
            
            // Named inputs take their lower bounds from the same indices 6 to 9 used for their
            // volumes.
            slider_vol_mixoutXinPaging.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 6);
            slider_vol_mixoutXinTone.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 7);
            slider_vol_mixoutXinMessage.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 8);
            slider_vol_mixoutXinNoiseGen.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 9);

            // The up/down boxes get their lower bounds from the same volmin getter and indices as
            // the sliders. The slider and the box for one input therefore end up with the same
            // range.
            UpDown_vol_mixoutXin1.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 0);
            UpDown_vol_mixoutXin2.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 1);
            UpDown_vol_mixoutXin3.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 2);
            UpDown_vol_mixoutXin4.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 3);
            UpDown_vol_mixoutXin5.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 4);
            UpDown_vol_mixoutXin6.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 5);

            UpDown_vol_mixoutXin11.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 10);
            UpDown_vol_mixoutXin12.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 11);
            UpDown_vol_mixoutXin13.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 12);
            UpDown_vol_mixoutXin14.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 13);
            UpDown_vol_mixoutXin15.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 14);
            UpDown_vol_mixoutXin16.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 15);
            UpDown_vol_mixoutXin17.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 16);
            UpDown_vol_mixoutXin18.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 17);
            
            // Index 0 again, matching UpDown_vol_mixoutXin1.
            UpDown_vol_mixoutXin1_2.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 0);
            
            // Paging, Tone, Message and NoiseGen boxes use indices 6 to 9, the same as their
            // sliders.
            UpDown_vol_mixoutXinPaging.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 6);
            UpDown_vol_mixoutXinTone.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 7);
            UpDown_vol_mixoutXinMessage.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 8);
            UpDown_vol_mixoutXinNoiseGen.Minimum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 9);

            // Upper bounds come from the volmax getter with the same output and index pairs as the
            // lower bounds above. A slider's range is therefore volmin to volmax of one stored
            // channel.
            slider_vol_mixoutXin1.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 0);
            slider_vol_mixoutXin2.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 1);
            slider_vol_mixoutXin3.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 2);
            slider_vol_mixoutXin4.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 3);
            slider_vol_mixoutXin5.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 4);
            slider_vol_mixoutXin6.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 5);

            slider_vol_mixoutXin11.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 10);
            slider_vol_mixoutXin12.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 11);
            slider_vol_mixoutXin13.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 12);
            slider_vol_mixoutXin14.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 13);
            slider_vol_mixoutXin15.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 14);
            slider_vol_mixoutXin16.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 15);
            slider_vol_mixoutXin17.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 16);
            slider_vol_mixoutXin18.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 17);
            
            // The 1_2 slider's upper bound is read from index 0, like slider 1.
            slider_vol_mixoutXin1_2.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 0);
            
            // Named sliders read their upper bounds from indices 6 to 9.
            slider_vol_mixoutXinPaging.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 6);
            slider_vol_mixoutXinTone.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 7);
            slider_vol_mixoutXinMessage.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 8);
            slider_vol_mixoutXinNoiseGen.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 9);

            // The up/down boxes get their upper bounds here, before any up/down Value is written
            // further down. Each value is then placed against the active output's range rather
            // than the range left from the output shown before.
            UpDown_vol_mixoutXin1.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 0);
            UpDown_vol_mixoutXin2.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 1);
            UpDown_vol_mixoutXin3.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 2);
            UpDown_vol_mixoutXin4.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 3);
            UpDown_vol_mixoutXin5.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 4);
            UpDown_vol_mixoutXin6.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 5);

            UpDown_vol_mixoutXin11.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 10);
            UpDown_vol_mixoutXin12.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 11);
            UpDown_vol_mixoutXin13.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 12);
            UpDown_vol_mixoutXin14.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 13);
            UpDown_vol_mixoutXin15.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 14);
            UpDown_vol_mixoutXin16.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 15);
            UpDown_vol_mixoutXin17.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 16);
            UpDown_vol_mixoutXin18.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 17);
            
            // Index 0 once more for the 1_2 box.
            UpDown_vol_mixoutXin1_2.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 0);
            
            // Named boxes take their upper bounds from indices 6 to 9, which completes the ranges
            // before the value block.
            UpDown_vol_mixoutXinPaging.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 6);
            UpDown_vol_mixoutXinTone.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 7);
            UpDown_vol_mixoutXinMessage.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 8);
            UpDown_vol_mixoutXinNoiseGen.Maximum = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 9);

            /////////////// VAL

            UpDown_vol_mixoutXin1.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 0);
            // Same channel-to-index mapping as the slider values at the top: box 2 shows index 1,
            // box 6 shows index 5.
            UpDown_vol_mixoutXin2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 1);
            UpDown_vol_mixoutXin3.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 2);
            UpDown_vol_mixoutXin4.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 3);
            UpDown_vol_mixoutXin5.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 4);
            UpDown_vol_mixoutXin6.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 5);

            // Boxes 11 to 18 show indices 10 to 17, matching sliders 11 to 18. For each input,
            // both controls show the same stored volume.
            UpDown_vol_mixoutXin11.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 10);
            UpDown_vol_mixoutXin12.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 11);
            UpDown_vol_mixoutXin13.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 12);
            UpDown_vol_mixoutXin14.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 13);
            UpDown_vol_mixoutXin15.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 14);
            UpDown_vol_mixoutXin16.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 15);
            UpDown_vol_mixoutXin17.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 16);
            UpDown_vol_mixoutXin18.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 17);
            
            // The named boxes are filled before the 1_2 box. Each line touches a different
            // control, so the order among these assignments does not change the result.
            UpDown_vol_mixoutXinPaging.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 6);
            UpDown_vol_mixoutXinTone.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 7);
            UpDown_vol_mixoutXinMessage.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 8);
            UpDown_vol_mixoutXinNoiseGen.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 9);

            // Index 0 again, so the 1_2 box, UpDown_vol_mixoutXin1 and both sliders for index 0
            // all show one stored volume.
            UpDown_vol_mixoutXin1_2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(MainWindow_activeOutput, 0);

            ////////// MIN VAL

            UpDown_volmin_mixoutXin1.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 0);
            // The volmin boxes show as editable numbers the same lower bound that was just applied
            // as Minimum. Example: if the volmin getter returns -60 for index 1, slider 2's
            // Minimum, box 2's Minimum and this readout all become -60.
            UpDown_volmin_mixoutXin2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 1);
            UpDown_volmin_mixoutXin3.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 2);
            UpDown_volmin_mixoutXin4.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 3);
            UpDown_volmin_mixoutXin5.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 4);
            UpDown_volmin_mixoutXin6.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 5);

            // Readouts 11 to 18 use indices 10 to 17, consistent with the rest of the method.
            UpDown_volmin_mixoutXin11.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 10);
            UpDown_volmin_mixoutXin12.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 11);
            UpDown_volmin_mixoutXin13.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 12);
            UpDown_volmin_mixoutXin14.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 13);
            UpDown_volmin_mixoutXin15.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 14);
            UpDown_volmin_mixoutXin16.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 15);
            UpDown_volmin_mixoutXin17.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 16);
            UpDown_volmin_mixoutXin18.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 17);

            // The named lower-bound readouts set here are Paging (6), Tone (7) and Message (8).
            // The 1_2 readout mirrors index 0.
            UpDown_volmin_mixoutXinPaging.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 6);
            UpDown_volmin_mixoutXinTone.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 7);
            UpDown_volmin_mixoutXinMessage.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 8);
            UpDown_volmin_mixoutXin1_2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmin(MainWindow_activeOutput, 0);

            ////////// MAX VAL

            UpDown_volmax_mixoutXin1.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 0);
            // The upper-bound readouts follow the same pattern as the lower-bound ones. Each shows
            // the value just applied as Maximum to the slider and box of the same index.
            UpDown_volmax_mixoutXin2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 1);
            UpDown_volmax_mixoutXin3.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 2);
            UpDown_volmax_mixoutXin4.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 3);
            UpDown_volmax_mixoutXin5.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 4);
            UpDown_volmax_mixoutXin6.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 5);

            // Readouts 11 to 18 take the upper bounds of indices 10 to 17.
            UpDown_volmax_mixoutXin11.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 10);
            UpDown_volmax_mixoutXin12.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 11);
            UpDown_volmax_mixoutXin13.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 12);
            UpDown_volmax_mixoutXin14.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 13);
            UpDown_volmax_mixoutXin15.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 14);
            UpDown_volmax_mixoutXin16.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 15);
            UpDown_volmax_mixoutXin17.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 16);
            UpDown_volmax_mixoutXin18.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 17);

            // The named upper-bound readouts set here are Paging, Tone and Message at indices 6 to
            // 8, plus the 1_2 readout for index 0.
            UpDown_volmax_mixoutXinPaging.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 6);
            UpDown_volmax_mixoutXinTone.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 7);
            UpDown_volmax_mixoutXinMessage.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 8);
            UpDown_volmax_mixoutXin1_2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_volmax(MainWindow_activeOutput, 0);

            ////////////// MUTE

            button_mute_mixoutXin1.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 0);
            // Each mute button's checked state follows the stored mute flag for its channel. A
            // checked button shows that channel as muted for the active output. The index mapping
            // is the same as in the volume blocks.
            button_mute_mixoutXin2.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 1);
            button_mute_mixoutXin3.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 2);
            button_mute_mixoutXin4.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 3);
            button_mute_mixoutXin5.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 4);
            button_mute_mixoutXin6.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 5);

            // Mute buttons 11 to 18 read indices 10 to 17.
            button_mute_mixoutXin11.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 10);
            button_mute_mixoutXin12.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 11);
            button_mute_mixoutXin13.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 12);
            button_mute_mixoutXin14.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 13);
            button_mute_mixoutXin15.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 14);
            button_mute_mixoutXin16.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 15);
            button_mute_mixoutXin17.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 16);
            button_mute_mixoutXin18.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 17);
            
            // The 1_2 mute button shares index 0 with button 1, so both show the same mute state.
            button_mute_mixoutXin1_2.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 0);
            
            // All four named inputs get a mute state here, NoiseGen included, from indices 6 to 9.
            button_mute_mixoutXinPaging.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 6);
            button_mute_mixoutXinTone.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 7);
            button_mute_mixoutXinMessage.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 8);
            button_mute_mixoutXinNoiseGen.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(MainWindow_activeOutput, 9);

        }//UpdateMixers

    }
}
